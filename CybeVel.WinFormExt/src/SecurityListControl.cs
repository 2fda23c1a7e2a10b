/*
 * A WinForms control that loads a named meta query into a DevExpress tree and, when a cell is
 * clicked, shows a detail grid for that node in another MDI child form. On Load, InitData fetches
 * the query, binds its result by key and parent field, and builds one column per metadata row. A
 * right-click builds a context menu from DefaultActionOptionList. A left-click on a cell disposes
 * the previous PL and grid, picks a new PL from the node's level and its "Descrip" text, and puts
 * a new grid into the MDI child named PanelName. QueryName, KeyFieldName and ParentFieldName must
 * be set before Load.
 */
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;
using System;
using System.Data;
using System.Windows.Forms;
using SystemBOXSDK.PL;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using SystemBOXSDK.PL.MESSDK;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.WinFormExt
{
    public class SecurityListControl : UserControl
    {
        // Databinding
        private MetaCommand _businessData;
        /// <summary>
        /// PL behind the current detail grid. It is disposed and replaced on each cell click, and
        /// InitNewMasterRow passes new rows to it.
        /// </summary>
        private PLBase pl = null;
        /// <summary>
        /// Detail grid built by PopulateDetailSection, disposed before the next one is made.
        /// </summary>
        private GridExtPL aGridControl;
        private System.ComponentModel.Container components = null;
        public DevExpress.XtraTreeList.TreeList TreeList1;

        #region Control Properties

        /// <summary>
        /// Read by InitData to fetch the query, by the Excel export as the file name, and by the
        /// Ctrl+Alt+Q message.
        /// </summary>
        public string QueryName { get; set; }
        /// <summary>
        /// Copied into the tree by InitData; PopulateDetailSection casts a node's value in this
        /// field to string, so the column must hold strings.
        /// </summary>
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        /// <summary>
        /// Created empty by InitActionOption; DoShowMainViewMenu only checks that it is not null,
        /// and its menu items come from DefaultActionOptionList.
        /// </summary>
        public ActionOptionList GridActionOptionList { set; get; }
        public ActionOptionList DefaultActionOptionList { set; get; }
        /// <summary>
        /// Replaced by a new menu on every right-click.
        /// </summary>
        public TreeListMenu TreeContextMenu { get; set; }
        /// <summary>
        /// Name of the MDI child of ParentForm that receives the detail grid.
        /// </summary>
        public string PanelName { get; set; }

        #endregion

        #region Event Handler

        private void ContextMenuReload(object sender, EventArgs e)
        {
            ReloadTree();
        }
      

        /// <summary>
        /// The wait cursor is restored in finally, so it resets even if InitData throws.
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
        /// Writes QueryName.xls to the user's Personal folder. The OptionsPrint changes stay on the
        /// tree after the export.
        /// </summary>
        private void ContextMenuExportToExcel(object sender, EventArgs e)
        {
            string strfname = "";
            try
            {
                strfname = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), QueryName + ".xls");
                TreeList1.OptionsPrint.AutoWidth = false;
                TreeList1.OptionsPrint.PrintAllNodes = true;
                TreeList1.OptionsPrint.PrintFilledTreeIndent = true;
                TreeList1.OptionsPrint.PrintTreeButtons = false;
                TreeList1.ExportToXls(strfname);

                // {0} is CRLF, so the file name appears after a blank line.
                MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}", "\r\n", strfname), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch ( Exception ex )
            {
                // Rethrowing skips the cursor reset below, which runs only after a successful
                // export.
                throw ex;
            }
            Cursor = Cursors.Default;
        }
        #endregion

        #region Method Group: INIT
        /// <summary>
        /// Rebuilds both lists on each call, but adds entries only to the default list. Both
        /// entries share the group "TreeOption", so no separator is drawn between them.
        /// </summary>
        private void InitActionOption()
        {
            ActionOption actionoption = null;
            GridActionOptionList = new ActionOptionList();
            DefaultActionOptionList = new ActionOptionList();

            actionoption = new ActionOption("TreeOption", "ACT_00147", "Reload Data", ContextMenuReload, true);
            DefaultActionOptionList.Add(actionoption);

            actionoption = new ActionOption("TreeOption", "ACT_00148", "Export to Excel", ContextMenuExportToExcel, true);
            DefaultActionOptionList.Add(actionoption);
        }
        #endregion

        public SecurityListControl()
        {
            // InitializeComponent creates TreeList1 and wires the Load, KeyUp and MouseClick
            // handlers. It must run before TreeList1 is touched.
            InitializeComponent();
            TreeList1.ForceInitialize();
            InitActionOption();
        }
        public SecurityListControl(string aQueryname)
            : this()
        {
            // Runs after the parameterless constructor, so the Load that calls InitData sees this
            // name.
            this.QueryName = aQueryname;
        }

        public void InitData()
        {
            string strGridCaption = "";
            bool bfound;
            // BeginUpdate and EndUpdate are paired through finally, so the tree is unlocked even
            // if the query fails.
            TreeList1.BeginUpdate();
            try
            {
                this._businessData = MetaCommand.GetMetaQueryByName(QueryName, null);
                this._businessData.FillResultQuery(System.Data.CommandBehavior.Default, null);
                // Key and parent fields are set before the data source is bound.
                TreeList1.KeyFieldName = KeyFieldName;
                TreeList1.ParentFieldName = ParentFieldName;
                TreeList1.DataSource = _businessData.ResultQuery;
                TreeList1.OptionsBehavior.EnableFiltering = true;
                // Columns are cleared and rebuilt from MetaColumns, so repeated reloads do not
                // duplicate them.
                TreeList1.Columns.Clear();
                TreeListColumn lxcField = null;
                bool visible = false;
                foreach ( DataRow aRow in _businessData.MetaColumns.Rows )
                {
                    strGridCaption = aRow["ColumnName"].ToString();
                    bfound = false;
                    // When the description index is PRM, a column "NAME_ALT" is skipped and
                    // "NAME_PRM" is kept; otherwise the reverse. Columns with neither suffix are
                    // always added.
                    if(AppOption.DescriptionColumnIndex == PropertyColIdx.PRM)
                    {
                        if ( strGridCaption.EndsWith("_ALT") )
                        {
                            bfound = true;
                        }

                    }
                    else
                    {
                        if ( strGridCaption.EndsWith("_PRM") )
                        {
                            bfound = true;
                        }
                    }
                    if ( !bfound )
                    {
                        // pVisible 0 hides the column and any other number shows it. pVisible,
                        // pOrder and pWidth must hold numbers, because Convert.ToInt32 throws on
                        // DBNull.
                        visible = Convert.ToInt32(aRow["pVisible"]) == 0 ? false : true;
                        lxcField = TreeList1.Columns.AddField(strGridCaption);
                        lxcField.VisibleIndex = Convert.ToInt32(aRow["pOrder"]);
                        lxcField.Caption = aRow["pCaption"].ToString();
                        lxcField.Visible = visible;
                        lxcField.Width = Convert.ToInt32(aRow["pWidth"]);
                        lxcField.AllowIncrementalSearch = true;
                        lxcField.OptionsColumn.AllowEdit = false;
                        lxcField.OptionsColumn.ShowInCustomizationForm = true;
                        // The type comes from the number-format id and the pattern from
                        // pNumberFormat.
                        lxcField.Format.FormatType = GetFormatType(aRow);
                        lxcField.Format.FormatString = aRow["pNumberFormat"].ToString();
                    }
                }
            }
            finally
            {
                TreeList1.EndUpdate();
            }
        }

        void DoShowMainViewMenu(TreeListHitInfo hi)
        {
            // groupBefore holds the previous item's group. A separator (BeginGroup) starts an item
            // whose group differs from a non-empty previous one, so groups A, A, B put a separator
            // before the third item.
            DevExpress.Utils.Menu.DXMenuItem xmiItem = null;
            string groupBefore = string.Empty;

            TreeContextMenu = new TreeListMenu(this.TreeList1);
            if ( GridActionOptionList != null )
            {
                // Items are added only when the focused node is at the root level; deeper nodes
                // get an empty menu.
                int col = TreeList1.FocusedNode.Level;
                if ( col == 0 )
                {
                    foreach ( ActionOption xActionOption in DefaultActionOptionList )
                    {
                        xmiItem = new DevExpress.Utils.Menu.DXMenuItem(Convert.ToString(xActionOption.OptionTitle), xActionOption.EventHandler);
                        xmiItem.Enabled = xActionOption.Enabled;
                        
                        if ( groupBefore != xActionOption.OptionGroup && groupBefore != string.Empty )
                        {
                            xmiItem.BeginGroup = true;
                        }
                        groupBefore = Convert.ToString(xActionOption.OptionGroup);
                        TreeContextMenu.Items.Add(xmiItem);
                    }
                }
                // Shown at the click point even when no items were added.
                TreeContextMenu.Show(hi.MousePoint);
            }
        }

        private DevExpress.Utils.FormatType GetFormatType( System.Data.DataRow arow )
        {
            // DBNull converts to an empty string here, so a missing id yields None before the Guid
            // casts are reached.
            if ( !string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()) )
            {
                // Currency, general, percent, standard and scientific ids give Numeric; date and
                // time ids give DateTime; the expression id gives Custom; any other id gives None.
                if ( (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY
                    || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER
                    || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT
                    || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD
                    || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC
                    )
                {
                    return DevExpress.Utils.FormatType.Numeric;
                }
                else if ( (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE
                        || (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME
                    )
                {
                    return DevExpress.Utils.FormatType.DateTime;
                }
                else if ( (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR )
                {
                    return DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    return DevExpress.Utils.FormatType.None;
                }
            }
            else
            {
                return DevExpress.Utils.FormatType.None;
            }

        }
        public void SpecificationControl_KeyUp( object sender, KeyEventArgs e )
        {
            // Ctrl+Alt+Q while the tree has focus shows the query name.
            if ( e.Control && e.Alt && ( e.KeyCode == Keys.Q ) )
            {
                string queryinfo = "";
                    queryinfo = "MetaCommand: " + QueryName + "\r\n";

                MessageWindow.ShowMessage(queryinfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        public void TreeListExt_Load(object sender, EventArgs e)
        {
            this.InitData();
        }

        public void TreeList1_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click anywhere opens the menu. A left-click counts only on a cell, and the
            // detail uses TreeList1.FocusedNode rather than hi.Node.
            TreeListHitInfo hi = TreeList1.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right)
                DoShowMainViewMenu(hi);
            else if (e.Button == MouseButtons.Left && hi.HitInfoType == HitInfoType.Cell)
                PopulateDetailSection(TreeList1.FocusedNode);
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside '...' in SQLWhere: O'Brien becomes
        /// O''Brien. Null stays null, which string.Format renders as empty.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void PopulateDetailSection(TreeListNode node)
        {
            string ParentId=null;
            // "Descrip" must exist on every node; its text selects the PL type below.
            string selectedId =(string)node.GetValue(KeyFieldName);
            string desc =node.GetValue("Descrip").ToString();
            // Root nodes have no parent value, so ParentId stays null at level 0.
            if (node.Level>0)
                ParentId =(string)node.GetValue(ParentFieldName);

            if (pl !=null)
            {
                pl.Dispose();
                pl =null;
            }
            if (aGridControl !=null)
            {
                aGridControl.Dispose();
                aGridControl =null;
            }
            // A root node shows its own specification, filtered by its key.
            if (node.Level==0)
            {
                pl = new Specification_PL("Specification");
                pl.SQLWhere = string.Format("SpecID = \'{0}\'", SqlLiteral(selectedId));
            }
            else if (node.Level==1)
            {
                // Both checks run, so text holding both "Revision" and "Value" ends with the Value
                // PL. new Guid throws if ParentId is not a GUID. If neither word matches, or the
                // level is above 2, pl stays null.
                if (desc.Contains("Revision") )
                {
                    pl = new SpecificationRevision_PL("SpecificationRevision") { ParentID = new Guid(ParentId) };
                    pl.SQLWhere =string.Format("SpecificationId_FK = \'{0}\'",SqlLiteral(ParentId));
                }
                if (desc.Contains("Value") )
                {
                    pl = new SpecificationValue_PL("SpecificationValue") { ParentID = new Guid(ParentId) };
                    pl.SQLWhere =string.Format("SpecID_FK = \'{0}\'",SqlLiteral(ParentId));
                }
            }
            else if (node.Level==2)
            {
                 // Level 2 works the same way, filtered by the parent revision id.
                 if (desc.Contains("SpecAtt") )
                {
                    pl = new SpecificationAttribute_PL("SpecificationAttribute") { ParentID = new Guid(ParentId) };
                    pl.SQLWhere =string.Format("SpecificationRevId_FK = \'{0}\'",SqlLiteral(ParentId));
                }
                if (desc.Contains("Test") )
                {
                    pl = new SpecificationTestRevision_PL("SpecTestRevTest") { ParentID = new Guid(ParentId) };
                    pl.SQLWhere = string.Format("SpecificationRevId_FK = \'{0}\'", SqlLiteral(ParentId));
                }
            }
            // The new grid is wired to the chosen PL and raises InitNewMasterRow for new rows.
            aGridControl = new GridExtPL();
            aGridControl.Dock = DockStyle.Fill;
            aGridControl.PL =pl;
            aGridControl.Name = "Specification";  
            aGridControl.FormCtrlCD = "";
            aGridControl.SecureGrid =true;
            aGridControl.InitNewMasterRow += new GridExtPL.InitNewMasterRowEventHandler(this.InitNewMasterRow);
            // The foreach casts each MDI child to XtraForm, so any other form type throws. Only
            // the child named PanelName gets the grid, but every child is refreshed.
            foreach( DevExpress.XtraEditors.XtraForm form in this.ParentForm.MdiChildren)
            {
                if (form.Name == this.PanelName)
                {
                    // Clear also removes everything else on that form, not only the old grid.
                    form.Controls.Clear();
                    form.Controls.Add(aGridControl);
                    form.Show();
                    form.Focus();
                }
                form.Refresh();
            }                        
        }

        /// <summary>
        /// The focused row is the row just added, which the PL fills with its key and its parent's key.
        /// </summary>
        private void InitNewMasterRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            // The row goes to whichever PL belongs to the most recently clicked node.
            DevExpress.XtraGrid.Views.Grid.GridView gv = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            pl.NewRecord(gv.GetFocusedDataRow());
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // base.Dispose runs even if disposing the components throws.
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.TreeList1 = new DevExpress.XtraTreeList.TreeList();
            this.TreeList1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SpecificationControl_KeyUp);
            this.Load += new System.EventHandler(this.TreeListExt_Load);
            this.TreeList1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TreeList1_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).BeginInit();
            this.SuspendLayout();
            // 
            // TreeList1
            // 
            this.TreeList1.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.TreeList1.Appearance.Empty.Options.UseBackColor = true;
            this.TreeList1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.TreeList1.Appearance.EvenRow.BackColor2 = System.Drawing.Color.GhostWhite;
            this.TreeList1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.EvenRow.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.TreeList1.Appearance.EvenRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.EvenRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.TreeList1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.TreeList1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.TreeList1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.TreeList1.Appearance.FocusedRow.BackColor = System.Drawing.Color.Navy;
            this.TreeList1.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(50, 50, 178);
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
            this.TreeList1.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.TreeList1.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(202, 202, 202);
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
            this.TreeList1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(212, 208, 200);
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
            this.TreeList1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(10, 10, 138);
            this.TreeList1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.TreeList1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.TreeList1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.TreeList1.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(58, 58, 58);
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
            this.TreeList1.Size = new System.Drawing.Size(637, 505);
            this.TreeList1.TabIndex = 1;
            // 
            // SecurityListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TreeList1);
            this.Name = "SecurityListControl";
            this.Size = new System.Drawing.Size(637, 505);
            ((System.ComponentModel.ISupportInitialize)(this.TreeList1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
