/*
 * Shows a dialog in which the user fills in the parameters of a named meta query. On load, and
 * only when the query name differs from the last one loaded, the form fetches the query's metadata
 * and builds a one-row DataTable with one typed column per parameter. It creates a search lookup
 * editor for each parameter that has a list of values, binds the table to a vertical grid, styles
 * the rows, and then attaches the lookups to them. As values change, their display text is kept in
 * SelectedParamText by column position. OK leaves the filled row in SelectedParam, while Cancel
 * clears both. Empty date cells are shown and edited as the time the form was constructed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraVerticalGrid;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt;
using Base = CybeVel.CommonExt.Base;
using CellValueChangedEventArgs = DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs;
using CellValueChangedEventHandler = DevExpress.XtraVerticalGrid.Events.CellValueChangedEventHandler;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraGrid.Views.Grid;
using CybeVel.CommonExt.Scripting;


namespace CybeVel.WinFormExt
{
	public class MqParamForm : DevExpress.XtraEditors.XtraForm
	{
		public string QueryName { get; set; }

		/// <summary>
		/// Display text of each parameter, indexed by the parameter's column position in
		/// ParamTable; for lookup parameters it holds the shown description rather than the stored
		/// key.
		/// </summary>
		public string[] SelectedParamText { get; set; }

		/// <summary>
		/// Name of the query the grid was last built for; Load rebuilds only when QueryName differs
		/// from it, so showing the form again for the same query keeps the values already entered.
		/// </summary>
		public string LastQueryName { get; set; } = null;

		public DataTable ParamTable { get; set; } = null;

		/// <summary>
		/// The single row of ParamTable that the grid edits; it is null after Cancel.
		/// </summary>
		public DataRow SelectedParam { get; set; } = null;

		public MetaCommand MetaCommand { get; set; } = null;

		/// <summary>
		/// Reference to the row InitView is currently styling.
		/// </summary>
		private EditorRow EditorRow;
		/// <summary>
		/// Every date row is given this same instance, so its format settings are those of the last
		/// date parameter InitView handled.
		/// </summary>
		private RepositoryItemTimeEdit TimeEdit = null;
		/// <summary>
		/// Shared in the same way by every numeric row.
		/// </summary>
		private RepositoryItemCalcEdit calcEdit = null;
		private DevExpress.Utils.FormatType formatType;
		/// <summary>
		/// Taken once in the constructor; empty date cells show and take this moment, time of day
		/// included.
		/// </summary>
		private DateTime today { get; set; }

		internal VGridControl VGridControl1;
		internal SimpleButton btnCancel;
		internal SimpleButton btnOK;

		private System.ComponentModel.Container components = null;

		public MqParamForm()
		{
			InitializeComponent();

			TimeEdit = new RepositoryItemTimeEdit();
			TimeEdit.FormatEditValue += timeEdit_FormatEditValue;
			calcEdit = new RepositoryItemCalcEdit();
			today = System.DateTime.Now;
		}

		public MqParamForm(string queryName) : this()
		{
			this.QueryName = queryName;
		}

		public void MqParamForm_Load(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;

				if (QueryName != LastQueryName)
				{
					LastQueryName = QueryName;

					Focus();
					Refresh();

					// InitFormData binds the table and retrieves its fields, which creates the
					// grid rows that InitView then looks up by name; AssignLOV runs after both,
					// once those rows exist.
					VGridControl1.BeginUpdate();
					InitFormData();
					InitView();
					VGridControl1.EndUpdate();

					Refresh();

					VGridControl1.BeginUpdate();
					AssignLOV();

					// Sized to the grid's row count, which is one entry per parameter row.
					// CellValueChanged writes into this array by the row's parameter position.
					SelectedParamText = new string[VGridControl1.Rows.Count];

					VGridControl1.EndUpdate();

					Refresh();
				}

				this.Cursor = Cursors.Default;

				VGridControl1.ShownEditor += new EventHandler(VGridControl1_ShownEditor);
			}
			catch (Exception ex)
			{
				// Any failure while building is reported in a message box, and the form stays open
				// with whatever had been built.
				Forms.MessageWindow.ShowMessage(ex, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
			}
		}

		/// <summary>
		/// Narrows a chained lookup to the rows that match another parameter's current value. The
		/// editor's Tag holds the repository item, whose own Tag is the MetaLOV set in
		/// AssignLOV(Guid).
		/// </summary>
		private void ALOV_Popup(object sender, EventArgs e)
		{
			if (sender.GetType().Name == "SearchLookUpEdit")
			{
				SearchLookUpEdit editor = sender as SearchLookUpEdit;
				MetaLOV metaLOV = (MetaLOV)((RepositoryItem)editor.Tag).Tag;

				if (metaLOV.ChainingLOVID != Guid.Empty)
				{
					if (metaLOV.Is_Chained)
					{
						// With ChangingColumnName "CountryID", the value is read from parameter
						// column "@CountryID" and the filter becomes CountryID = '<value>'; every
						// "@" is stripped from the filter's field name.
						string changingColumnName = "@" + metaLOV.ChangingColumnName;
						string formattedChainingColumnName = changingColumnName.Replace("@", "");

						GridView gridView = editor.Properties.View.GridControl.FocusedView as GridView;

						string filterString = String.Format("{0} = '{1}'",
							formattedChainingColumnName,
							this.ParamTable.Rows[0][changingColumnName]);

						gridView.ActiveFilterString = filterString;
					}
				}
			}
		}

		public void InitFormData()
		{
			// If no metadata is found, the method throws at the end, and Load reports the error.
			MetaCommand = MetaCommand.GetMetaQueryByName(QueryName, null);

			if (MetaCommand != null)
			{
				this.Text = MetaCommand.Caption;
				// The lookups of a query loaded before are dropped with its rows.
				VGridControl1.RepositoryItems.Clear();
				ParamTable = new DataTable(MetaCommand.QueryName);

				// A query with no parameters gets no row and no data source, so the grid stays
				// empty.
				if (MetaCommand.MetaParams.Rows.Count != 0)
				{
					// Loads the query's list-of-values definitions into LOVList, which
					// AssignLOV(Guid) searches by id.
					MetaCommand.GetLOV_LKP();

					DataColumn column = null;

					foreach (DataRow rwMetaParams in MetaCommand.MetaParams.Rows)
					{
						column = ParamTable.Columns.Add();
						column.ColumnName = rwMetaParams["ColumnName"].ToString();
						column.Caption = rwMetaParams["pCaption"].ToString();
						// pOrder must not exceed the number of columns added so far, or SetOrdinal
						// throws; the resulting position is also the SelectedParamText index.
						column.SetOrdinal(Convert.ToInt32(rwMetaParams["pOrder"]));

						// The parameter's type id is mapped through GUIDToType to the column's
						// .NET type.
						column.DataType = Base.IdRepository.GUIDToType[(Guid)rwMetaParams["pDataTypeID_FK"]];
						string  defaultValue     = rwMetaParams["pDefaultValue"].ToString();
						Guid LOVQueryID_FK       = (rwMetaParams["LOVQueryID_FK"] == System.DBNull.Value)? Guid.Empty:(Guid)rwMetaParams["LOVQueryID_FK"];
						Guid SubQueryID_FK       = (rwMetaParams["SubQueryID_FK"] == System.DBNull.Value)? Guid.Empty:(Guid)rwMetaParams["SubQueryID_FK"];

						if (LOVQueryID_FK != Guid.Empty)
							AssignLOV(LOVQueryID_FK);

						bool TRAllowSharing = (bool)rwMetaParams["TRAllowSharing"];

						// Only a DateTime default of "get_Now" is applied, as today's date in
						// short string form; all other defaults, Guid ones included, are ignored.
						if (!string.IsNullOrEmpty(defaultValue))
						{
							switch (column.DataType.Name)
							{
								case ("Guid"):
									break;

								case ("DateTime"):
									if (defaultValue == "get_Now")
										column.DefaultValue = ((DateTime)typeof(DateTime).GetMethod("get_Now").Invoke(null, null)).Date.ToShortDateString();

									break;
							}
						}
					}
					// The one row in which every parameter is edited.
					SelectedParam = ParamTable.NewRow();
					ParamTable.Rows.Add(SelectedParam);

					VGridControl1.DataSource = ParamTable;

					// Creates grid rows from ParamTable's columns; InitView finds them by name
					// afterwards.
					VGridControl1.RetrieveFields();
				}
			}
			else
			{
				throw new Exception(String.Format("Invalid Parameter MetaCommand{0}{0}{1}", "\r\n", QueryName));
			}
		}

		/// <summary>
		/// Styles each grid row from its parameter's metadata: visibility, lock, tooltip, back
		/// color and editor format.
		/// </summary>
		public void InitView()
		{
			BaseRow baseRow = null;
			int pVisible = 0;
			string columnName = "";
			bool isVisible = false;

			foreach (DataRow rwParam in MetaCommand.MetaParams.Rows)
			{
				// Grid rows are named "row" plus the column name with "@" turned into "_", so
				// "@Start" becomes "row_Start"; parameters with no such row are skipped.
				columnName = String.Format("row{0}", rwParam["ColumnName"]);
				string rowName = columnName;
				rowName = rowName.Replace("@", "_");
				baseRow = VGridControl1.Rows[rowName];

				if (baseRow != null)
				{
					EditorRow = baseRow as EditorRow;

					pVisible = Convert.ToInt32(rwParam["pVisible"]);

					switch (pVisible)
					{
						case 0:
							isVisible = false;
							break;

						case 1:
							isVisible = true;
							break;

						// Mode 2 shows only the description variant that matches the language
						// setting: the _ALT row when DescriptionColumnIndex is ALT, otherwise the
						// _PRM row.
						case 2:
							isVisible = false;

							if (Base.AppOption.DescriptionColumnIndex == PropertyColIdx.ALT)
							{
								if (columnName.EndsWith("_ALT"))
								{
									isVisible = true;
								}
							}
							else
							{
								if (columnName.EndsWith("_PRM"))
								{
									isVisible = true;
								}
							}

							break;

						default:
							isVisible = false;
							break;
					}

					EditorRow.Visible = isVisible;
					EditorRow.Enabled = !Convert.ToBoolean(rwParam["pLocked"]);
					EditorRow.OptionsRow.ShowInCustomizationForm = true;
					EditorRow.Properties.ToolTip = rwParam["pToolTip"].ToString();

					if (!String.IsNullOrEmpty(rwParam["pBackColor"].ToString().Trim()))
					{
						// Stored colors are OLE values; the absolute value is taken before
						// conversion, so a stored -255 becomes 255.
						EditorRow.Appearance.BackColor = ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(rwParam["pBackColor"])));
					}

					formatType = DevExGridHelper.GetFormatType(rwParam);
					if (formatType == DevExpress.Utils.FormatType.DateTime)
					{
						TimeEdit.DisplayFormat.FormatType = formatType;
						TimeEdit.DisplayFormat.FormatString = rwParam["pNumberFormat"].ToString();
						TimeEdit.EditFormat.FormatType = formatType;
						TimeEdit.EditFormat.FormatString = rwParam["pNumberFormat"].ToString();
						TimeEdit.EditMask = rwParam["pNumberFormat"].ToString();
						TimeEdit.Mask.AutoComplete = AutoCompleteType.None;
						TimeEdit.AllowNullInput = DefaultBoolean.False;
						TimeEdit.AllowMouseWheel = true;
						EditorRow.Properties.RowEdit = TimeEdit;
						// An empty date is shown as the construction time, so the parameter takes
						// that value too.
						if (SelectedParam[rwParam["ColumnName"].ToString()] == DBNull.Value)
							SelectedParam[rwParam["ColumnName"].ToString()] = this.today;
					}

					if (formatType == DevExpress.Utils.FormatType.Numeric)
					{
						calcEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
						calcEdit.EditFormat.FormatString = rwParam["pNumberFormat"].ToString();
						calcEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
						calcEdit.DisplayFormat.FormatString = rwParam["pNumberFormat"].ToString();
                        EditorRow.Properties.RowEdit = calcEdit;
					}

					// Applies the format to whatever editor the row holds by now, including the
					// shared date or numeric item.
					if (EditorRow.Properties.RowEdit!=null)
					{
						EditorRow.Properties.RowEdit.DisplayFormat.FormatType = formatType;
						EditorRow.Properties.RowEdit.DisplayFormat.FormatString = rwParam["pNumberFormat"].ToString();
					}
				}
			}

			// Focuses the first cell and tags the grid with the query name.
			VGridControl1.FocusedRecordCellIndex = 0;
			VGridControl1.Tag = MetaCommand.QueryName;
		}

		/// <summary>
		/// Builds a search lookup editor for one list of values and adds it to the grid's
		/// repository, where AssignLOV() later attaches it to its row. The list's query is run
		/// here, so its rows are fetched once per form build.
		/// </summary>
		private void AssignLOV(Guid lOVID)
		{
			MetaCommand metaCommand = null;
			bool visible = false;
			ColumnView view = null;
			GridColumn column;
			RepositoryItemSearchLookUpEdit repositoryItemSearchLookUpEdit = null;
			DevExpress.Utils.FormatType formatType = DevExpress.Utils.FormatType.None;

			MetaLOV metaLov = this.MetaCommand.LOVList.Find(x => x.LOVID == lOVID);
			metaCommand = this.MetaCommand.LOVList.Find(x => x.LOVID == lOVID).LOVMetaQuery;

			metaCommand.FillResultQuery(CommandBehavior.Default, null);

			// The lookup stores the GUIDField value in the parameter, so a list without one is
			// rejected.
			if (string.IsNullOrEmpty(metaCommand.GUIDField.ToString()))
			{
				throw new Exception("No GUIDFIELD on LOV");
			};

			// Shows the description column chosen by DescriptionColumnIndex and saves the key
			// column; a cell with no value reads "(none)".
			repositoryItemSearchLookUpEdit = new RepositoryItemSearchLookUpEdit()
			{
				DataSource = metaCommand.ResultQuery,
				DisplayMember = metaCommand.ResultQuery.Columns[Base.AppOption.DescriptionColumnIndex].ToString(),
				ValueMember = metaCommand.GUIDField,
				PopupFormSize = new System.Drawing.Size(800, 300),
				NullText = "(none)"
			};

			repositoryItemSearchLookUpEdit.Popup += new EventHandler(this.ALOV_Popup);
			repositoryItemSearchLookUpEdit.Name = lOVID.ToString();

			repositoryItemSearchLookUpEdit.View.HorzScrollVisibility = ScrollVisibility.Always;
			repositoryItemSearchLookUpEdit.View.OptionsView.ColumnAutoWidth = false;
			repositoryItemSearchLookUpEdit.View.OptionsView.ShowAutoFilterRow = true;
			repositoryItemSearchLookUpEdit.View.OptionsBehavior.ReadOnly = true;

			view = repositoryItemSearchLookUpEdit.View;
			view.Columns.Clear();

			// Builds the popup columns from the list's column metadata; the description column of
			// the language not in use is left out, and pVisible 0 or 3 adds a column hidden.
			foreach (DataRow rwColumnListing in metaCommand.MetaColumns.Rows)
			{
				string columnName = rwColumnListing["ColumnName"].ToString();
				bool isDescriptionColumn = false;

				if (Base.AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
				{
					if (columnName.EndsWith("_ALT"))
					{
						isDescriptionColumn = true;
					}
				}
				else
				{
					if (columnName.EndsWith("_PRM"))
					{
						isDescriptionColumn = true;
					}
				}

				if (!isDescriptionColumn)
				{
					if ((Convert.ToInt32(rwColumnListing["pVisible"]) == 3) || (Convert.ToInt32(rwColumnListing["pVisible"]) == 0))
					{
						visible = false;
					}
					else
					{
						visible = true;
					}

					column           = view.Columns.AddField(columnName);
					column.VisibleIndex = Convert.ToInt32(rwColumnListing["pOrder"]);
					column.Caption      = rwColumnListing["pCaption"].ToString();
					column.Visible      = visible;
					column.Width        = Convert.ToInt32(rwColumnListing["pWidth"]);
					column.ToolTip      = rwColumnListing["pToolTip"].ToString();

					formatType            = DevExGridHelper.GetFormatType(rwColumnListing);
					column.DisplayFormat.FormatType   = formatType;
					column.DisplayFormat.FormatString = rwColumnListing["pNumberFormat"].ToString();
				}
			}

			// The MetaLOV in Tag lets AssignLOV() find the target row and lets ALOV_Popup read the
			// chaining settings.
			repositoryItemSearchLookUpEdit.Tag = this.MetaCommand.LOVList.Find(x => x.LOVID == lOVID);
			this.VGridControl1.RepositoryItems.Add(repositoryItemSearchLookUpEdit);
		}

		/// <summary>
		/// Attaches each lookup to the grid row named from its MetaLOV's MetaColumnNameRef, using
		/// the same "row" prefix and "@" to "_" rule as InitView. The loop casts every repository
		/// item to a search lookup, which holds because InitFormData clears the repository before
		/// AssignLOV(Guid) adds only these.
		/// </summary>
		public void AssignLOV()
		{
			foreach (RepositoryItemSearchLookUpEdit rItemSLKUpEdit in this.VGridControl1.RepositoryItems)
			{
				string rowName = "row" + ((MetaLOV)(rItemSLKUpEdit).Tag).MetaColumnNameRef;
				rowName = rowName.Replace("@", "_");
				this.VGridControl1.Rows[rowName].Properties.RowEdit = rItemSLKUpEdit;
			}
		}

		/// <summary>
		/// Nothing is done on close; the results stay in the properties for the caller.
		/// </summary>
		public void MqParamForm_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// Runs on OK; the button's DialogResult closes the dialog with OK, and SelectedParam then
		/// points at the edited row.
		/// </summary>
		public void BtnPrint_Click(object sender, EventArgs e)
		{
			SelectedParam = ParamTable.Rows[0];
		}

		/// <summary>
		/// Drops the results so callers see null after Cancel; the Escape key reaches here too,
		/// because this button is the form's CancelButton.
		/// </summary>
		public void BtnCancel_Click(object sender, EventArgs e)
		{
			SelectedParam = null;
			SelectedParamText = null;
			base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Keeps the shown text of each edited parameter; a lookup stores its description, such as
		/// a name rather than its GUID, while other editors store the value's ToString().
		/// </summary>
		public void VGridControl1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// One slot per parameter row (the rows follow ParamTable's columns); RecordIndex is the one record.
			int index = ParamTable.Columns.IndexOf(e.Row.Properties.FieldName);
			if (e.Row.Properties.RowEdit is RepositoryItemSearchLookUpEdit)
				SelectedParamText[index] = Convert.ToString((e.Row.Properties.RowEdit as RepositoryItemSearchLookUpEdit).GetDisplayText(e.Value));
			else
				SelectedParamText[index] = e.Value.ToString();
		}

		/// <summary>
		/// Ctrl+Alt+Q shows which meta query the form was built from.
		/// </summary>
		public void VGridControl1_KeyUp(object sender, KeyEventArgs e)
		{
			var msg = "";

			if (e.Control && e.Alt && e.KeyCode == Keys.Q)
			{
                msg = "MetaCommand: " + MetaCommand.QueryName + "\r\n";

				Forms.MessageWindow.ShowMessage(msg, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);

				e.Handled = true;
			}
		}


		//AQUI SE CORRIGE EL DATETIME
		public void VGridControl1_ShownEditor(object sender, EventArgs e)
		{
			// When a date editor opens on an empty cell, it starts at the stored construction time
			// instead of blank.
			if (VGridControl1.ActiveEditor is DevExpress.XtraEditors.TimeEdit)
			{
				if(VGridControl1.ActiveEditor.EditValue == System.DBNull.Value)
					VGridControl1.ActiveEditor.EditValue = this.today;
			}
		}

		/// <summary>
		/// Formats an empty value in the shared time editor as the construction time, matching what
		/// InitView writes into empty date cells.
		/// </summary>
		private void timeEdit_FormatEditValue(object sender, ConvertEditValueEventArgs e)
		{
			if(e.Value == System.DBNull.Value)
				e.Value = this.today;
		}

		/// <summary>
		/// Releases the designer container's components before the base form is disposed.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the grid and buttons and wires the form's event handlers. OK and Cancel carry
		/// their dialog results and act as the Accept and Cancel buttons; the grid shows one record
		/// at a time, with Enter moving between cells.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MqParamForm));
			this.VGridControl1 = new VGridControl();
			this.Load += new EventHandler(this.MqParamForm_Load);
			this.FormClosed += new FormClosedEventHandler(this.MqParamForm_FormClosed);
			this.VGridControl1.CellValueChanged += new CellValueChangedEventHandler(this.VGridControl1_CellValueChanged);
			this.VGridControl1.KeyUp += new KeyEventHandler(this.VGridControl1_KeyUp);
			this.btnCancel = new SimpleButton();
			this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
			this.btnOK = new SimpleButton();
			this.btnOK.Click += new EventHandler(this.BtnPrint_Click);
			((ISupportInitialize)this.VGridControl1).BeginInit();
			this.SuspendLayout();
			//
			// VGridControl1
			//
			this.VGridControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.VGridControl1.LayoutStyle = LayoutViewStyle.SingleRecordView;
			this.VGridControl1.Location = new Point(13, 13);
			this.VGridControl1.LookAndFeel.SkinName = "Blue";
			this.VGridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.VGridControl1.Name = "VGridControl1";
			this.VGridControl1.OptionsBehavior.AutoFocusNewRecord = true;
			this.VGridControl1.OptionsBehavior.UseEnterAsTab = true;
			this.VGridControl1.OptionsView.AutoScaleBands = true;
			this.VGridControl1.OptionsView.ShowButtons = false;
			this.VGridControl1.OptionsView.ShowRootCategories = false;
			this.VGridControl1.Size = new Size(339, 229);
			this.VGridControl1.TabIndex = 0;
			//
			// btnCancel
			//
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(281, 248);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(71, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			//
			// btnOK
			//
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(200, 248);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(73, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			//
			// MqParamForm
			//
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoValidate = AutoValidate.EnableAllowFocusChange;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(364, 283);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.VGridControl1);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.LookAndFeel.SkinName = "Blue";
			this.LookAndFeel.UseDefaultLookAndFeel = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MqParamForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			((ISupportInitialize)this.VGridControl1).EndInit();
			this.ResumeLayout(false);
		}
    }
}
