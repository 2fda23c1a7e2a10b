/*
 * A WinForms user control that loads a named meta query and binds its result to a DevExpress tree,
 * building one column per row of the query's column metadata. Right-clicking the tree shows a menu
 * to reload, export to Excel, collapse or expand. Left-clicking a cell builds a grid of control
 * properties for the focused node and places it in the MDI child form whose Name equals PanelName.
 * That grid's menu exports, exports to master, or imports those properties. QueryName,
 * KeyFieldName and ParentFieldName must be set before the Load event, because InitData reads them
 * then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Views.Grid;

using CybeVel.CommonExt;
using CybeVel.CommonExt.Utils;
using CybeVel.CommonExt.Base;
using SystemBOXSDK.PL.MetaSDK;
using System.Data;
using CybeVel.WinFormExt.Forms;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Summary description for SecurityMenuControl.
    /// </summary>
    public class SecurityMenuControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Meta query loaded by the last InitData call; its ResultQuery is the tree's data source
        /// and its MetaColumns rows define the tree's columns.
        /// </summary>
        MetaCommand _businessData;
        /// <summary>
        /// Detail grid created by the last cell click; each click disposes it and builds a new one.
        /// </summary>
        GridExtPL aGridControl;

        #region " VAR | PROP "
        public DevExpress.XtraTreeList.TreeList TreeList1;

        /// <summary>
        /// Passed to MetaCommand.GetMetaQueryByName and copied into TreeList1.Tag, where the Excel
        /// export reads it as the default file name.
        /// </summary>
        public string QueryName { get; set; }
        /// <summary>
        /// Bound to the tree to build the hierarchy, and read back from nodes in
        /// PopulateDetailSection, where the value is cast to Guid.
        /// </summary>
        public string KeyFieldName { get; set; } 
        /// <summary>
        /// Bound to the tree alongside KeyFieldName; a row links to the row whose key equals this
        /// field's value.
        /// </summary>
        public string ParentFieldName { get; set; }

        /// <summary>
        /// Set to an empty list in the constructor; DoShowMainViewMenu returns without showing any
        /// menu if this is null.
        /// </summary>
        public ActionOptionList GridActionOptionList { get; set; }

        /// <summary>
        /// Tree context menu entries, added only when no node is focused or the focused node is at
        /// level 0.
        /// </summary>
        public ActionOptionList DefaultActionOptionList { get; set; }

        public TreeListMenu TreeContextMenu { get; set; }

        public string PanelName { get; set; }

        /// <summary>
        /// One properties object shared by every detail grid; each cell click overwrites its
        /// SQLWhere and ControlID_FK, and NewMasterRow adds new records through it.
        /// </summary>
        SystemBOXSDK.PL.MetaSDK.MetaControlProps_PL pl = new SystemBOXSDK.PL.MetaSDK.MetaControlProps_PL("SecurityControlProps");

        private System.ComponentModel.Container components = null;
        #endregion
        #region " Context Menu "
        private void ContextMenuCollapseAll(object sender, System.EventArgs e)
        {
            TreeList1.CollapseAll();
        }

        private void ContextMenuExpandAll(object sender, System.EventArgs e)
        {
            TreeList1.ExpandAll();
        }

        private void ContextMenuReload(object sender, System.EventArgs e)
        {
            ReloadTree();
        }

        /// <summary>
        /// Clears the data source before InitData rebinds, so the tree does not show stale rows
        /// during the load; the finally block restores the cursor even if loading throws.
        /// </summary>
        public void ReloadTree()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            TreeList1.DataSource = null;
            try
            {
                InitData();
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// The default file name is the Personal folder combined with the tree's Tag (the query
        /// name), so query "Menus" suggests "&lt;Documents&gt;\Menus", with "xls" as the default
        /// extension.
        /// </summary>
        private void ContextMenuExportToExcel(object sender, System.EventArgs e)
        {
            string sFileName = "";
            try
            {
                sFileName = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), TreeList1.Tag.ToString());
                using (SaveFileDialog aSFD = new SaveFileDialog())
                {
                    aSFD.DefaultExt = "xls";
                    aSFD.FileName = sFileName;
                    aSFD.AutoUpgradeEnabled = true;
                    if (aSFD.ShowDialog() == DialogResult.OK)
                    {
                        // Print options are set before ExportToXls because the export uses them:
                        // all nodes are written with filled indentation, without expand buttons
                        // and without auto-fitting widths.
                        TreeList1.OptionsPrint.AutoWidth = false;
                        TreeList1.OptionsPrint.PrintAllNodes = true;
                        TreeList1.OptionsPrint.PrintFilledTreeIndent = true;
                        TreeList1.OptionsPrint.PrintTreeButtons = false;
                        TreeList1.ExportToXls(aSFD.FileName);
                        MessageWindow.ShowMessage("Export To Excel Succesfull." + "\r\n" + "\r\n" + "Your Filename is: " + aSFD.FileName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        #endregion
        #region " OPTIONS "
        /// <summary>
        /// Both lists are rebuilt from scratch. The menu places a separator where the group
        /// changes, so "TreeOption" (Reload, Export) is followed by a separator and then
        /// "TreeOption2" (Collapse, Expand).
        /// </summary>
        private void InitActionOption()
        {
            ActionOption aActionOption = null;

            GridActionOptionList = new ActionOptionList();
            DefaultActionOptionList = new ActionOptionList();

            //--DefaultActionOption----
            aActionOption = new ActionOption("TreeOption", "ACT_00149", "Reload Data", new System.EventHandler(this.ContextMenuReload), true, true, null);
            DefaultActionOptionList.Add(aActionOption);

            aActionOption = new ActionOption("TreeOption", "ACT_00150", "Export to Excel", new System.EventHandler(this.ContextMenuExportToExcel), true, true, null);
            DefaultActionOptionList.Add(aActionOption);

            aActionOption = new ActionOption("TreeOption2", "ACT_00151", "Collaps All", new System.EventHandler(this.ContextMenuCollapseAll), true, true, null);
            DefaultActionOptionList.Add(aActionOption);

            aActionOption = new ActionOption("TreeOption2", "ACT_00152", "Expand All", new System.EventHandler(this.ContextMenuExpandAll), true, true, null);
            DefaultActionOptionList.Add(aActionOption);
        }
        #endregion

        #region " Base Method "

        public SecurityMenuControl()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Completes the tree's initialization in the constructor, before any data is bound in
            // InitData.
            TreeList1.ForceInitialize();

            // Must run in the constructor so that both option lists exist before the first
            // right-click.
            InitActionOption();
        }

        /// <summary>
        /// Sets only QueryName after the default constructor runs; KeyFieldName and ParentFieldName
        /// still have to be set by the caller.
        /// </summary>
        public SecurityMenuControl(string aQueryname)
            : this()
        {
            this.QueryName = aQueryname;
        }

        /// <summary>
        /// The order matters: metadata is loaded, then the data is filled, then the key and parent
        /// field names are set before DataSource, so the hierarchy is built when the data binds.
        /// BeginUpdate and EndUpdate in finally keep the tree from redrawing midway, even on
        /// failure.
        /// </summary>
        public void InitData()
        {
            string aFieldname = "";
            bool bVisible = false;
            DevExpress.XtraTreeList.Columns.TreeListColumn cCol;

            TreeList1.BeginUpdate();
            try
            {
                TreeList1.Tag = QueryName;

                //--load column info
                _businessData = MetaCommand.GetMetaQueryByName(QueryName, null);
                //--load data
                _businessData.FillResultQuery(CommandBehavior.Default, null);

                TreeList1.KeyFieldName = KeyFieldName;
                TreeList1.ParentFieldName = ParentFieldName;
                TreeList1.DataSource = _businessData.ResultQuery;
                TreeList1.ExpandAll();

                // add incremental search on all fields
                TreeList1.OptionsBehavior.EnableFiltering = true;
                // Columns are cleared after binding, so any existing columns are replaced by
                // exactly one column per metadata row.
                TreeList1.Columns.Clear();
                foreach (DataRow aRow in _businessData.MetaColumns.Rows)
                {
                    aFieldname = aRow["ColumnName"].ToString();

                    // A pVisible value of 0 hides the column; any other number shows it.
                    bVisible = (System.Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true);
                    cCol = TreeList1.Columns.AddField(aFieldname);
                    // pOrder, pCaption and pWidth are converted as-is; the column is read-only but
                    // can still be chosen in the customization form.
                    cCol.VisibleIndex = System.Convert.ToInt32(aRow["pOrder"]);
                    cCol.Caption = aRow["pCaption"].ToString();
                    cCol.Visible = bVisible;
                    cCol.Width = System.Convert.ToInt32(aRow["pWidth"]);
                    cCol.AllowIncrementalSearch = true;
                    cCol.OptionsColumn.AllowEdit = false; //--Read Only
                    cCol.OptionsColumn.ShowInCustomizationForm = true;
                    // GetFormatType picks the kind of format from the format ID, and pNumberFormat
                    // supplies the pattern applied with it.
                    cCol.Format.FormatType = GetFormatType(aRow);
                    cCol.Format.FormatString = aRow["pNumberFormat"].ToString();
                }
            }
            finally
            {
                TreeList1.EndUpdate();
            }
        }
        #endregion

        #region Main
        /// <summary>
        /// A new menu is built on every right-click and shown at the click point. When the focused
        /// node is below level 0, the menu is shown with no items.
        /// </summary>
        private void DoShowMainViewMenu(TreeListHitInfo hi)
        {
            DXMenuItem aTreeListMenu_Item = null;
            string sPreviousGroup = string.Empty;

            this.TreeContextMenu = new TreeListMenu(this.TreeList1);

            //--Add Option
            if (GridActionOptionList == null) return;

            //--Add Default Option--
            DevExpress.XtraTreeList.Nodes.TreeListNode aFocusedNode = TreeList1.FocusedNode;
            // No focused node counts as level 0, so the default entries still appear on an empty
            // tree.
            int iLevel = aFocusedNode == null ? 0 : aFocusedNode.Level;
            if (iLevel == 0)
            {
                foreach (ActionOption aActionOption in DefaultActionOptionList)
                {
                    aTreeListMenu_Item = new DXMenuItem(Convert.ToString(aActionOption.OptionTitle), aActionOption.EventHandler);
                    aTreeListMenu_Item.Enabled = aActionOption.Enabled;

                    //--add group bar
					if (sPreviousGroup != aActionOption.OptionGroup && sPreviousGroup != string.Empty)
                    {
                        aTreeListMenu_Item.BeginGroup = true;
                    }
					sPreviousGroup = Convert.ToString(aActionOption.OptionGroup);
                    TreeContextMenu.Items.Add(aTreeListMenu_Item);
                }
            }
            TreeContextMenu.Show(hi.MousePoint);
            return;
        }
        #endregion

        #region " Private or Protected Method "

        /// <summary>
        /// Maps a column's number-format ID to a display format type: the number IDs give Numeric,
        /// the date and time IDs give DateTime, the format-expression ID gives Custom, and anything
        /// else gives None.
        /// </summary>
        private FormatType GetFormatType(DataRow arow)
        {
            FormatType aFormatType;
            // A DBNull format ID gives an empty string from ToString, so columns with no format
            // get None before any Guid cast is attempted.
            if (!string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()))
            {
                if (((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD) ||
                    ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC)) { aFormatType = FormatType.Numeric; }
                else if (((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE) ||
                ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME)) { aFormatType = FormatType.DateTime; }
                else if (((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR)) { aFormatType = FormatType.Custom; }
                else { aFormatType = FormatType.None; }
            }
            else { aFormatType = FormatType.None; }
            return aFormatType;
        }

        #endregion

        #region " Events Handler"

        /// <summary>
        /// Wired to the tree's KeyUp event; Ctrl+Alt+Q shows the name of the query behind the tree.
        /// </summary>
        public void SecurityMenuControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.Alt && e.KeyCode == System.Windows.Forms.Keys.Q)
            {
                string S = "";
                S = "MetaCommand: " + this.QueryName + "\r\n";
                MessageWindow.ShowMessage(S, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// Wired to the control's Load event, so the tree is loaded once when the control is first
        /// shown.
        /// </summary>
        public void TreeListExt_Load(object sender, EventArgs e)
        {
            InitData();
        }


        //--Context menu TreeList--
        public void TreeList1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Hit info comes from the click location. A right-click shows the menu wherever it
            // lands; a left-click populates the detail section only when it hits a cell, and it
            // uses the node focused by that click.
            TreeListHitInfo hi = this.TreeList1.CalcHitInfo(e.Location);
            DevExpress.XtraTreeList.Nodes.TreeListNode aFocusedNode = TreeList1.FocusedNode;

            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                DoShowMainViewMenu(hi);
            }

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (hi.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    PopulateDetailSection(aFocusedNode);
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// The node's key value is cast to Guid and used as the control ID that filters the
        /// property grid. A new grid is built, given three menu actions, and placed into the target
        /// MDI child form.
        /// </summary>
        private void PopulateDetailSection(TreeListNode node)
        {
            Guid? parentID = new Guid();

            Guid? controlID = (Guid)node.GetValue(KeyFieldName);
            if (node.Level > 0)
            {
                parentID = (Guid)node.GetValue(ParentFieldName);
            }

            // The filter text embeds the Guid in its default string form, e.g. ControlID_FK =
            // '1b4e28ba-2fa1-11d2-883f-0016d3cca427'.
            pl.SQLWhere = string.Format("ControlID_FK = '{0}'", controlID);
            pl.ControlID_FK = controlID;

            // The previous grid is disposed before the replacement is created, so one detail grid
            // exists at a time.
            if (aGridControl != null)
            {
                aGridControl.Dispose();
                aGridControl = null;
            }

            aGridControl = new GridExtPL();
            aGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            aGridControl.PL = pl;
            aGridControl.Name = "SecurityMenuForm";
            aGridControl.FormCtrlCD = "";

            ActionOption aGridActionOption = null;

            // Each grid menu handler below reads its data from the DXMenuItem's Tag: the grid's
            // focused DataRow.
            aGridActionOption = new ActionOption("SubjectMenu0", "ACT_00187", "Export Subject Security to " + AppManager.ExportToMasterDB, new System.EventHandler(this.ExportToMaster), true, true, null);
            aGridControl.GridActionOptionList.Add(aGridActionOption);

            aGridActionOption = new ActionOption("SubjectMenu", "ACT_00153", "Export Subject Security", new System.EventHandler(this.Export), true, true, null);
            aGridControl.GridActionOptionList.Add(aGridActionOption);

            aGridActionOption = new ActionOption("SubjectMenu", "ACT_00154", "Import Subject Security", new System.EventHandler(this.Import), true, true, null);
            aGridControl.GridActionOptionList.Add(aGridActionOption);

            // New master rows in the grid are passed to pl.NewRecord through NewMasterRow.
            aGridControl.InitNewMasterRow += new CybeVel.WinFormExt.GridExtPL.InitNewMasterRowEventHandler(NewMasterRow);
            aGridControl.SecureGrid = true;

            // Every MDI child of the parent form is cast to XtraForm. Each form whose Name matches
            // PanelName has its controls replaced by the new grid and takes the node's ControlName
            // as its caption; every child is refreshed.
            foreach (DevExpress.XtraEditors.XtraForm aForm in this.ParentForm.MdiChildren)
            {
                if (aForm.Name == PanelName)
                {
                    aForm.Controls.Clear();
                    aForm.Controls.Add(aGridControl);
                    aForm.Text = node["ControlName"].ToString();
                    aForm.Show();
                    aForm.Focus();
                }
                aForm.Refresh();
            }
        }

        /// <summary>
        /// The sender is the grid view raising InitNewMasterRow; its focused data row is the row
        /// being initialized.
        /// </summary>
        private void NewMasterRow(object sender, InitNewRowEventArgs e)
        {
            GridView aGridView = (GridView)sender;
            DataRow aFocusedRow = aGridView.GetFocusedDataRow();

            pl.NewRecord(aFocusedRow);
        }

        /// <summary>
        /// The focused grid row arrives through the menu item's Tag. The suggested file name is
        /// "MetaControlProps_" followed by the row's ControlPropID, with an xml extension.
        /// </summary>
        private void Export(object sender, System.EventArgs e)
        {
            DataRow aFocusedRow = (DataRow)((DXMenuItem)sender).Tag;
            Guid iControlPropID = new Guid();

            using (SaveFileDialog aSFD = new SaveFileDialog())
            {
                aSFD.DefaultExt = "xml";
                aSFD.FileName = "MetaControlProps_" + aFocusedRow["ControlPropID"].ToString();
                if (aSFD.ShowDialog() == DialogResult.OK)
                {
                    // ControlPropID is parsed from its string form into a Guid before the export
                    // call.
                    iControlPropID = new Guid(aFocusedRow["ControlPropID"].ToString());
                    if (MetaControlProps_PL.ExportMetaControlProps(aSFD.FileName, iControlPropID))
                    {
                        // The success message appears only when ExportMetaControlProps returns
                        // true; a false result shows nothing.
                        MessageWindow.ShowMessage("Export Subject Security successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                }
            }
        }

        /// <summary>
        /// The list holds exactly the one row taken from the menu item's Tag. The result of the
        /// export call for that row decides whether the success message appears.
        /// </summary>
        private void ExportToMaster(object sender, System.EventArgs e)
        {
            bool aResult = false;
            List<DataRow> aListRows = new List<DataRow> { (DataRow)((DXMenuItem)sender).Tag };
            foreach (DataRow row in aListRows)
            {
                Guid iControlPropID = new Guid(row["ControlPropID"].ToString());
                try
                {
                    aResult = MetaControlProps_PL.ExportMetaControlPropsToMaster(iControlPropID);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            if (aResult)
            {
                MessageWindow.ShowMessage("Export Subject Security successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// Several files can be chosen. aResult is overwritten for each file, so the message
        /// depends only on the last one: if A fails and then B succeeds, the success message is
        /// still shown.
        /// </summary>
        private void Import(object sender, System.EventArgs e)
        {
            bool aResult = false;
            using (OpenFileDialog aSFD = new OpenFileDialog())
            {
                // Pre-fills the file name box with the "*.xml" pattern.
                aSFD.FileName = "*.xml";
                aSFD.DefaultExt = "xml";
                aSFD.Multiselect = true;
                if (aSFD.ShowDialog() == DialogResult.OK)
                {
                    foreach (string fileName in aSFD.FileNames)
                    {
                        aResult = MetaControlProps_PL.ImportMetaControlProps(fileName);
                    }
                    if (aResult)
                    {
                        MessageWindow.ShowMessage("Import Subject Security successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                }
            }
        }

        #endregion

        #region " Dispose "
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the control itself is disposed even if disposing
            // the components throws.
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.TreeList1 = new DevExpress.XtraTreeList.TreeList();
            this.TreeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SecurityMenuControl_KeyUp);
            this.Load += new System.EventHandler(this.TreeListExt_Load);
            this.TreeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeList1_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // TreeList1
            // 
            this.TreeList1.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(243)))));
            this.TreeList1.Appearance.Empty.Options.UseBackColor = true;
            this.TreeList1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223)))));
            this.TreeList1.Appearance.EvenRow.BackColor2 = System.Drawing.Color.GhostWhite;
            this.TreeList1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.TreeList1.Appearance.EvenRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.EvenRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(225)))));
            this.TreeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.TreeList1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.TreeList1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Navy;
            this.TreeList1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(178)))));
            this.TreeList1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.FooterPanel.BackColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.FooterPanel.Options.UseBackColor = true;
            this.TreeList1.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.TreeList1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.TreeList1.Appearance.GroupButton.BackColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.GroupButton.BorderColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.GroupButton.Options.UseBackColor = true;
            this.TreeList1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.TreeList1.Appearance.GroupButton.Options.UseForeColor = true;
            this.TreeList1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.TreeList1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.TreeList1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.GroupFooter.Options.UseBackColor = true;
            this.TreeList1.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.TreeList1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.TreeList1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.TreeList1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.TreeList1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.TreeList1.Appearance.HeaderPanel.Options.UseFont = true;
            this.TreeList1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.TreeList1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.Gray;
            this.TreeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.TreeList1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.HorzLine.BackColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.HorzLine.Options.UseBackColor = true;
            this.TreeList1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.OddRow.BackColor2 = System.Drawing.Color.White;
            this.TreeList1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.OddRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
            this.TreeList1.Appearance.OddRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.OddRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.Preview.BackColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.Preview.ForeColor = System.Drawing.Color.Navy;
            this.TreeList1.Appearance.Preview.Options.UseBackColor = true;
            this.TreeList1.Appearance.Preview.Options.UseForeColor = true;
            this.TreeList1.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.Row.Options.UseBackColor = true;
            this.TreeList1.Appearance.Row.Options.UseForeColor = true;
            this.TreeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(138)))));
            this.TreeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.TreeList1.Appearance.TreeLine.Options.UseBackColor = true;
            this.TreeList1.Appearance.VertLine.BackColor = System.Drawing.Color.Silver;
            this.TreeList1.Appearance.VertLine.Options.UseBackColor = true;
            this.TreeList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeList1.KeyFieldName = "";
            this.TreeList1.Location = new System.Drawing.Point(0, 0);
            this.TreeList1.LookAndFeel.SkinName = "Blue";
            this.TreeList1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.TreeList1.Name = "TreeList1";
            this.TreeList1.OptionsBehavior.AllowIncrementalSearch = true;
            this.TreeList1.OptionsBehavior.EnableFiltering = true;
            this.TreeList1.OptionsView.AutoCalcPreviewLineCount = true;
            this.TreeList1.OptionsView.EnableAppearanceEvenRow = true;
            this.TreeList1.OptionsView.EnableAppearanceOddRow = true;
            this.TreeList1.OptionsView.ShowIndicator = false;
            this.TreeList1.ParentFieldName = "";
            this.TreeList1.Size = new System.Drawing.Size(805, 502);
            this.TreeList1.TabIndex = 1;
            // 
            // SecurityMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList1);
            this.Name = "SecurityMenuControl";
            this.Size = new System.Drawing.Size(805, 502);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
