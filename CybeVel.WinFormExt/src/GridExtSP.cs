/*
 * Builds an editable DevExpress grid whose columns come from the parameters of a stored-procedure
 * meta query named by QueryName. On Load, InitGridExt creates a fresh MetaDataTable and, when
 * FormName is set, resets the create/read/update/delete flags from the form's access string. It
 * then builds the table columns from the procedure parameters, binds the table's DefaultView and
 * configures GridView1 from the same parameter rows. SaveCommand commits the pending cell edit and
 * hands MetaDataTable to the caller's SaveCMD delegate. Deletes from the navigator or menu go
 * through DeleteRow subscribers, which can cancel them. Keyboard shortcuts, a row-indicator
 * context menu and editor events expose reload, export, layout files, zoom and lookup (LOV) entry,
 * exit and chaining.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Menu;
using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;
using DevExpress.XtraEditors.Repository;
using System.Data.Common;
using System.IO;
using DevExpress.XtraGrid.Views.Layout;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using SystemBOXSDK.PL.MetaSDK;

namespace CybeVel.WinFormExt
{
	/// <summary>
	/// Satisfies ISaveCommand and IReloadCommand through SaveCommand and ReloadCommand; the
	/// interface's CtrlName is stored in FormName.
	/// </summary>
	public class GridExtSP : DevExpress.XtraEditors.XtraUserControl, ISaveCommand, IReloadCommand
	{
		public delegate void AfterLoadEventHandler(object sender, EventArgs e);
		public delegate void AfterProcessGridKeyEventHandler(object sender, KeyEventArgs e);
		public delegate void DeleteRowEventHandler(DataRow row, CancelEventArgs e);
		public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
		public delegate bool SaveCommandDelegate(MetaDataTable aMetaDataTable);
		public delegate void ShownLOVEventHandler(object sender, LOVArgs e);

		/// <summary>
		/// When no delegate is assigned, SaveCommand reports success without saving anything.
		/// </summary>
		public SaveCommandDelegate SaveCMD;
		/// <summary>
		/// InitGridExt replaces this with a new instance on every load or reload, so a reference a
		/// caller kept from an earlier load no longer backs the grid.
		/// </summary>
		public MetaDataTable MetaDataTable;
		/// <summary>
		/// Backing delegates for the custom events below; the handlers invoke them directly and
		/// treat null as "no subscriber".
		/// </summary>
		private DeleteRowEventHandler DeleteRowEvent;
		private AfterLoadEventHandler AfterLoadEvent;
		private InitNewRowEventHandler InitNewRowEvent;
		private ShownLOVEventHandler ShownLOVEvent;
		/// <summary>
		/// Raised from GridView1_ValidatingEditor after the LOV's EditorValue has been set to the
		/// value being validated.
		/// </summary>
		public event EventHandler<LOVArgs> OnLOVExit;
		private AfterProcessGridKeyEventHandler AfterProcessGridKeyEvent;
		/// <summary>
		/// One repository item is shared by every DateTime column; InitMainView overwrites its
		/// formats for each such column, so all of them show the format of the last DateTime
		/// parameter row.
		/// </summary>
		private RepositoryItemTimeEdit timeEdit;
		/// <summary>
		/// Reused for each column inside InitMainView's loop; after the loop it holds the last
		/// column's format type.
		/// </summary>
		private FormatType formatType;
		public DevExpress.XtraGrid.Views.Grid.GridView GridView1;
		public DevExpress.XtraGrid.GridControl GridControl1;
		private System.ComponentModel.Container components = null;
		public event DeleteRowEventHandler DeleteRow
		{
			add
			{
				DeleteRowEvent += value;
			}
			remove
			{
				DeleteRowEvent -= value;
			}
		}
		public event AfterLoadEventHandler AfterLoad
		{
			add
			{
				AfterLoadEvent += value;
			}
			remove
			{
				AfterLoadEvent -= value;
			}
		}
		public event InitNewRowEventHandler InitNewRow
		{
			add
			{
				InitNewRowEvent += value;
			}
			remove
			{
				InitNewRowEvent -= value;
			}
		}
		public event ShownLOVEventHandler OnLOVEntry
		{
			add
			{
				ShownLOVEvent += value;
			}
			remove
			{
				ShownLOVEvent -= value;
			}
		}
		public event AfterProcessGridKeyEventHandler AfterProcessGridKey
		{
			add
			{
				AfterProcessGridKeyEvent += value;
			}
			remove
			{
				AfterProcessGridKeyEvent -= value;
			}
		}

		/// <summary>
		/// A non-blank value makes InitGridExt clear all four Allow flags and restore them only
		/// from that form's access string.
		/// </summary>
		string IReloadCommand.CtrlName
		{
			get
			{
				return FormName;
			}
			set
			{
				FormName = value;
			}
		}
		private string FormName { get; set; }
		public DataSet Dataset { get; set; }
		public System.Data.DataView editorView;
		public bool SecureGrid { get; set; }
		public ActionOptionList GridActionOptionList { get; set; }
		public ActionOptionList DefaultActionOptionList { get; set; }
		public GridViewMenu GridContextMenu { get; set; }
		public string QueryName { get; set; }
		/// <summary>
		/// The constructor sets all four to true. InitMainView copies them onto the bound DataView
		/// and the new-item row position.
		/// </summary>
		public bool AllowCreate;
		public bool AllowRead;
		public bool AllowUpdate;
		public bool AllowDelete;

		/// <summary>
		/// Chains to the parameterless constructor, so the control is fully initialized before the
		/// query name is stored; data is only fetched later, on Load.
		/// </summary>
		public GridExtSP(string queryname) : this()
		{
			QueryName = queryname;
		}

		/// <summary>
		/// Each entry's Guid key is written into the column named by its value on every new row,
		/// but only when DefaultRowGuid is true and nobody handles InitNewRow.
		/// </summary>
		public Dictionary<Guid, string> DefaultParam = new Dictionary<Guid, string>();
		/// <summary>
		/// BuildTableFromMetaQuery appends one entry for each parameter with a non-empty
		/// pDefaultValue, on every build. GridView1_InitNewRow reads the entries to seed new rows.
		/// </summary>
		public List<DftlParam> DftlParams = new List<DftlParam>();
		public class DftlParam
		{
			public Type Type;
			public string Name;
			public object Value;
		}
		public bool DefaultRowGuid = false;
		/// <summary>
		/// ForceInitialize makes the views exist before the navigator handler is attached. timeEdit
		/// is registered with the control so columns may use it. No data is loaded until the Load
		/// event.
		/// </summary>
		public GridExtSP()
		{
			InitializeComponent();
			GridControl1.ForceInitialize();
			GridControl1.EmbeddedNavigator.ButtonClick += this.GridControl1_EmbeddedNavigator_ButtonClick;
			AllowCreate = true;
			AllowRead = true;
			AllowUpdate = true;
			AllowDelete = true;
			timeEdit = new RepositoryItemTimeEdit();
			GridControl1.RepositoryItems.Add(timeEdit);
			InitActionOption();
		}
		/// <summary>
		/// Each shortcut is tested independently, and the focused view is assumed to be a GridView.
		/// AfterProcessGridKey is raised at the end for every key, including keys already handled
		/// here.
		/// </summary>
		public void GridControl1_ProcessGridKey(object sender, KeyEventArgs e)
		{
			string msg = "";
			GridView aView;
			aView = (GridView)GridControl1.FocusedView;
			if (e.Control && e.Alt && e.KeyCode == Keys.Q)
			{
				// Ctrl+Alt+Q shows the view's Tag, which InitMainView sets to the table name.
				msg = "MetaCommand: " + aView.Tag.ToString() + "\r\n";
				MessageWindow.ShowMessage(msg, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
				e.Handled = true;
			}
			// Ctrl+Alt+A lists the permission flags and the ReadOnly state of each GridView1
			// column, whichever view has focus.
			if (e.Control && e.Alt && e.KeyCode == Keys.A)
			{
				if (aView.Tag != null)
				{
					var aMsg = new List<string>();
					aMsg.Add(string.Format("AllowCreate : {0} ,{1}", AllowCreate, "\r\n"));
					aMsg.Add(string.Format("AllowRead : {0} ,{1}", AllowRead, "\r\n"));
					aMsg.Add(string.Format("AllowUpdate : {0} ,{1}", AllowUpdate, "\r\n"));
					aMsg.Add(string.Format("AllowDelete : {0} ,{1}", AllowDelete, "\r\n"));
					aMsg.Add(string.Format("Readonly : {0} ,{1}", GridView1.OptionsBehavior.ReadOnly, "\r\n"));
					foreach (GridColumn column in GridView1.Columns)
					{
						aMsg.Add(string.Format("column : {0} , ReadOnly : {1}, {2}", column.Name, column.OptionsColumn.ReadOnly, "\r\n"));
					}
					msg = "";
					foreach (string s in aMsg)
					{
						msg += s;
					}
					MessageWindow.ShowMessage(msg, MessageBoxButtons.OK, MessageBoxIcon.Information, false);
					e.Handled = true;
				}
			}

			// Ctrl+Alt+S is tested first, so the else keeps best-fit from also triggering the
			// plain Ctrl+S save.
			if (e.Control && e.Alt && e.KeyCode == Keys.S)
			{
				aView.BestFitColumns();
				e.Handled = true;
			}
			else if (e.Control && e.KeyCode == Keys.S)
			{
				SaveCommand();
				e.Handled = true;
			}
			// Ctrl+Alt+E looks up the meta query named by the view's Tag and exports it by QueryID
			// to the chosen XML file. The success message appears only when the export returns
			// true.
			if (e.Control && e.Alt && e.KeyCode == Keys.E)
			{
				using (var aMetaCommand = MetaCommand.GetMetaQueryByName(aView.Tag.ToString(), null))
				{

					using (SaveFileDialog aSF = new System.Windows.Forms.SaveFileDialog())
					{
						aSF.DefaultExt = "xml";
						aSF.FileName = string.Format("MetaQuery_{0}", aMetaCommand.QueryName);
						aSF.AutoUpgradeEnabled = true;
						if (aSF.ShowDialog() == DialogResult.OK)
						{
                            using (var aMetaCommandPL = new MetaCommand_PL())
								 if(aMetaCommandPL.ExportMetaCommand(aSF.FileName, aMetaCommand.QueryID))
                                    MessageWindow.ShowMessage("Export Command Successful", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                        }
					}
				}
				e.Handled = true;
			}
			
			// Ctrl+Alt+L saves the view layout. The default name "GridExtLayout_<Tag>" plus the
			// xml extension matches the name Ctrl+Alt+G offers when restoring.
			if (e.Control && e.Alt && e.KeyCode == Keys.L)
			{
				using (SaveFileDialog aSF = new SaveFileDialog())
				{
					aSF.DefaultExt = "xml";
					aSF.FileName = "GridExtLayout_" + aView.Tag.ToString();
					aSF.AutoUpgradeEnabled = true;
					if (aSF.ShowDialog() == DialogResult.OK)
					{
						aView.SaveLayoutToXml(aSF.FileName);
						MessageWindow.ShowMessage("Save Layout Successful", MessageBoxButtons.OK, MessageBoxIcon.Information, false);
					}
				}
				e.Handled = true;
			}
			if (e.Control && e.Alt && e.KeyCode == Keys.G)
			{
				using (OpenFileDialog aSF = new OpenFileDialog())
				{
					aSF.DefaultExt = "xml";
					aSF.FileName = string.Format("GridExtLayout_{0}.xml", aView.Tag);
					aSF.AutoUpgradeEnabled = true;
					if (aSF.ShowDialog() == DialogResult.OK)
					{
						aView.RestoreLayoutFromXml(aSF.FileName);
					}
				}
				e.Handled = true;
			}

			// The Delete key selects the focused row and deletes the selection directly, without
			// the DeleteRow subscribers that DeleteCurrentRows consults.
			if (e.KeyCode == Keys.Delete)
			{
				aView.SelectRow(aView.FocusedRowHandle);
				aView.DeleteSelectedRows();
				e.Handled = true;
			}

			if (AfterProcessGridKeyEvent != null)
				AfterProcessGridKeyEvent(sender, e);
		}
		/// <summary>
		/// CloseEditor and UpdateCurrentRow push a value still being typed into the data row, so
		/// the delegate sees it. Returns the delegate's result, true when no delegate is set, or
		/// false after showing an exception.
		/// </summary>
		public bool SaveCommand()
		{
			bool aResult = true;
			try
			{
				Cursor = Cursors.WaitCursor;
				GridControl1.FocusedView.CloseEditor();
				GridControl1.FocusedView.UpdateCurrentRow();
				aResult = SaveCMD?.Invoke(MetaDataTable) ?? true;
			}
			catch (Exception ex)
			{
				MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, false);
				aResult = false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			return aResult;
		}
		
		/// <summary>
		/// Routes the navigator's Remove button through DeleteCurrentRows so DeleteRow subscribers
		/// can cancel. Setting Handled stops the navigator's own removal.
		/// </summary>
		private void GridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
		{
			if (e.Button.ButtonType == DevExpress.XtraEditors.NavigatorButtonType.Remove)
			{
				DeleteCurrentRows();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Fills DefaultActionOptionList with the built-in menu entries. GridActionOptionList
		/// starts empty for callers to add to. DoShowMainViewMenu starts a new menu group wherever
		/// OptionGroup changes between consecutive entries.
		/// </summary>
		private void InitActionOption()
		{
			ActionOption aActionOption;
			GridActionOptionList = new ActionOptionList();
			DefaultActionOptionList = new ActionOptionList();
			aActionOption = new ActionOption("GridOption", "Refresh", "Refresh Data", new EventHandler(this.ContextMenuReloadGrid), true, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("GridOption", "ToExcel", "Export to Excel", new EventHandler(this.ContextMenuExportToExcel), true, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("GridOption", "VEdit", "VEdit (From MainView Only)", new EventHandler(this.ContextMenuVEdit), true, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("DefaultOption", "SaveData", "Save", new EventHandler(this.ContextMenuSave), true, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("DefaultOption", "DeleteData", "Delete", new EventHandler(this.ContextMenuDelete), true, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("DefaultOptionZ", "ZoomIn", "Zoom In", new EventHandler(this.ContextMenuZoomIn), false, true, null);
			DefaultActionOptionList.Add(aActionOption);
			aActionOption = new ActionOption("DefaultOptionZ", "ZoomOut", "Zoom Out", new EventHandler(this.ContextMenuZoomOut), false, true, null);
			DefaultActionOptionList.Add(aActionOption);
		}

		private void ContextMenuSave(object sender, System.EventArgs e)
		{
			SaveCommand();
		}
		private void ContextMenuDelete(object sender, System.EventArgs e)
		{
			DeleteCurrentRows();
		}
		/// <summary>
		/// With no subscriber, the selected rows are deleted at once. Otherwise subscribers receive
		/// only the focused DataRow and a shared CancelEventArgs; the whole selection is deleted
		/// unless Cancel is true afterwards.
		/// </summary>
		private void DeleteCurrentRows()
		{
			var currentView = (GridView)GridControl1.FocusedView;
			if (DeleteRowEvent == null)
			{
				currentView.DeleteSelectedRows();
			}
			else
			{
				var aCancel = new CancelEventArgs(false);
				if (DeleteRowEvent != null)
					DeleteRowEvent(currentView.GetFocusedDataRow(), aCancel);
				if (!aCancel.Cancel)
				{
					currentView.DeleteSelectedRows();
				}
			}
		}
		private void ContextMenuVEdit(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// The suggested file name is the view's Tag inside the user's Personal folder. Print
		/// options are set to include expanded details and groups before ExportToXls writes the
		/// file.
		/// </summary>
		private void ContextMenuExportToExcel(object sender, System.EventArgs e)
		{
			string sFullName = "";
			try
			{
				sFullName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GridView1.Tag.ToString());
				using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
				{
					saveFileDialog.DefaultExt = "xls";
					saveFileDialog.FileName = sFullName;
					saveFileDialog.AutoUpgradeEnabled = true;
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						GridView1.OptionsPrint.AutoWidth = false;
						GridView1.OptionsPrint.PrintDetails = true;
						GridView1.OptionsPrint.ExpandAllDetails = true;
						GridView1.OptionsPrint.ExpandAllGroups = true;
						GridView1.ExportToXls(saveFileDialog.FileName);
						MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}", "\r\n", saveFileDialog.FileName), MessageBoxButtons.OK, MessageBoxIcon.Information, false);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			Cursor = System.Windows.Forms.Cursors.Default;
		}
		private void ContextMenuReloadGrid(object sender, System.EventArgs e)
		{
			ReloadGrid();
		}
		/// <summary>
		/// Clearing DataSource and RepositoryItems before InitGridExt drops the editors attached
		/// during the previous build, so they do not accumulate across reloads.
		/// </summary>
		public void ReloadGrid()
		{
			Cursor = Cursors.WaitCursor;
			this.GridControl1.DataSource = null;
			GridControl1.RepositoryItems.Clear();
			InitGridExt();
			Cursor = Cursors.Default;
		}
		private void ContextMenuZoomIn(object sender, System.EventArgs e)
		{
			GridControl1.FocusedView.ZoomView();
		}
		private void ContextMenuZoomOut(object sender, System.EventArgs e)
		{
			GridControl1.FocusedView.NormalView();
		}
		/// <summary>
		/// BeginUpdate and EndUpdate batch all the column and data changes into one repaint.
		/// </summary>
		public void InitGridExt()
		{
			MetaQueryAccess aMQA;
			string aMqString;
			MetaDataTable = new MetaDataTable();
			MetaDataTable.QueryName = QueryName;
			MetaDataTable.GetMetaCommand();

			GridControl1.BeginUpdate();
			// With a FormName, every right starts false. A blank QueryName or an empty access
			// string leaves them all false, so AllowRead skips binding and the grid stays empty.
			if (!string.IsNullOrWhiteSpace(FormName))
			{
				AllowRead = false;
				AllowUpdate = false;
				AllowDelete = false;
				AllowCreate = false;
				if (!string.IsNullOrEmpty(QueryName))
				{
					aMqString = AppManager.GetControlMqFromForm(FormName, QueryName);
					if (!string.IsNullOrWhiteSpace(aMqString))
					{
						aMQA = new MetaQueryAccess(aMqString);
						if (aMQA != null)
						{
							AllowRead = Convert.ToBoolean(aMQA.AllowRead);
							AllowUpdate = aMQA.AllowUpdate;
							AllowDelete = aMQA.AllowDelete;
							AllowCreate = aMQA.AllowCreate;
						}
					}
				}
			}

			// Without read rights nothing is bound; after ReloadGrid the DataSource is already
			// null, so the grid shows no rows.
			if (AllowRead)
			{
				GridControl1.LevelTree.Nodes.Clear();
				BuildTableFromMetaQuery();
				GridControl1.DataSource = MetaDataTable.DefaultView;
				InitMainView();
			}
			GridControl1.EndUpdate();
		}

		/// <summary>
		/// Columns come from the procedure's parameters, not from a result set. The same SqlCommand
		/// becomes both UpdateCommand and InsertCommand, so inserted and modified rows both call
		/// one procedure. Each parameter row needs a matching parameter in aCmd.Parameters. Its
		/// pOrder must be a valid ordinal when its column is added: the third column (count 3)
		/// accepts pOrder 0 to 2, while 5 throws.
		/// </summary>
		private void BuildTableFromMetaQuery()
		{
			SqlCommand aCmd = null;
			DataColumn aCol = null;
			MetaCommand aMC = MetaCommand.GetMetaQueryByName(QueryName, null);
			if (aMC != null)
			{
				aCmd = MetaCommand.GetSPCmdByMeta(aMC, false);
				MetaDataTable.Adapter.UpdateCommand = aCmd;
				MetaDataTable.Adapter.InsertCommand = aCmd;
				if (aCmd != null)
				{
					aMC.FillMetaColumns(IdRepository.METACOLUMNGROUP.PARAMETER);
					foreach (DataRow aRow in aMC.MetaParams.Rows)
					{
						aCol = MetaDataTable.Columns.Add();
						aCol.ColumnName = aRow["ColumnName"].ToString();
						aCol.Caption = aRow["pCaption"].ToString();
						aCol.SetOrdinal(Convert.ToInt32(aRow["pOrder"]));
						aCol.DataType = IdRepository.SqlDbTypeToType[aCmd.Parameters[aCol.ColumnName].SqlDbType];
						if (!string.IsNullOrEmpty(aRow["pDefaultValue"].ToString()))
						{
							DftlParams.Add(new DftlParam { Type = aCol.DataType, Name = aCol.ColumnName, Value = aRow["pDefaultValue"] });
						}
					}
				}
			}
		}
		/// <summary>
		/// Configures one grid column for each MetaParams row. pVisible 0 hides the column, and
		/// pLocked true blocks editing. A pGroupByOrder above zero becomes the GroupIndex. Cell
		/// merging is switched on for the view as soon as any row has pMerge.
		/// </summary>
		private void InitMainView()
		{
			bool aVisible = false;
			ColumnView aMainView;
			aMainView = (ColumnView)GridControl1.MainView;
			GridColumn aColumn;
			DataTable aParamTable = null;
			string aColname = "";
			aMainView.Columns.Clear();
			GridView1.OptionsView.AllowCellMerge = false;
			aParamTable = MetaDataTable.MetaParams;
			MetaDataTable.DefaultView.AllowEdit = AllowUpdate;
			MetaDataTable.DefaultView.AllowDelete = AllowDelete;
			MetaDataTable.DefaultView.AllowNew = AllowCreate;
			foreach (DataRow aRow in aParamTable.Rows)
			{
				aColname = aRow["ColumnName"].ToString();
				aVisible = (Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true);
				aColumn = aMainView.Columns.AddField(aColname);
				aColumn.Visible = aVisible;
				aColumn.Width = Convert.ToInt32(aRow["pWidth"]);
				aColumn.OptionsColumn.AllowEdit = !Convert.ToBoolean(aRow["pLocked"]);
				aColumn.ToolTip = aRow["pToolTip"].ToString();
				// Takes the absolute value of the stored number as an OLE color (0x00BBGGRR). For
				// example, -255 becomes 255, which FromOle reads as pure red.
				if (!string.IsNullOrEmpty(aRow["pBackColor"].ToString().Trim()))
					aColumn.AppearanceCell.BackColor = System.Drawing.ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(aRow["pBackColor"])));
				if (Convert.ToBoolean(aRow["pMerge"]))
				{
					GridView1.OptionsView.AllowCellMerge = true;
					aColumn.OptionsColumn.AllowMerge = DefaultBoolean.True;
				}
				else
				{
					aColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
				}
				if (Convert.ToInt32(aRow["pGroupByOrder"]) > 0)
				{
					aColumn.GroupIndex = Convert.ToInt32(aRow["pGroupByOrder"]);
				}
				formatType = DevExGridHelper.GetFormatType(aRow);
				if (formatType == FormatType.DateTime)
				{
					timeEdit.DisplayFormat.FormatType = formatType;
					timeEdit.DisplayFormat.FormatString = aRow["pNumberFormat"].ToString();
					timeEdit.EditFormat.FormatType = formatType;
					timeEdit.EditFormat.FormatString = aRow["pNumberFormat"].ToString();
					timeEdit.EditMask = aRow["pNumberFormat"].ToString();
					aColumn.ColumnEdit = timeEdit;
				}
				aColumn.DisplayFormat.FormatType = formatType;
				aColumn.DisplayFormat.FormatString = aRow["pNumberFormat"].ToString();
				DevExGridHelper.AssignCustomSummaryProperties(this.GridView1, aColumn, aRow);
			}
			// The Tag set here is what the shortcuts, the Excel export and the context-menu
			// IndentLevelReference filter read.
			GridView1.GridControl = GridControl1;
			GridView1.Name = "ParentView";
			GridView1.Tag = MetaDataTable.TableName;
			GridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
			GridView1.OptionsDetail.EnableDetailToolTip = true;
			GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
			GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
			GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
			// Overrides the designer's Top setting, so users without create rights get no new-item
			// row.
			if (AllowCreate)
			{
				GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
			}
			else
			{
				GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
			}
			GridView1.OptionsView.ShowAutoFilterRow = true;
			GridView1.OptionsView.ShowChildrenInGroupPanel = true;
			GridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
			GridView1.ViewCaption = MetaDataTable.MetaCommand.Caption;
			// Lookup lists are fetched and attached only after the column loop, once every column
			// exists.
			MetaDataTable.MetaCommand.GetLOV_LKP();
			DevExGridHelper.AssignLKP((GridView)aMainView, MetaDataTable, GridControl1);
			aParamTable.Dispose();
		}

		/// <summary>
		/// Only a right-click on the row indicator opens the menu. The hit info is cast to
		/// GridHitInfo, so the focused view must be a GridView.
		/// </summary>
		public void GridControl1_MouseClick(object sender, MouseEventArgs e)
		{
			Point aPoint = new Point();
			GridHitInfo aGridHit = null;
			if (e.Button == MouseButtons.Right)
			{
				aPoint = new System.Drawing.Point(e.X, e.Y);
				aGridHit = (GridHitInfo)GridControl1.FocusedView.CalcHitInfo(aPoint);
				if (aGridHit.HitTest == GridHitTest.RowIndicator)
				{
					DoShowMainViewMenu(aGridHit);
				}
			}
		}

		/// <summary>
		/// Builds a new menu on every call, default entries first and then custom ones. A separator
		/// is added whenever OptionGroup differs from the previous entry's group, across both
		/// lists. For the defaults, Save starts a group after the three GridOption entries, and
		/// Zoom In starts another. The menu appears only when GridActionOptionList is non-null.
		/// </summary>
		public void DoShowMainViewMenu(GridHitInfo hi)
		{
			string aOptionGroup = string.Empty;
			GridContextMenu = new GridViewMenu(GridView1);
			DXMenuItem aMenuItem = null;
			if (GridActionOptionList != null)
			{
				foreach (var aActionOption in DefaultActionOptionList)
				{
					aMenuItem = new DXMenuItem(Convert.ToString(aActionOption.OptionTitle), aActionOption.EventHandler);
					aMenuItem.Enabled = aActionOption.Enabled;
					if ((aOptionGroup != Convert.ToString(aActionOption.OptionGroup)) && (aOptionGroup != string.Empty))
						aMenuItem.BeginGroup = true;
					aOptionGroup = Convert.ToString(aActionOption.OptionGroup);
					GridContextMenu.Items.Add(aMenuItem);
				};
				foreach (var aActionOption in GridActionOptionList)
				{
					aMenuItem = new DXMenuItem(Convert.ToString(aActionOption.OptionTitle), aActionOption.EventHandler);
					// Custom actions receive the focused DataRow through the item's Tag and are
					// disabled when no data row is focused.
					aMenuItem.Tag = GridView1.GetFocusedDataRow();
					aMenuItem.Enabled = aActionOption.Enabled;
					if (aMenuItem.Tag == null)
					{
						aMenuItem.Enabled = false;
					}
					if ((aOptionGroup != Convert.ToString(aActionOption.OptionGroup)) && (aOptionGroup != string.Empty))
						aMenuItem.BeginGroup = true;
					aOptionGroup = Convert.ToString(aActionOption.OptionGroup);
					// Shown only when IndentLevelReference is empty or equals the view's Tag. The
					// group is recorded before this check, so a hidden item can still shift where
					// a separator falls.
					if ((string.IsNullOrEmpty(Convert.ToString(aActionOption.IndentLevelReference)))
						|| (aActionOption.IndentLevelReference == GridView1.Tag.ToString()))
					{
						GridContextMenu.Items.Add(aMenuItem);
					};
				};
				GridContextMenu.Show(hi.HitPoint);
			}
		}
		/// <summary>
		/// QueryName and any FormName must be set before the control loads, because InitGridExt
		/// reads them here.
		/// </summary>
		public void GridExtSP_Load(object sender, System.EventArgs e)
		{
			InitGridExt();
			if (AfterLoadEvent != null)
				AfterLoadEvent(sender, e);
		}
		public void ReloadCommand()
		{
			ReloadGrid();
		}
		public void GridView1_RowStyle(object sender, RowStyleEventArgs e)
		{
			DevExGridHelper.AssignSearchAndAddRowProperty(e);
		}
		/// <summary>
		/// An InitNewRow subscriber replaces all the built-in defaulting below. A DateTime default
		/// is applied only when its stored value equals "get_Now", and it writes today's date at
		/// midnight as a short date string. Guid-typed defaults are ignored here.
		/// </summary>
		public void GridView1_InitNewRow(object sender, InitNewRowEventArgs e)
		{
			GridView aSender = (GridView)sender;
			if (InitNewRowEvent == null)
			{
				if (DftlParams.Count > 0)
				{
					foreach (var param in DftlParams)
					{
						switch (param.Type.Name)
						{
							case "Guid":
								break;
							case "DateTime":
								if ((dynamic)param.Value == "get_Now")
									aSender.SetRowCellValue(e.RowHandle, aSender.Columns[param.Name]
									, ((DateTime)typeof(DateTime).GetMethod("get_Now").Invoke(null, null)).Date.ToShortDateString());
								break;
							default:
								break;
						}
					}
				}
				// Writes into the row through GridView1 by handle, whichever view raised the
				// event.
				if (DefaultRowGuid)
				{
					if (DefaultParam.Count > 0)
					{
						foreach (KeyValuePair<Guid, string> pair in DefaultParam)
						{
							DataRow aRow = GridView1.GetDataRow(e.RowHandle);
							aRow[pair.Value] = pair.Key;
						}
					}
				}
			}
			else
				InitNewRowEvent(sender, e);
		}
		/// <summary>
		/// Focusing the new-item row calls AddNewRow straight away, so InitNewRow defaults appear
		/// as soon as the row is entered, before any typing.
		/// </summary>
		private void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			GridView aSender = sender as GridView;
			if (e.FocusedRowHandle == GridControl.NewItemRowHandle)
			{
				aSender.AddNewRow();
			}
		}
		private void GridView1_ShownEditor(object sender, EventArgs e)
		{
			var aSender = (GridView)sender;
			var aDataRow = aSender.GetFocusedDataRow();
			var aView = (ColumnView)sender;
			MetaLOV lov = new MetaLOV();
			if (GridView1.ActiveEditor is GridLookUpEdit && (((RepositoryItem)((GridLookUpEdit)GridView1.ActiveEditor).Tag).Tag is MetaLOV))
			{
				lov = (MetaLOV)((RepositoryItem)((GridLookUpEdit)GridView1.ActiveEditor).Tag).Tag;
				if (ShownLOVEvent != null)
					ShownLOVEvent(sender, new LOVArgs(lov.LOVID, lov.ChangingColumnName, (GridLookUpEdit)GridView1.ActiveEditor, null));
				if (lov.ChainingLOVID != Guid.Empty)
				{
					var aEditValue = "@" + lov.ChangingColumnName;
					string aField = aEditValue.Replace("@", "");
					DataTable aDT = (DataTable)((GridLookUpEdit)GridView1.ActiveEditor).Properties.DataSource;
					var filter = Guid.Empty.ToString();
					if (lov.Is_Chained)
					{
						if (aView.GetDataRow(aView.FocusedRowHandle) != null)
						{
							filter = aView.GetDataRow(aView.FocusedRowHandle)[aEditValue].ToString();
						}
						if (filter != Guid.Empty.ToString())
						{
							if (!string.IsNullOrEmpty(filter))
							{
								((GridLookUpEdit)GridView1.ActiveEditor).Properties.DataSource = FilterDS(lov.LOVMetaQuery, aField, filter);
							}
						}
					}
				}
			}
			
		}
		/// <summary>
		/// Overwrites SQLWhereContext on the LOV's own MetaCommand, so the filter stays in place
		/// for later queries through that command. Single quotes are doubled: O'Brien becomes
		/// 'O''Brien'. The field name is inserted as given.
		/// </summary>
		private DataView FilterDS(MetaCommand dview, string field, string filter)
		{
			dview.SQLWhereContext = field + " = '" + (filter ?? string.Empty).Replace("'", "''") + "'";
			dview.BuildSQLstatement();
			dview.FillResultQuery(CommandBehavior.Default,null);
			return dview.ResultQuery.DefaultView;
		}
		/// <summary>
		/// Matches lookup editors through the repository item stored in the editor control's Tag.
		/// e.Value is recorded on the shared MetaLOV before the value is committed to the row.
		/// </summary>
		private void GridView1_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			var aSender = (GridView)sender;
			var aDataRow = aSender.GetFocusedDataRow();
			MetaLOV lov = new MetaLOV();
				if (((Control)GridView1.ActiveEditor).Tag is RepositoryItemGridLookUpEdit
					&& (((RepositoryItem)((Control)GridView1.ActiveEditor).Tag).Tag is MetaLOV))
				{
					lov = (MetaLOV)((RepositoryItem)((Control)GridView1.ActiveEditor).Tag).Tag;
					lov.EditorValue = e.Value;
					if (OnLOVExit != null)
						OnLOVExit(sender, new LOVArgs(lov.LOVID, lov.ChangingColumnName, (GridLookUpEdit)GridView1.ActiveEditor, null));
				}
		}
		/// <summary>
		/// Virtual hook with an empty body; nothing in this class calls it.
		/// </summary>
		public virtual void addRowParameter()
		{
		}

		private void GridControl1_FocusedViewChanged(object sender, ViewFocusEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup that docks the grid and wires the key, mouse, row-style, new-row, editor,
		/// focus and Load handlers that drive the code above.
		/// </summary>
		private void InitializeComponent()
		{
			this.GridControl1 = new DevExpress.XtraGrid.GridControl();
			this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.GridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// GridControl1
			// 
			this.GridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GridControl1.Location = new System.Drawing.Point(0, 0);
			this.GridControl1.LookAndFeel.SkinName = "Blue";
			this.GridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.GridControl1.MainView = this.GridView1;
			this.GridControl1.Name = "GridControl1";
			this.GridControl1.Size = new System.Drawing.Size(360, 293);
			this.GridControl1.TabIndex = 0;
			this.GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.GridView1});
			this.GridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.GridControl1_ProcessGridKey);
			this.GridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridControl1_MouseClick);
			// 
			// GridView1
			// 
			this.GridView1.GridControl = this.GridControl1;
			this.GridView1.Name = "GridView1";
			this.GridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.GridView1.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.GridView1.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Top;
			this.GridView1.OptionsView.ShowAutoFilterRow = true;
			this.GridView1.OptionsView.ShowGroupPanel = false;
			this.GridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView1_RowStyle);
			this.GridView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridView1_InitNewRow);
			this.GridView1.ShownEditor += new System.EventHandler(this.GridView1_ShownEditor);
			this.GridView1.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.GridView1_ValidatingEditor);
			this.GridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView1_FocusedRowChanged);
			// 
			// GridExtSP
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GridControl1);
			this.Name = "GridExtSP";
			this.Size = new System.Drawing.Size(360, 293);
			this.Load += new System.EventHandler(this.GridExtSP_Load);
			((System.ComponentModel.ISupportInitialize)(this.GridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
