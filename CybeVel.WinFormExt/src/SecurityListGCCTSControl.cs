/*
 * Shows the rows of a named metadata query as a tree and, on a left click in a cell, puts a detail
 * grid for that row into a sibling MDI child form. InitData runs on Load or through ReloadTree. It
 * loads the query named by QueryName, binds its result to TreeList1 using KeyFieldName and
 * ParentFieldName, and rebuilds the columns from the query's column metadata, so those three
 * properties must be set before the control loads. A right click opens a context menu built from
 * DefaultActionOptionList. The detail grid gets export and import menu items through
 * Init_GridActionOptionList.
 */
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Windows.Forms;
using SystemBOXSDK.CS;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.CoreSDK;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.WinFormExt
{
    public class SecurityListGCCTSControl : UserControl
    {
        #region "Option Menu For Gridview" 
        #region "Class Variables"

    
        /// <summary>
        /// Holds the metadata query that InitData loads and replaces on every reload. Its
        /// ResultQuery is the tree's data source, and its MetaColumns rows drive column creation.
        /// </summary>
        private MetaCommand _businessData;
        /// <summary>
        /// Created by PopulateDetailSection, handed to the detail grid, and disposed before the
        /// next one is built. InitNewRow calls its NewRecord.
        /// </summary>
        PLBase pl;
        /// <summary>
        /// The detail grid currently placed in the panel form. It is disposed and replaced on each
        /// cell click.
        /// </summary>
        GridExtPL aGridControl;
        public TreeList TreeList1;
    
        #endregion

        #region "Class Properties"
        /// <summary>
        /// Read by InitData to load the query. It is also the base name of the Excel export file
        /// and the text shown by Ctrl+Alt+Q.
        /// </summary>
        public string QueryName { get; set; }
        /// <summary>
        /// The column whose values identify nodes. PopulateDetailSection casts the clicked node's
        /// value in it to a Guid.
        /// </summary>
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        /// <summary>
        /// Created empty by InitActionOption. DoShowMainViewMenu only checks it for null, and its
        /// items come from DefaultActionOptionList.
        /// </summary>
        public ActionOptionList GridActionOptionList { get; set; }
        public ActionOptionList DefaultActionOptionList { get; set; }
        public TreeListMenu TreeContextMenu { get; set; }
        /// <summary>
        /// Name of the MDI child of ParentForm that receives the detail grid.
        /// </summary>
        public string PanelName { get; set; }
        #endregion

        #region "Context Menu Events"
        private void ContextMenuReload(object sender, EventArgs e)
        {
            ReloadTree();
        }
        /// <summary>
        /// Unbinds the tree first so that InitData rebinds it and rebuilds the columns from a fresh
        /// run of the query. The finally block restores the cursor even if InitData throws.
        /// </summary>
        public void ReloadTree()
        {
            Cursor = Cursors.WaitCursor;
            TreeList1.DataSource = null;
            try
            {
                InitData();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Writes every node to QueryName plus ".xls" in the user's documents folder; for example,
        /// QueryName "Lists" gives Documents\Lists.xls.
        /// </summary>
        private void ContextMenuExportToExcel(object sender, EventArgs e)
        {
            string aFileName = "";
            try
            {
                aFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), QueryName + ".xls");
                TreeList1.OptionsPrint.AutoWidth = false;
                // Exports collapsed nodes as well as expanded ones, not just the visible rows.
                TreeList1.OptionsPrint.PrintAllNodes = true;
                TreeList1.OptionsPrint.PrintFilledTreeIndent = true;

                TreeList1.OptionsPrint.PrintTreeButtons = false;
                TreeList1.ExportToXls(aFileName);
                MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}",
                   Environment.NewLine, aFileName), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            Cursor = Cursors.Default;

        }

        /// <summary>
        /// Both tree menu items share the group "TreeOption", so DoShowMainViewMenu draws no
        /// separator between them.
        /// </summary>
        private void InitActionOption()
        {
            ActionOption aActionOption = null;
            GridActionOptionList = new ActionOptionList();
            DefaultActionOptionList = new ActionOptionList();

            aActionOption = new ActionOption("TreeOption", "ACT_00145", "Reload Data", new EventHandler(ContextMenuReload), true, true);
            DefaultActionOptionList.Add(aActionOption);
            aActionOption = new ActionOption("TreeOption", "ACT_00146", "Export to Excel", new EventHandler(ContextMenuExportToExcel), true, true);
            DefaultActionOptionList.Add(aActionOption);

        }

        #endregion
        #endregion

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates the tree and the menu options; data is loaded later, by the Load handler.
        /// </summary>
        public SecurityListGCCTSControl()
        {
            InitializeComponent();

            TreeList1.ForceInitialize();
            InitActionOption();

        }
        /// <summary>
        /// The chained this() runs first, so the tree and menu options exist before QueryName is
        /// set.
        /// </summary>
        public SecurityListGCCTSControl(string aQueryname) : this()
        {
            QueryName = aQueryname;
        }
        #region "Initialization Grid Control"
        /// <summary>
        /// Runs between BeginUpdate and EndUpdate so the tree redraws once after binding and
        /// rebuilding its columns. EndUpdate sits in finally so a failing query does not leave the
        /// tree locked. Each metadata row supplies ColumnName, pVisible, pOrder, pCaption, pWidth,
        /// pNumberFormat and pNumberFormatID_FK.
        /// </summary>
        public void InitData()
        {
            bool lHide;
            string lColumnName = "";
            TreeList1.BeginUpdate();
            try
            {
            
                _businessData = MetaCommand.GetMetaQueryByName(QueryName);
                _businessData.FillResultQuery(CommandBehavior.Default);


                TreeList1.KeyFieldName = KeyFieldName;
                TreeList1.ParentFieldName = ParentFieldName;
                TreeList1.DataSource = _businessData.ResultQuery;

                TreeList1.OptionsBehavior.EnableFiltering = true;

                TreeList1.Columns.Clear();

                bool columnVisible = false;
                foreach (DataRow vRow in _businessData.MetaColumns.Rows)
                {
                    lColumnName = vRow["ColumnName"].ToString();
                    lHide = false;

                    // Only one column of each _PRM/_ALT pair is added. When the description column
                    // setting is PRM, names ending in "_ALT" are skipped; otherwise names ending
                    // in "_PRM" are skipped. For example, with Value_PRM and Value_ALT under the
                    // PRM setting, only Value_PRM is added.
                    if (AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                    {
                        if (lColumnName.EndsWith("_ALT"))
                        {
                            lHide = true;
                        }
                    }
                    else
                    {
                        if (lColumnName.EndsWith("_PRM"))
                        {
                            lHide = true;
                        }
                    }
                    if (!lHide)
                    {
                        // Any nonzero pVisible makes the column visible. Hidden columns are still
                        // added, and because ShowInCustomizationForm is set they can be turned on
                        // by the user.
                        columnVisible = (Convert.ToInt32(vRow["pVisible"]) == 0) ? false : true;
                        DevExpress.XtraTreeList.Columns.TreeListColumn vColumn = TreeList1.Columns.AddField(lColumnName);

                        vColumn.VisibleIndex = Convert.ToInt32(vRow["pOrder"]);
                        vColumn.Caption = vRow["pCaption"].ToString();
                        vColumn.Visible = columnVisible;
                        vColumn.Width = Convert.ToInt32(vRow["pWidth"]);

                        vColumn.AllowIncrementalSearch = true;
                        vColumn.OptionsColumn.AllowEdit = false;
                        vColumn.OptionsColumn.ShowInCustomizationForm = true;
                        // The format type comes from the format ID, while the format string is
                        // copied from pNumberFormat in every case.
                        vColumn.Format.FormatType = GetFormatType(vRow);
                        vColumn.Format.FormatString = vRow["pNumberFormat"].ToString();

                    
                    }
                }
            }
            finally
            {
                TreeList1.EndUpdate();
            }

        }
        /// <summary>
        /// Builds a new menu on each right click. Items are added only when the focused node is at
        /// root level (Level 0); for deeper nodes the menu is shown with no items.
        /// </summary>
        private void DoShowMainViewMenu(TreeListHitInfo hi)
        {
            DXMenuItem menuItem = null;
            string prevOptionGroup = string.Empty;

            TreeContextMenu = new DevExpress.XtraTreeList.Menu.TreeListMenu(TreeList1);

            if (GridActionOptionList != null)
            {
                int lNestedLevel = TreeList1.FocusedNode.Level;
                if (lNestedLevel == 0)
                {
                    foreach (ActionOption aActionOption in DefaultActionOptionList)
                    {
                        menuItem = new DXMenuItem(Convert.ToString(aActionOption.OptionTitle), aActionOption.EventHandler) { Enabled = aActionOption.Enabled };
                        // A separator goes before an item whose group differs from the previous
                        // item's group. For groups A, A, B, only the third item begins a group.
                        if (prevOptionGroup != aActionOption.OptionGroup && prevOptionGroup != string.Empty)
                        {
                            menuItem.BeginGroup = true;
                        }
                        prevOptionGroup = Convert.ToString(aActionOption.OptionGroup);
                        TreeContextMenu.Items.Add(menuItem);
                    }
                }

                TreeContextMenu.Show(hi.MousePoint);
            }


        }
        /// <summary>
        /// Maps the column's number format ID to a display type. Currency, general number, percent,
        /// standard and scientific give Numeric. The seven date and time IDs give DateTime, and the
        /// format expression ID gives Custom. Any other ID gives None. An empty or DBNull value
        /// also gives None, because DBNull's ToString is empty, so the Guid cast is never reached.
        /// </summary>
        private FormatType GetFormatType(DataRow arow)
        {
            if (!string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()))
            {
                if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY ||
                       (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER ||
                       (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT ||
                       (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD ||
                       (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC)
                {
                    return FormatType.Numeric;
                }
                else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE ||
                    (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME)
                {
                    return FormatType.DateTime;
                }
                else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR)
                {
                    return FormatType.Custom;
                }
                else
                {
                    return FormatType.None;
                }

            }
            else
            {
                return FormatType.None;
            }

        }

        #endregion

        #region "Events"

        public void TreeListExt_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Disposes the previous PL and grid first, so only one detail exists at a time. For a root
        /// node it filters list values by ListID_FK equal to the node's key. The new grid replaces
        /// all controls of each MDI child named PanelName, and every MDI child is refreshed.
        /// </summary>
        private void PopulateDetailSection(TreeListNode node)
        {
            Guid aValue = (Guid)node.GetValue(KeyFieldName);
            if (pl != null)
            {
                pl.Dispose();
                pl = null;
            }
            if (aGridControl != null)
            {
                aGridControl.Dispose();
                aGridControl = null;

            }

            if (node.Level == 0)
            {
                pl = new ListValues_PL("SecurityGCCTSListValues")
                { 
                    ListID_FK = aValue,
                    SQLWhere = string.Format("ListID_FK = '{0}'", aValue)
                };
            }
            aGridControl = new GridExtPL()
            {
                Dock = DockStyle.Fill,
                PL = pl,
                Name = "SecurityGCCTSListValues",
                FormCtrlCD= "FRM_00067"
            };
            aGridControl.SecureGrid = true;
            aGridControl.InitGridActionOptionList += new GridExtPL.InitGridActionOptionListEventHandler(this.Init_GridActionOptionList);
            aGridControl.DetailCellValueChanged += DetailCellValueChanged;
            // New master rows and new detail rows are both initialised through InitNewRow.
            aGridControl.InitNewMasterRow += InitNewRow;
            aGridControl.InitNewDetailRow += InitNewRow;

            foreach (XtraForm item in ParentForm.MdiChildren)
            {
                if (item.Name == PanelName)
                {
                    item.Controls.Clear();
                    item.Controls.Add(aGridControl);
                    item.Show();
                    item.Focus();

                }
                item.Refresh();
            }
        }

        /// <summary>
        /// Raised by the detail grid so this control can add its items. The export-to-master item
        /// has its own group, "GCCTSToMaster", while export to file and import share "GCCTS", so
        /// the grid's menu can separate them. The master item's title includes
        /// AppManager.ExportToMasterDB.
        /// </summary>
        public void Init_GridActionOptionList(object sender, EventArgs e)
        {
            GridExtPL agrid = sender as GridExtPL;


            ActionOption a = new ActionOption("GCCTSToMaster", "ACT_00063", "Export GCCTS Security to " + AppManager.ExportToMasterDB, new EventHandler(MenuExportExportListValuesGCCTSToMaster), true, true);
            agrid.GridActionOptionList.Add(a);
            a = new ActionOption("GCCTS", "ACT_00064", "Export GCCTS Security", new EventHandler(MenuExportListValuesGCCTS), true, true);
            agrid.GridActionOptionList.Add(a);
            a = new ActionOption("GCCTS", "ACT_00065", "Import GCCTS Security", new EventHandler(MenuImportListValuesGCCTS), true, true);
            agrid.GridActionOptionList.Add(a);

        }
        /// <summary>
        /// Ctrl+Alt+Q shows the name of the query behind the tree.
        /// </summary>
        public void TreeList1_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.Alt) & e.KeyCode == Keys.Q)
            {
                string aTitle = "";
                aTitle = "MetaCommand: " + QueryName + "\r\n";
    
                MessageWindow.ShowMessage(aTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// A right click opens the context menu at the pointer. A left click loads the focused
        /// node's detail only when it lands on a cell, not on a header, indent or expand button.
        /// </summary>
        public void TreeList1_MouseClick(object sender, MouseEventArgs e)
        {
             TreeListHitInfo hi =  TreeList1.CalcHitInfo(e.Location);
            TreeListNode lselectedNode = this.TreeList1.FocusedNode;
            if (e.Button == MouseButtons.Right)
            {
                DoShowMainViewMenu(hi);
            }
            if (e.Button == MouseButtons.Left)
            {
                
                if (hi.HitInfoType == HitInfoType.Cell)
                {
                    Cursor = Cursors.WaitCursor;
                    PopulateDetailSection(lselectedNode);
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Acts only on rows of table "MetaUserListValues" and on columns whose name contains
        /// "Allow". Setting AllowAll sets AllowCreate, AllowRead, AllowUpdate and AllowDelete to
        /// the same value. Clearing any single right clears AllowAll, but setting all four single
        /// rights to true does not set AllowAll. For example, if AllowAll is true and AllowDelete
        /// is unchecked, AllowAll becomes false and the other three stay true.
        /// </summary>
        private void DetailCellValueChanged(object sender, CellValueChangedEventArgs e)
        {

            GridView View = (GridView)sender;
            DataRow dr = View.GetDataRow(e.RowHandle);
            if (dr != null && dr.Table.TableName == "MetaUserListValues")
            {
                if (dr != null && e.Column.FieldName.Contains("Allow"))
                {
                    if (e.Column.FieldName == "AllowAll")
                    {
                        if (Convert.ToBoolean(e.Value))
                        {
                            dr["AllowCreate"] = true;
                            dr["AllowRead"] = true;
                            dr["AllowUpdate"] = true;
                            dr["AllowDelete"] = true;
                        }
                        else
                        {
                            dr["AllowCreate"] = false;
                            dr["AllowRead"] = false;
                            dr["AllowUpdate"] = false;
                            dr["AllowDelete"] = false;
                        }
                    }
                    else
                    {
                        if (!Convert.ToBoolean(e.Value))
                        {
                            dr["AllowAll"] = false;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// A new list value (master) or user right (detail): the focused row is the row just added,
        /// which the PL fills with its defaults.
        /// </summary>
        private void InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView View = (GridView)sender;
            pl.NewRecord(View.GetFocusedDataRow());
        }

        private void MenuExportExportListValuesGCCTSToMaster(object sender, EventArgs e)
        {
            // The menu item's Tag holds the grid's current DataRow, or, on the rights (detail) view,
            // a GridSelectedRows whose parent row is the list value.
            DataRow dr = ((DXMenuItem)sender).Tag as DataRow ?? ((GridSelectedRows)((DXMenuItem)sender).Tag).ParentSelectedDataRow;

            // ListValueID is parsed from its text form into a Guid; the success message appears
            // only when the export returns true.
            Guid aListValueID = new Guid(dr["ListValueID"].ToString());
            if (ListValues_PL.ExportListValuesGCCTSToMaster(aListValueID))
            {
                MessageWindow.ShowMessage("Export GCCTS Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Suggests the file name "GCCTS_" + ValueCd + "_" + Value_PRM with extension xml; for
        /// example, ValueCd "A1" and Value_PRM "Admin" give GCCTS_A1_Admin.xml. The ID is read only
        /// after the user confirms the dialog.
        /// </summary>
        private void MenuExportListValuesGCCTS(object sender, EventArgs e)
        {
            DataRow dr = ((DXMenuItem)sender).Tag as DataRow ?? ((GridSelectedRows)((DXMenuItem)sender).Tag).ParentSelectedDataRow;

            Guid aValueID;
            aValueID = default(Guid);
            string valueCD = dr["ValueCd"].ToString();
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "xml";
                saveFileDialog.FileName = "GCCTS_" + valueCD + "_" + dr["Value_PRM"].ToString();
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    aValueID = new Guid(dr["ListValueID"].ToString());

                    if (ListValues_PL.ExportListValuesGCCTS(saveFileDialog.FileName, aValueID))
                    {
                        MessageWindow.ShowMessage("Export GCCTS successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

        }

        /// <summary>
        /// Imports the selected files one by one in the dialog's order. bResult is overwritten on
        /// each pass, so the message depends on the result for the last file.
        /// </summary>
        private void MenuImportListValuesGCCTS(object sender, EventArgs e)
        {
            bool bResult = false;
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.FileName = "*.xml";
                openFileDialog.DefaultExt = "xml";
                openFileDialog.Multiselect = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    foreach (string aFileName in openFileDialog.FileNames)
                    {
                        bResult = ListValues_PL.ImportListValuesGCCTS(aFileName);
                    }
                    Cursor = Cursors.Default;

                    if (bResult)
                    {
                        MessageWindow.ShowMessage("Import GCCTS successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        #endregion

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so it still runs if disposing the components throws.
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Besides appearance, this wires Load, KeyUp and MouseClick. It leaves KeyFieldName and
        /// ParentFieldName empty until InitData sets them.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            TreeList1 = new TreeList();
            Load += new EventHandler(TreeListExt_Load);
            TreeList1.KeyUp += new KeyEventHandler(TreeList1_KeyUp);
            TreeList1.MouseClick += new MouseEventHandler(TreeList1_MouseClick);
            ((System.ComponentModel.ISupportInitialize)TreeList1).BeginInit();
            SuspendLayout();
            // 
            // TreeList1
            // 
            TreeList1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            TreeList1.Appearance.EvenRow.BackColor2 = System.Drawing.Color.GhostWhite;
            TreeList1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            TreeList1.Appearance.EvenRow.Options.UseBackColor = true;
            TreeList1.Appearance.EvenRow.Options.UseForeColor = true;
            TreeList1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            TreeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            TreeList1.Appearance.FocusedCell.Options.UseForeColor = true;
            TreeList1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Navy;
            TreeList1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(50, 50, 178);
            TreeList1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            TreeList1.Appearance.FocusedRow.Options.UseBackColor = true;
            TreeList1.Appearance.FocusedRow.Options.UseForeColor = true;
            TreeList1.Appearance.FooterPanel.BackColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.FooterPanel.Options.UseBackColor = true;
            TreeList1.Appearance.FooterPanel.Options.UseBorderColor = true;
            TreeList1.Appearance.FooterPanel.Options.UseForeColor = true;
            TreeList1.Appearance.GroupButton.BackColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.GroupButton.BorderColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.GroupButton.Options.UseBackColor = true;
            TreeList1.Appearance.GroupButton.Options.UseBorderColor = true;
            TreeList1.Appearance.GroupButton.Options.UseForeColor = true;
            TreeList1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(202, 202, 202);
            TreeList1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(202, 202, 202);
            TreeList1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.GroupFooter.Options.UseBackColor = true;
            TreeList1.Appearance.GroupFooter.Options.UseBorderColor = true;
            TreeList1.Appearance.GroupFooter.Options.UseForeColor = true;
            TreeList1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            TreeList1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            TreeList1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            TreeList1.Appearance.HeaderPanel.Options.UseFont = true;
            TreeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            TreeList1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            TreeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
            TreeList1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            TreeList1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            TreeList1.Appearance.HorzLine.BackColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.HorzLine.Options.UseBackColor = true;
            TreeList1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            TreeList1.Appearance.OddRow.BackColor2 = System.Drawing.Color.White;
            TreeList1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.OddRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            TreeList1.Appearance.OddRow.Options.UseBackColor = true;
            TreeList1.Appearance.OddRow.Options.UseForeColor = true;
            TreeList1.Appearance.Preview.BackColor = System.Drawing.Color.White;
            TreeList1.Appearance.Preview.ForeColor = System.Drawing.Color.Navy;
            TreeList1.Appearance.Preview.Options.UseBackColor = true;
            TreeList1.Appearance.Preview.Options.UseForeColor = true;
            TreeList1.Appearance.Row.BackColor = System.Drawing.Color.White;
            TreeList1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            TreeList1.Appearance.Row.Options.UseBackColor = true;
            TreeList1.Appearance.Row.Options.UseForeColor = true;
            TreeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(10, 10, 138);
            TreeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            TreeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            TreeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            TreeList1.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
            TreeList1.Appearance.TreeLine.Options.UseBackColor = true;
            TreeList1.Appearance.VertLine.BackColor = System.Drawing.Color.Silver;
            TreeList1.Appearance.VertLine.Options.UseBackColor = true;
            TreeList1.Dock = DockStyle.Fill;
            TreeList1.KeyFieldName = "";
            TreeList1.Location = new System.Drawing.Point(0, 0);
            TreeList1.LookAndFeel.SkinName = "Blue";
            TreeList1.LookAndFeel.UseDefaultLookAndFeel = false;
            TreeList1.Name = "TreeList1";
            TreeList1.OptionsBehavior.AllowIncrementalSearch = true;
            TreeList1.OptionsBehavior.EnableFiltering = true;
            TreeList1.OptionsView.AutoCalcPreviewLineCount = true;
            TreeList1.OptionsView.EnableAppearanceEvenRow = true;
            TreeList1.OptionsView.EnableAppearanceOddRow = true;
            TreeList1.OptionsView.ShowIndicator = false;
            TreeList1.ParentFieldName = "";
            TreeList1.Size = new System.Drawing.Size(637, 505);
            TreeList1.TabIndex = 1;
            // 
            // SecurityListGCCTSControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(TreeList1);
            Name = "SecurityListGCCTSControl";
            Size = new System.Drawing.Size(637, 505);
            ((System.ComponentModel.ISupportInitialize)TreeList1).EndInit();
            ResumeLayout(false);
        }
    }
}
