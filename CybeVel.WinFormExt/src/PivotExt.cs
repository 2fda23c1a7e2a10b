/*
 * Hosts a pivot grid with a toolbar that picks a metaquery, runs it, and exports, prints, saves or
 * reloads the result. The constructor that takes a name loads the list of metaqueries into the
 * toolbar lookup, keeping only those the user may read. Picking an entry stores its name and
 * control code and clears the grid's fields. Refresh, from the toolbar or the "Reload Data" menu
 * item, saves the layout, reruns the stored query through LoadPivotTableBySQLStatement and
 * restores the layout. Fields are built from the user's column security only when the grid has
 * none, so selection has to clear them first.
 */
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraPivotGrid;
using Microsoft.Data.SqlClient;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    public partial class PivotExt : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backs QueryName; it starts as the name given to the constructor and is replaced by the
        /// lookup text when the user picks a query, which is the name RefreshPivot later runs.
        /// </summary>
        private string _aQueryName;
        /// <summary>
        /// The list of queries loaded by InitDataSourceBarEdit and bound to the lookup; it stays
        /// referenced because the lookup reads its ResultQuery table.
        /// </summary>
        private MetaCommand _aMetaQuery;
        /// <summary>
        /// Control code of the selected lookup row, or empty when that row has no ControlCD value;
        /// LoadPivotTableBySQLStatement reads it to look up the user's access level.
        /// </summary>
        private string _mqCtrlCode;
        private DevExpress.XtraPivotGrid.CustomizationFormShowingEventHandler? ShowingCustomizationFormEvent;
        /// <summary>
        /// Subscriptions are stored in ShowingCustomizationFormEvent rather than in a field the
        /// compiler generates.
        /// </summary>
        public event DevExpress.XtraPivotGrid.CustomizationFormShowingEventHandler ShowingCustomizationForm
        {
            add { ShowingCustomizationFormEvent += value; }
            remove { ShowingCustomizationFormEvent -= value; }
        }

        /// <summary>
        /// Builds only the designer UI: the lookup gets no data source, so a caller has to set
        /// QueryName and call InitDataSourceBarEdit before the toolbar lists any queries.
        /// </summary>
        public PivotExt()
        {
            InitializeComponent();
        }

        public PivotExt(string aQueryname)
        {
            InitializeComponent();
            // QueryName is assigned first because InitDataSourceBarEdit reads it to find the list
            // query.
            QueryName = aQueryname;
            InitDataSourceBarEdit();
        }

        public string QueryName { get => _aQueryName; set => _aQueryName = value; }

        #region "Access to LoadDB, Export to, etc"

        /// <summary>
        /// Rebinds the grid to a saved .spt file, so the grid then shows that saved data in place
        /// of a query result; cancelling the dialog leaves the current source unchanged.
        /// </summary>
        public void loadPivot(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.Data.PivotGrid.PivotFileDataSource aFile = null!;
            OpenFileDialog dialog = new OpenFileDialog
            {
                FileName = "*.spt"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                aFile = new DevExpress.Data.PivotGrid.PivotFileDataSource(dialog.FileName);
                PivotGridControl1.DataSource = aFile;
            }
        }

        /// <summary>
        /// Writes the grid and its data to the chosen file in the format that loadPivot reads back;
        /// nothing happens when the dialog is cancelled.
        /// </summary>
        public void savePivot(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                FileName = "*.spt"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                PivotGridControl1.SavePivotGridToFile(dialog.FileName, true);
            }
        }

        /// <summary>
        /// Runs the metaquery named by QueryName, drops the rows the user may not read, and binds
        /// what is left to the lookup with QueryId as the value and QueryName as the text.
        /// </summary>
        public void InitDataSourceBarEdit()
        {
            MetaQueryAccess aMetaqueryaccess = null!;
            string aMetaQueryCtrlCode = null!;

            //load list of metaquery name that the user is authorized and to repository item
            _aMetaQuery = MetaCommand.GetMetaQueryByName(QueryName, null);
            _aMetaQuery.FillResultQuery(CommandBehavior.Default, null);

            foreach (DataRow arow in _aMetaQuery.ResultQuery.Rows)
            {
                // A query counts as readable only when the given form code maps its name to a
                // non-blank control code and that code's AllowRead is not 0; any other row is
                // deleted.
                aMetaQueryCtrlCode = (AppManager.GetControlMqFromForm("FRM_00072", arow["QueryName"].ToString()))!;
                if (!string.IsNullOrWhiteSpace(aMetaQueryCtrlCode))
                {
                    aMetaqueryaccess = new MetaQueryAccess(aMetaQueryCtrlCode);
                    //if not authorized, remove no read access, else return
                    if (aMetaqueryaccess.AllowRead == Convert.ToInt16(false))
                    {
                        // Delete marks the row, and the table's default view, which list binding
                        // uses, no longer shows it.
                        arow.Delete(); //no access
                    }
                }
                else
                {
                    arow.Delete(); //no access
                }
            }

            RepositoryItemLookUpEdit1.DataSource = _aMetaQuery.ResultQuery;
            // PopulateColumns has to run before QueryID is hidden, because the Columns collection
            // is empty until then.
            RepositoryItemLookUpEdit1.PopulateColumns();
            RepositoryItemLookUpEdit1.Columns["QueryID"].Visible = false; //hide the primary key
            RepositoryItemLookUpEdit1.NullText = "(none)";
            // DataColumnCollection looks up names without regard to case, so "QueryId" finds the
            // same column as "QueryID" above, and ToString yields its name.
            RepositoryItemLookUpEdit1.ValueMember = _aMetaQuery.ResultQuery.Columns["QueryId"]!.ToString()!; //this is the value and acts as a primary key for this lookup
            RepositoryItemLookUpEdit1.PopupFormSize = new Size(500, 300);
            RepositoryItemLookUpEdit1.DisplayMember = _aMetaQuery.ResultQuery.Columns["QueryName"]!.ToString()!; //this is the displayed data in the control
            RepositoryItemLookUpEdit1.BestFitMode = DevExpress.XtraEditors.Controls.BestFitMode.BestFit;
            RepositoryItemLookUpEdit1.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            // Auto-complete searches the second populated column, so typing matches against that
            // column rather than the hidden key.
            RepositoryItemLookUpEdit1.AutoSearchColumnIndex = 1;
        }

        /// <summary>
        /// Only records the selection: it loads no data. Clearing the fields makes the next load
        /// rebuild them for the new query, and the totals are reset the same way NoneTotBarButton
        /// does it.
        /// </summary>
        public void RepositoryItemLookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            DevExpress.XtraEditors.LookUpEdit lookUp = (DevExpress.XtraEditors.LookUpEdit)sender;
            // The display text is the QueryName column, so this becomes the metaquery name the
            // next refresh runs.
            _aQueryName = ((DevExpress.XtraEditors.LookUpEdit)sender).Text;
            _mqCtrlCode = lookUp.GetColumnValue("ControlCD")?.ToString() ?? string.Empty;

            //Clear Fields so that it does not append
            PivotGridControl1.Fields.Clear();

            //remove and set total data
            PivotGridControl1.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Near;
            PivotGridControl1.OptionsView.ShowRowTotals = false;
            PivotGridControl1.OptionsView.HideAllTotals();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs the named query and binds it to the grid. A stored procedure that has parameters
        /// first asks the user for them through MqParamForm. The finally block calls EndUpdate
        /// to balance the BeginUpdate below, and disposes the metaquery.
        /// </summary>
        private void LoadPivotTableBySQLStatement(string ametaqueryname)
        {
            SqlCommand aComm = null!;
            MqParamForm MqParamForm = null!;
            DialogResult aresult = DialogResult.OK;
            MetaQueryAccess aMetaqueryaccess;

            Guid? aUserId = null; //by default, user view all data from metaquery

            MetaCommand? aMetaquery = MetaCommand.GetMetaQueryByName(ametaqueryname, null);
            PivotGridControl1.BeginUpdate();
            try
            {
                SqlDataReader aReader = null!;
                DataTable aSecurity; //security data row column
                PivotGridFieldCollection fields;
                DevExpress.Utils.FormatType format;

                // Only stored procedures that declare at least one parameter go through the
                // dialog; every other query runs with no command object.
                if (aMetaquery!.CommandTypeID == IdRepository.METALIST_METACOMMANDTYPE_SP && aMetaquery.MetaParams!.Rows.Count > 0)
                {
                    //Ask the user for the parameters
                    MqParamForm = new MqParamForm(aMetaquery.QueryName);
                    aresult = MqParamForm.ShowDialog();
                    if (aresult == DialogResult.OK)
                    {
                        //user selected the parameter. now query data
                        //use the parameters selected by user to the command object
                        aComm = aMetaquery!.InitQueryParams()!;
                        SqlParameter aParam = null!;

                        //IsAllUserData returns 0=user level, 2=full module
                        if (!string.IsNullOrWhiteSpace(_mqCtrlCode))
                        {
                            aMetaqueryaccess = new MetaQueryAccess(_mqCtrlCode);
                            // An AllowRead value of 2 sets aUserId to the current user; any other
                            // value leaves it null.
                            if (aMetaqueryaccess.AllowRead == 2) //full module
                            {
                                aUserId = AppManager.UserID;
                            }
                        }

                        foreach (DataRow aRow in aMetaquery.MetaParams!.Rows)
                        {
                            if (aComm.Parameters.Contains(aRow["ColumnName"].ToString()))
                            {
                                //check if parameters are in the collection
                                aParam = aComm.Parameters[aRow["ColumnName"].ToString()!];
                                // A DBNull selection leaves the parameter with the value
                                // InitQueryParams gave it.
                                if (aParam != null && MqParamForm.SelectedParam![aRow["ColumnName"].ToString()!] != DBNull.Value) //use the supplied parameters
                                {
                                    aParam!.Value = MqParamForm.SelectedParam[aRow["ColumnName"].ToString()!];
                                }
                            }
                            else //parameters not found give warning
                            {
                                MessageWindow.ShowMessage<Exception>(new Exception(string.Format("Pivot Execution, SQL Parameter not found: {0}", aRow["ColumnName"])), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
                            }
                        }
                    }
                    else if (aresult == DialogResult.Cancel)
                    {
                        // The finally block calls EndUpdate and disposes the metaquery.
                        return;
                    }

                    // A dialog result other than OK or Cancel also reaches this line, with aComm
                    // still null, the same argument the plain branch passes.
                    aMetaquery.FillResultQuery(CommandBehavior.Default, aComm);
                }
                else
                {
                    aMetaquery.FillResultQuery(CommandBehavior.Default, null);
                }

                //bind data to grid
                PivotGridControl1.DataSource = null;
                // The grid binds to the result table's DefaultView and needs no copy of the rows.
                PivotGridControl1.DataSource = aMetaquery.ResultQuery!.DefaultView;
                // One security row per result column gives caption, width, visibility, number
                // format and summary settings for the current user.
                aSecurity = AppManager.GetUserColumnSecurity(aMetaquery.ResultQuery.TableName, AppManager.UserID)!;


                fields = null!;
                format = 0;
                // A non-empty field collection means this is a reload of the same query, so the
                // existing fields, and with them the layout RefreshPivot restores, are kept.
                if (PivotGridControl1.Fields.Count == 0) //create fields only on the first pass
                {
                    //Set Column Layout. captions, width, number etc.
                    fields = PivotGridControl1.Fields;
                    fields.Clear();
                    PivotGridField aField = null!;
                    //build viewlayout template
                    foreach (DataRow arow in aSecurity.Rows)
                    {
                        //filter column : 0= visible, 1 visible in detail, 2= invisible, 3 = hide in user interface
                        if (Convert.ToInt32(arow["pVisible"]) != 3)
                        {
                            // Fields start hidden in the filter area; the user brings them into
                            // view through the field list.
                            aField = fields.Add(arow["ColumnName"].ToString()!, DevExpress.XtraPivotGrid.PivotArea.FilterArea);
                            aField.Visible = false;
                            aField.Caption = arow["pCaption"].ToString();
                            // int.Parse throws when pWidth is not an integer, and EndUpdate still
                            // runs in the finally block.
                            aField.Width = int.Parse(arow["pWidth"].ToString()!);
                            //Format will not be applied, if DataGridBool is false
                            format = GetFormatType(arow);
                            aField.ValueFormat.FormatType = format;
                            aField.ValueFormat.FormatString = arow["pNumberFormat"].ToString();

                            DevExGridHelper.AssignPivotSummaryItemType(aField, arow);

                            // DataGridBool setting should be handled by user interface
                            aField.CellFormat.FormatType = format;
                            aField.CellFormat.FormatString = arow["pNumberFormat"].ToString();
                            aField.TotalValueFormat.FormatType = format;
                            aField.TotalValueFormat.FormatString = arow["pNumberFormat"].ToString();
                            aField.TotalCellFormat.FormatType = format;
                            aField.TotalCellFormat.FormatString = arow["pNumberFormat"].ToString();

                        }
                    }
                }
                PivotGridControl1.OptionsCustomization.CustomizationFormStyle = DevExpress.XtraPivotGrid.Customization.CustomizationFormStyle.Excel2007;
            }
            finally
            {
                // Runs on every exit, the early Cancel return included, so the grid never stays in
                // update mode.
                PivotGridControl1.EndUpdate();
                if (aMetaquery != null) aMetaquery.Dispose(); //makesure the datsource is explicity closed
            }
        }

        #endregion

        #region Menu manupulation and others
        //use the Pivotcontrol.contextmenu to add the standard right-click features
        //Note: Menu name are fixed
        public void trapmenu(System.Object sender, PivotGridMenuItemClickEventArgs? e)
        {
            // The caption must match exactly; every other menu item is left to the grid's own
            // handling.
            if (e!.Item.Caption == "Reload Data")
            {
                RefreshPivot();
            }
        }

        /// <summary>
        /// Keeps the user's field arrangement across a reload of the same query.
        /// </summary>
        private void RefreshPivot()
        {
            // store the layout and restore after change in source data
            Stream layout = new MemoryStream(); //store layout in stream (avoid to save in file)
            PivotGridControl1.SaveLayoutToStream(layout);
            // The stream is rewound so RestoreLayoutFromStream reads the layout from its start.
            layout.Seek(0, SeekOrigin.Begin);
            // rebuild pivotgrid and field
            LoadPivotTableBySQLStatement(_aQueryName);
            // The layout is restored even when the load returned early because the parameter
            // dialog was cancelled.
            PivotGridControl1.RestoreLayoutFromStream(layout);
            layout.Seek(0, SeekOrigin.Begin);
        }

        public void pivotGridControl1_ShowMenu(object sender, DevExpress.XtraPivotGrid.PopupMenuShowingEventArgs? e)
        {
            // Only the header area's menu gains the Print and Export items; other menus are shown
            // unchanged.
            if (e!.MenuType == DevExpress.XtraPivotGrid.PivotGridMenuType.HeaderArea)
            {

                DevExpress.Utils.Menu.DXMenuItem aitem = new DevExpress.Utils.Menu.DXMenuItem("Print", printAction);
                // The grid that raised the menu travels in Tag so printAction can check it.
                aitem.Tag = sender;
                e.Menu.Items.Add(aitem);

                aitem = new DevExpress.Utils.Menu.DXMenuItem("Export To excel", ExportXLSX);
                aitem.Tag = sender;
                e.Menu.Items.Add(aitem);

            }
        }

        /// <summary>
        /// Does the same export as ExcelxlsxBarButton_ItemClick, reached from the header context
        /// menu.
        /// </summary>
        private void ExportXLSX(object sender, EventArgs e)
        {
            SaveFileDialog aDialog = new SaveFileDialog();
            aDialog.FileName = "*.xlsx";
            if (aDialog.ShowDialog() == DialogResult.OK)
            {
                PivotGridControl1.ExportToXlsx(aDialog.FileName);
            }

        }

        private void printAction(object sender, System.EventArgs e)
        {
            // A Tag that is not a PivotGridControl stops the print; otherwise PivotGridControl1 is
            // previewed.
            DevExpress.XtraPivotGrid.PivotGridControl gridView = ((DevExpress.Utils.Menu.DXMenuItem)sender).Tag as DevExpress.XtraPivotGrid.PivotGridControl;

            if (gridView == null) return;
            PivotGridControl1.ShowPrintPreview();
        }

        private void BarButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PivotGridControl1.FieldsCustomization();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the grid's field list, where the hidden fields created at load time can be dragged
        /// into view.
        /// </summary>
        public void FieldListBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            PivotGridControl1.FieldsCustomization();
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region Property Binding for repository item

        //Function will determine and assign the dataformat to the gridcolumn
        private DevExpress.Utils.FormatType GetFormatType(DataRow arow)
        {
            // A DBNull key gives an empty string here, so a column with no number format gets
            // FormatType.None.
            if (!string.IsNullOrEmpty(arow["pNumberFormatID_FK"].ToString()))
            {
                //do for numeric
                if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_CURRENCY ||
                   (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALNUMBER ||
                   (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_PERCENT ||
                   (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_STANDARD ||
                   (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SCIENTIFIC)
                {
                    return DevExpress.Utils.FormatType.Numeric;
                }
                else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_GENERALDATE ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGDATE ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_LONGTIME ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMDATE ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_MEDIUMTIME ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTDATE ||
                         (Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_SHORTTIME)
                {
                    return DevExpress.Utils.FormatType.DateTime;
                }
                else if ((Guid)arow["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_FORMATEXPR)
                {
                    // A format expression is passed to the grid as a custom format string.
                    return DevExpress.Utils.FormatType.Custom;
                }
                else
                {
                    return DevExpress.Utils.FormatType.None; //do nothing
                }
            }
            else
            {
                return DevExpress.Utils.FormatType.None; //do nothing
            }
        }

        #endregion

        #region Toolbar button click

        /// <summary>
        /// Same path as the "Reload Data" context menu item.
        /// </summary>
        public void RefreshBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshPivot();
        }

        public void ExcelxlsxBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog aDialog = new SaveFileDialog();
            aDialog.FileName = "*.xlsx";
            if (aDialog.ShowDialog() == DialogResult.OK)
            {
                PivotGridControl1.ExportToXlsx(aDialog.FileName);
            }
        }

        /// <summary>
        /// Exports the grid as it is shown to the chosen PDF file; nothing happens when the dialog
        /// is cancelled.
        /// </summary>
        public void PDFBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SaveFileDialog aDialog = new SaveFileDialog();
            aDialog.FileName = "*.pdf";
            if (aDialog.ShowDialog() == DialogResult.OK)
            {
                PivotGridControl1.ExportToPdf(aDialog.FileName);
            }
        }

        public void PrintBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PivotGridControl1.ShowPrintPreview();
        }

        /// <summary>
        /// Turns all totals on and then places row totals before their group's rows.
        /// </summary>
        public void NearTotBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PivotGridControl1.OptionsView.ShowAllTotals();
            PivotGridControl1.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Near;
        }

        /// <summary>
        /// Same as the tree button except that row totals are placed after their group's rows.
        /// </summary>
        public void FarTotBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PivotGridControl1.OptionsView.ShowRowTotals = true;
            PivotGridControl1.OptionsView.ShowAllTotals();
            PivotGridControl1.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Far;
        }

        public void TreeTotBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PivotGridControl1.OptionsView.ShowRowTotals = true;
            PivotGridControl1.OptionsView.ShowAllTotals();
            PivotGridControl1.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Tree;
        }

        /// <summary>
        /// The same settings that applying a new query selection sets, so the grid opens with no
        /// totals.
        /// </summary>
        public void NoneTotBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PivotGridControl1.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Near;
            PivotGridControl1.OptionsView.ShowRowTotals = false;
            PivotGridControl1.OptionsView.HideAllTotals();
        }

        #endregion

    }
}
