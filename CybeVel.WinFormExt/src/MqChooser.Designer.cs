namespace CybeVel.WinFormExt
{
	public partial class MqChooser : DevExpress.XtraEditors.XtraForm
	{
		// Methods
		public MqChooser()
			: base()
		{
			InitializeComponent();
		}


		// Members
		internal DevExpress.XtraEditors.LookUpEdit lookupMQ;
		internal DevExpress.XtraEditors.LabelControl LabelTitle;
		internal DevExpress.XtraEditors.SimpleButton btnOK;
		internal DevExpress.XtraEditors.SimpleButton btnCancl;
		private System.ComponentModel.Container components = null;


		// Properties
		public string QueryName { get; set; }
		public string ReportName { get; set; }
		public System.Guid ReportID { get; set; }
		public System.Guid QueryID { get; set; }
		public ChooserMode Mode { get; set; }


		// Events
		public void MqChooser_Load(System.Object sender, System.EventArgs e)
		{
			CybeVel.CommonExt.MetaCommand lMetaCommmand = null;

			if (this.Mode == ChooserMode.ReportQuery)
			{
				this.LabelTitle.Text = "Choose Report";
				this.Text = "Open Report";

				lMetaCommmand = CybeVel.CommonExt.MetaCommand.GetMetaQueryByName("ReportInDB");
				if (lMetaCommmand != null)
				{
					lMetaCommmand.FillResultQuery();

					this.lookupMQ.Properties.DataSource = lMetaCommmand.ResultQuery;
					this.lookupMQ.Properties.ValueMember = "Name";
					this.lookupMQ.Properties.DisplayMember = "Name";
					this.lookupMQ.Properties.PopulateColumns();
					this.lookupMQ.Properties.Columns["Data"].Visible = false;
					this.lookupMQ.Properties.Columns["DocumentTemplateID"].Visible = false;

					this.lookupMQ.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
					this.lookupMQ.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
					this.lookupMQ.Properties.AutoSearchColumnIndex = this.lookupMQ.Properties.Columns.IndexOf(this.lookupMQ.Properties.Columns["StringCD"]);
					if (lMetaCommmand.ResultQuery.Rows.Count > 0)
					{
						this.lookupMQ.EditValue = lMetaCommmand.ResultQuery.Rows[0]["Name"].ToString();
					}
				}
			}
			else if (this.Mode == ChooserMode.MetaCommand)
			{
				this.LabelTitle.Text = "Choose MetaCommand";
				this.Text = "MetaCommand";

				lMetaCommmand = CybeVel.CommonExt.MetaCommand.GetMetaQueryByName("ReportQuery");
				if (lMetaCommmand != null)
				{
					lMetaCommmand.FillResultQuery();

					this.lookupMQ.Properties.DataSource = lMetaCommmand.ResultQuery;
					this.lookupMQ.Properties.ValueMember = "QueryName";
					this.lookupMQ.Properties.DisplayMember = "QueryName";
					this.lookupMQ.Properties.PopulateColumns();
					this.lookupMQ.Properties.Columns["QueryID"].Visible = false;

					this.lookupMQ.Properties.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFitResizePopup;
					this.lookupMQ.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoFilter;
					this.lookupMQ.Properties.AutoSearchColumnIndex = this.lookupMQ.Properties.Columns.IndexOf(this.lookupMQ.Properties.Columns["QueryName"]);
					if (lMetaCommmand.ResultQuery.Rows.Count > 0)
					{
						this.lookupMQ.EditValue = lMetaCommmand.ResultQuery.Rows[0]["QueryName"].ToString();
					}
				}
			}
		}

		public void lookupMQ_EditValueChanged(System.Object sender, System.EventArgs e)
		{
			if (this.Mode == ChooserMode.ReportQuery)
			{
				this.ReportName = this.lookupMQ.EditValue.ToString();
				this.ReportID = System.Guid.Parse(this.lookupMQ.GetColumnValue("DocumentTemplateID").ToString());
				if (!string.IsNullOrEmpty(this.lookupMQ.GetColumnValue("QueryID_FK").ToString()))
				{
					this.QueryID = System.Guid.Parse(this.lookupMQ.GetColumnValue("QueryID_FK").ToString());
				}
			}
			else if (this.Mode == ChooserMode.MetaCommand)
			{
				this.QueryName = this.lookupMQ.GetColumnValue("QueryName").ToString();
				this.QueryID = System.Guid.Parse(this.lookupMQ.GetColumnValue("QueryID").ToString());
			}
		}

		public void BtnOK_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		public void BtnCancl_Click(System.Object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}


		// Designer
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
			this.lookupMQ = new DevExpress.XtraEditors.LookUpEdit();
			this.Load += new System.EventHandler(this.MqChooser_Load);
			this.lookupMQ.EditValueChanged += new System.EventHandler(this.lookupMQ_EditValueChanged);
			this.LabelTitle = new DevExpress.XtraEditors.LabelControl();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
			this.btnCancl = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancl.Click += new System.EventHandler(this.BtnCancl_Click);
			((System.ComponentModel.ISupportInitialize)this.lookupMQ.Properties).BeginInit();
			this.SuspendLayout();
			//
			// lookupMQ
			//
			this.lookupMQ.Location = new System.Drawing.Point(12, 42);
			this.lookupMQ.Name = "lookupMQ";
			this.lookupMQ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			this.lookupMQ.Properties.LookAndFeel.SkinName = "Blue";
			this.lookupMQ.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.lookupMQ.Properties.NullText = "None";
			this.lookupMQ.Size = new System.Drawing.Size(260, 20);
			this.lookupMQ.TabIndex = 20;
			//
			// LabelTitle
			//
			this.LabelTitle.Location = new System.Drawing.Point(13, 22);
			this.LabelTitle.LookAndFeel.SkinName = "Blue";
			this.LabelTitle.LookAndFeel.UseDefaultLookAndFeel = false;
			this.LabelTitle.Name = "LabelTitle";
			this.LabelTitle.Size = new System.Drawing.Size(74, 13);
			this.LabelTitle.TabIndex = 21;
			this.LabelTitle.Text = "Meta Command";
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(116, 70);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 22;
			this.btnOK.Text = "OK";
			//
			// btnCancl
			//
			this.btnCancl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancl.Location = new System.Drawing.Point(197, 70);
			this.btnCancl.Name = "btnCancl";
			this.btnCancl.Size = new System.Drawing.Size(75, 23);
			this.btnCancl.TabIndex = 23;
			this.btnCancl.Text = "Cancel";
			//
			// MqChooser
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancl;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.btnCancl);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.LabelTitle);
			this.Controls.Add(this.lookupMQ);
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MqChooser";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose Command";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)this.lookupMQ.Properties).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
