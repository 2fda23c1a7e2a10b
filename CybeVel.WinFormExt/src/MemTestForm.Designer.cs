namespace CybeVel.WinFormExt
{
	public partial class MemTestForm : DevExpress.XtraEditors.XtraForm
	{
		// OVERLOADS
		public MemTestForm()
			: base()
		{
			InitializeComponent();
		}


		// MEMBERS

		private CybeVel.CommonExt.MetaDataTable _aMetaDataTable;
		private CybeVel.CommonExt.MetaDataTable _aMetaDataTableChild;
		private DevExpress.XtraGrid.Views.Grid.GridView _aview;
		private string _aQueryName;
		private System.Data.DataSet _aDataset = new System.Data.DataSet("GridExtPL");
		private bool _secureGrid = false;
		private System.ComponentModel.Container components = null;

		internal DevExpress.XtraGrid.Views.Grid.GridView GridView1;
		public DevExpress.XtraGrid.GridControl Grid;


		// PROPERTIES

		public string QueryName
		{
			get
			{
				return _aQueryName;
			}
			set
			{
				_aQueryName = value;
			}
		}

		public System.Data.DataSet DataSet
		{
			get
			{
				return _aDataset;
			}
			set
			{
				_aDataset = value;
			}
		}

		public bool SecureGrid
		{
			get
			{
				return _secureGrid;
			}
			set
			{
				_secureGrid = value;
			}
		}


		// METHODS

		public void MemTestForm_FormClosed(System.Object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			Grid.Dispose();
			GridView1.Dispose();
			this.Dispose();
		}

		public void MemTestForm_Load(System.Object sender, System.EventArgs e)
		{
			this.InitGridExt();
		}

		public bool InitData(bool withChild = true)
		{
			string lRelationFieldName = "";
			System.Guid lDocumentID = System.Guid.Empty;

			try
			{
				this.DataSet = new System.Data.DataSet();
				this._aMetaDataTable = new CybeVel.CommonExt.MetaDataTable();
				this._aMetaDataTable.QueryName = this.QueryName;
				this._aMetaDataTable.FillBusinessApplicationData();
				this.DataSet.Tables.Add(this._aMetaDataTable);

				if (withChild == true)
				{
					string lPrimaryKeyParent = this._aMetaDataTable.MetaCommand.GUIDField;

					foreach (System.Data.DataRow lMetaRow in this._aMetaDataTable.MetaCommand.GetChildDisplayQuery().Rows)
					{
						this._aMetaDataTableChild = new CybeVel.CommonExt.MetaDataTable();
						this._aMetaDataTableChild.QueryName = lMetaRow["QueryName"].ToString();

						lRelationFieldName = this._aMetaDataTable.MetaCommand.GUIDField + "_FK";

						this._aMetaDataTableChild.FillBusinessApplicationData();
						this.DataSet.Tables.Add(this._aMetaDataTableChild);

						System.Data.DataRelation lDataRelation = new System.Data.DataRelation(lMetaRow["Relation"].ToString(), this._aMetaDataTable.Columns[lPrimaryKeyParent], this._aMetaDataTableChild.Columns[lRelationFieldName]);
						this.DataSet.Relations.Add(lDataRelation);
					}
				}

				return true;
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}

		public void InitGridExt(bool withChild = true)
		{
			this.InitData(withChild);

			bool isVisibleBool = false;
			DevExpress.XtraGrid.Views.Grid.GridView aDev;
			DevExpress.XtraGrid.Columns.GridColumn aGridCol;

			aDev = new DevExpress.XtraGrid.Views.Grid.GridView(this.Grid);
			this.QueryName = this._aDataset.Tables[0].TableName;

			this._aMetaDataTable = (CybeVel.CommonExt.MetaDataTable)this._aDataset.Tables[0];
			this.Grid.DataSource = this._aDataset.Tables[0];

			foreach (CybeVel.CommonExt.MetaDataTable aMetaDataTable in this._aDataset.Tables)
			{
				foreach (System.Data.DataRelation aDataRelation in aMetaDataTable.ChildRelations)
				{
					aDev = new DevExpress.XtraGrid.Views.Grid.GridView(this.Grid);
					this.Grid.LevelTree.Nodes.Add(aDataRelation.RelationName, aDev);
					aDev.PopulateColumns(aDataRelation.ChildTable);

					System.Data.DataTable lUser = null;
					if (this.SecureGrid)
					{
						lUser = CybeVel.CommonExt.Base.AppManager.GetUserColumnSecurity(((CybeVel.CommonExt.MetaDataTable)aDataRelation.ChildTable).TableName, CybeVel.CommonExt.Base.AppManager.UserID);
					}
					else
					{
						lUser = ((CybeVel.CommonExt.MetaDataTable)aDataRelation.ChildTable).MetaData;
					}

					foreach (System.Data.DataRow aRow in lUser.Rows)
					{
						isVisibleBool = System.Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true;

						aGridCol = aDev.Columns[aRow["ColumnName"].ToString()];
						aGridCol.VisibleIndex = System.Convert.ToInt32(aRow["pOrder"]);
						aGridCol.Caption = aRow["pCaption"].ToString();
						aGridCol.Visible = isVisibleBool;
						aGridCol.Width = System.Convert.ToInt32(aRow["pWidth"]);
						aGridCol.OptionsColumn.AllowEdit = !System.Convert.ToBoolean(aRow["pLocked"]);
					}

					aDev.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
					aDev.OptionsDetail.EnableDetailToolTip = true;

					aDev.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
					aDev.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
					aDev.OptionsFilter.UseNewCustomFilterDialog = true;

					aDev.OptionsView.ColumnAutoWidth = false;
					aDev.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
					aDev.OptionsView.ShowAutoFilterRow = true;
					aDev.OptionsView.ShowChildrenInGroupPanel = true;

					aDev.OptionsSelection.MultiSelect = true;
					aDev.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
				}
			}

			this.InitMainView();
		}

		private void InitMainView()
		{
			bool isVisibleBool = false;
			DevExpress.XtraGrid.Views.Grid.GridView aDev = (DevExpress.XtraGrid.Views.Grid.GridView)this.Grid.MainView;
			DevExpress.XtraGrid.Columns.GridColumn aGridCol;
			System.Data.DataTable lUser = null;

			aDev.Columns.Clear();

			if (this.SecureGrid)
			{
				lUser = CybeVel.CommonExt.Base.AppManager.GetUserColumnSecurity(this._aMetaDataTable.TableName, CybeVel.CommonExt.Base.AppManager.UserID);
			}
			else
			{
				lUser = this._aMetaDataTable.MetaData;
			}

			foreach (System.Data.DataRow aRow in lUser.Rows)
			{
				isVisibleBool = System.Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true;

				aGridCol = aDev.Columns.AddField(aRow["ColumnName"].ToString());
				aGridCol.VisibleIndex = System.Convert.ToInt32(aRow["pOrder"]);
				aGridCol.Caption = aRow["pCaption"].ToString();
				aGridCol.Visible = isVisibleBool;
				aGridCol.Width = System.Convert.ToInt32(aRow["pWidth"]);
				aGridCol.OptionsColumn.AllowEdit = !System.Convert.ToBoolean(aRow["pLocked"]);
			}

			this.GridView1.GridControl = this.Grid;
			this.GridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
			this.GridView1.OptionsDetail.EnableDetailToolTip = true;
			this.GridView1.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
			this.GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
			this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			this.GridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
			this.GridView1.OptionsView.ShowAutoFilterRow = true;
			this.GridView1.OptionsView.ShowChildrenInGroupPanel = true;
			this.GridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;

			this.AssignLOV(aDev, this._aMetaDataTable);
		}

		private void AssignLOV(DevExpress.XtraGrid.Views.Grid.GridView aView, CybeVel.CommonExt.MetaDataTable aMetaDataTable)
		{
			CybeVel.CommonExt.MetaCommand lastMetaCommmand = null;
			bool isVisibleBool = false;
			DevExpress.XtraGrid.Views.Grid.GridView aDevCombo = null;
			DevExpress.XtraGrid.Columns.GridColumn aGridCol;
			DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aGridLookUp = null;

			foreach (System.Collections.Generic.KeyValuePair<string, System.Guid> kvp in aMetaDataTable.ListOfLov)
			{
				lastMetaCommmand = CybeVel.CommonExt.MetaCommand.GetMetaQueryById(kvp.Value);
				lastMetaCommmand.FillResultQuery();

				DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aRepositoryItemGridLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
				aRepositoryItemGridLookUp.DataSource = lastMetaCommmand.ResultQuery;
				aRepositoryItemGridLookUp.DisplayMember = lastMetaCommmand.ResultQuery.Columns[CybeVel.CommonExt.Base.AppOption.DescriptionColumnIndex].ToString();
				aRepositoryItemGridLookUp.ValueMember = lastMetaCommmand.GUIDField;
				aRepositoryItemGridLookUp.PopupFormSize = new System.Drawing.Size(800, 300);
				aRepositoryItemGridLookUp.NullText = "(none)";
				aGridLookUp = aRepositoryItemGridLookUp;

				// GRIDVIEW FORMAL
				aGridLookUp.View.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
				aGridLookUp.View.OptionsView.ColumnAutoWidth = false;
				aGridLookUp.View.OptionsView.ShowAutoFilterRow = true;
				aGridLookUp.View.OptionsBehavior.ReadOnly = true;
				aDevCombo = aGridLookUp.View;
				aDevCombo.Columns.Clear();

				foreach (System.Data.DataRow aRow in lastMetaCommmand.MetaColumns.Rows)
				{
					isVisibleBool = System.Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true;

					aGridCol = aDevCombo.Columns.AddField(aRow["ColumnName"].ToString());
					aGridCol.VisibleIndex = System.Convert.ToInt32(aRow["pOrder"]);
					aGridCol.Caption = aRow["pCaption"].ToString();
					aGridCol.Visible = isVisibleBool;
					aGridCol.Width = System.Convert.ToInt32(aRow["pWidth"]);
				}

				this.Grid.RepositoryItems.Add(aGridLookUp);
				aView.Columns[kvp.Key].ColumnEdit = aGridLookUp;

				lastMetaCommmand.Dispose();
			}
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Grid = new DevExpress.XtraGrid.GridControl();
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MemTestForm_FormClosed);
			this.Load += new System.EventHandler(this.MemTestForm_Load);
			this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)this.Grid).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.GridView1).BeginInit();
			this.SuspendLayout();
			//
			// Grid
			//
			this.Grid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Grid.Location = new System.Drawing.Point(15, 11);
			this.Grid.MainView = this.GridView1;
			this.Grid.Name = "Grid";
			this.Grid.Size = new System.Drawing.Size(383, 290);
			this.Grid.TabIndex = 0;
			this.Grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridView1 });
			//
			// GridView1
			//
			this.GridView1.GridControl = this.Grid;
			this.GridView1.Name = "GridView1";
			//
			// MemTestForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(410, 313);
			this.Controls.Add(this.Grid);
			this.Name = "MemTestForm";
			this.Text = "MemTestForm";
			((System.ComponentModel.ISupportInitialize)this.Grid).EndInit();
			((System.ComponentModel.ISupportInitialize)this.GridView1).EndInit();
			this.ResumeLayout(false);
		}
	}
}
