/*
 * Shows a DataSet described by metadata in a DevExpress grid. The main view is a card-style
 * LayoutView, and each child table becomes a detail grid level. Subscribers get the grid's events
 * relayed to them. On Load, and again on each reload, InitGridExt works out the create, read,
 * update and delete rights from FormCtrlCD, fills Dataset from PL or from InitDataExt subscribers,
 * and then InitGrid builds the main view's columns and one detail level per child display-query
 * row. Column caption, order, width, lock, colour, merge, grouping and format come from metadata
 * rows; user column security supplies them when SecureGrid is set. GridControl1_FocusedViewChanged
 * attaches handlers to whichever detail or layout view gains focus. Saving goes through PL.Save
 * when PL is set, otherwise through the ValidateDataExt, ProcessDataExt and SaveDataExt events in
 * that order.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Layout.Events;
using SystemBOXSDK;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.MetaSDK;

#endregion

namespace CybeVel.WinFormExt
{
    public partial class GridLayoutPL : XtraUserControl, IReloadCommand, ISaveCommand, INewCommand
    {
        /// <summary>
        /// Table 0 of Dataset, assigned by InitGrid through a cast, so that table must be a
        /// MetaDataTable. InitMainView reads its metadata and caption, and the master new-row
        /// handlers take the GUID column name from its MetaCommand.
        /// </summary>
        public MetaDataTable MetaDataTable;
        /// <summary>
        /// The detail GridView that most recently received focus, assigned in
        /// GridControl1_FocusedViewChanged. DetailView_FocusedRowChanged looks rows up in this view
        /// rather than in its sender, so the field must already point at the view that raised the
        /// event.
        /// </summary>
        public GridView DetailView;
        /// <summary>
        /// The LayoutView that most recently received focus, assigned in
        /// GridControl1_FocusedViewChanged. LayoutView_FocusedRowChanged reads rows from this field
        /// and not from its sender.
        /// </summary>
        public LayoutView LayoutView;
        /// <summary>
        /// Passed as the index argument of ProcessCurrentDetailRecord each time a detail row is
        /// validated. Its default is 0.
        /// </summary>
        public int DetailViewIndex;

        #region event

        /// <summary>
        /// Private multicast delegates that back the public events declared below. Each public add
        /// and remove only forwards to its field here. Every raise site tests the field for null
        /// first, so an event with no subscribers is skipped quietly, or its built-in fallback runs
        /// instead.
        /// </summary>
        private event InitDataExtEventHandler InitDataExtEvent;

        /// <summary>
        /// Raised second in SaveCommand, after ValidateDataExt and before SaveDataExt, and only
        /// when PL is null and the DataSet holds no row errors.
        /// </summary>
        private event ValidateDataExtEventHandler ValidateDataExtEvent;

        private event ProcessDataExtEventHandler ProcessDataExtEvent;

        private event SaveDataExtEventHandler SaveDataExtEvent;

        /// <summary>
        /// Raised after a save only when the result is still true. With PL set, that result is the
        /// value PL.Save returned. Without PL, it stays true unless an exception is thrown.
        /// </summary>
        private event AfterSaveEventHandler AfterSaveEvent;

        private event DeleteDataExtEventHandler DeleteDataExtEvent;

        /// <summary>
        /// Receives GridView1 and the column-metadata table that InitMainView used. The table is
        /// disposed right after the call returns, so subscribers must not keep it.
        /// </summary>
        private event DisplayExtEventHandler DisplayExtEvent;

        /// <summary>
        /// When it has subscribers, the master validators in GridView1_ValidateRow and
        /// LayoutView_ValidateRow call it instead of PL.ValidateRow.
        /// </summary>
        private event ValidateMasterRowEventHandler ValidateMasterRowEvent;

        private event ValidateDetailRowEventHandler ValidateDetailRowEvent;

        /// <summary>
        /// When it has subscribers, it fully replaces the default master new-row step that writes a
        /// fresh Guid into the GUID field. The subscriber must then set that key itself.
        /// </summary>
        private event InitNewMasterRowEventHandler InitNewMasterRowEvent;

        private event InitNewDetailRowEventHandler InitNewDetailRowEvent;

        private event ShownMasterEditorEventHandler ShownMasterEditorEvent;

        private event ShownDetailEditorEventHandler ShownDetailEditorEvent;

        private event HiddenMasterEditorEventHandler HiddenMasterEditorEvent;

        private event HiddenDetailEditorEventHandler HiddenDetailEditorEvent;

        /// <summary>
        /// Raised before validation in the master ValidateRow handlers, whichever validator runs
        /// after it.
        /// </summary>
        private event ProcessCurrentMasterRecordEventHandler ProcessCurrentMasterRecordEvent;

        private event ProcessCurrentDetailRecordEventHandler ProcessCurrentDetailRecordEvent;

        /// <summary>
        /// Gets the focused row and a CancelEventArgs that starts uncancelled. Setting Cancel stops
        /// the deletion of every selected row, not just the focused one.
        /// </summary>
        private event DeleteRowEventHandler DeleteRowEvent;

        private event MasterCellValueChangedEventHandler MasterCellValueChangedEvent;

        private event DetailCellValueChangedEventHandler DetailCellValueChangedEvent;

        private event MasterCustomColumnDisplayTextEventHandler MasterCustomColumnDisplayTextEvent;

        private event DetailCustomColumnDisplayTextEventHandler DetailCustomColumnDisplayTextEvent;

        private event MasterRowCellStyleEventHandler MasterRowCellStyleEvent;

        private event DetailRowCellStyleEventHandler DetailRowCellStyleEvent;

        private event MasterRowStyleEventHandler MasterRowStyleEvent;

        private event DetailRowStyleEventHandler DetailRowStyleEvent;

        private event MasterCustomRowCellEditForEditingEventHandler MasterCustomRowCellEditForEditingEvent;

        private event DetailCustomRowCellEditForEditingEventHandler DetailCustomRowCellEditForEditingEvent;

        private event DetailRowClickEventHandler DetailRowClickEvent;


        private event MasterRowClickEventHandler MasterRowClickEvent;

        /// <summary>
        /// When it has subscribers, GridControl1_ViewRegistered skips its own step that applies
        /// detail-level rights.
        /// </summary>
        private event AfterViewRegisteredEventHandler AfterViewRegisteredEvent;

        private event AfterLoadEventHandler AfterLoadEvent;

        private event MainContextMenuBeforePopupEventHandler MainContextMenuBeforePopupEvent;

        /// <summary>
        /// Used only when PL is null and read access is granted. A subscriber should fill Dataset,
        /// because InitGrid reads Dataset.Tables right after this event returns.
        /// </summary>
        public event InitDataExtEventHandler InitDataExt
        {
            add => this.InitDataExtEvent += value;
            remove => this.InitDataExtEvent -= value;
        }

        public event ValidateDataExtEventHandler ValidateDataExt
        {
            add => this.ValidateDataExtEvent += value;
            remove => this.ValidateDataExtEvent -= value;
        }

        public event ProcessDataExtEventHandler ProcessDataExt
        {
            add => this.ProcessDataExtEvent += value;
            remove => this.ProcessDataExtEvent -= value;
        }

        public event SaveDataExtEventHandler SaveDataExt
        {
            add => this.SaveDataExtEvent += value;
            remove => this.SaveDataExtEvent -= value;
        }

        /// <summary>
        /// AfterSave is raised with no arguments once a save has succeeded; see SaveCommand for
        /// when that counts as success.
        /// </summary>
        public event AfterSaveEventHandler AfterSave
        {
            add => this.AfterSaveEvent += value;
            remove => this.AfterSaveEvent -= value;
        }

        public event DeleteDataExtEventHandler DeleteDataExt
        {
            add => this.DeleteDataExtEvent += value;
            remove => this.DeleteDataExtEvent -= value;
        }

        public event DisplayExtEventHandler DisplayExt
        {
            add => this.DisplayExtEvent += value;
            remove => this.DisplayExtEvent -= value;
        }

        public event ValidateMasterRowEventHandler ValidateMasterRow
        {
            add => this.ValidateMasterRowEvent += value;
            remove => this.ValidateMasterRowEvent -= value;
        }

        public event ValidateDetailRowEventHandler ValidateDetailRow
        {
            add => this.ValidateDetailRowEvent += value;
            remove => this.ValidateDetailRowEvent -= value;
        }

        public event InitNewMasterRowEventHandler InitNewMasterRow
        {
            add => this.InitNewMasterRowEvent += value;
            remove => this.InitNewMasterRowEvent -= value;
        }

        public event InitNewDetailRowEventHandler InitNewDetailRow
        {
            add => this.InitNewDetailRowEvent += value;
            remove => this.InitNewDetailRowEvent -= value;
        }

        public event ShownMasterEditorEventHandler ShownMasterEditor
        {
            add => this.ShownMasterEditorEvent += value;
            remove => this.ShownMasterEditorEvent -= value;
        }

        public event ShownDetailEditorEventHandler ShownDetailEditor
        {
            add => this.ShownDetailEditorEvent += value;
            remove => this.ShownDetailEditorEvent -= value;
        }

        public event HiddenMasterEditorEventHandler HiddenMasterEditor
        {
            add => this.HiddenMasterEditorEvent += value;
            remove => this.HiddenMasterEditorEvent -= value;
        }

        public event HiddenDetailEditorEventHandler HiddenDetailEditor
        {
            add => this.HiddenDetailEditorEvent += value;
            remove => this.HiddenDetailEditorEvent -= value;
        }

        public event ProcessCurrentMasterRecordEventHandler ProcessCurrentMasterRecord
        {
            add => this.ProcessCurrentMasterRecordEvent += value;
            remove => this.ProcessCurrentMasterRecordEvent -= value;
        }

        public event ProcessCurrentDetailRecordEventHandler ProcessCurrentDetailRecord
        {
            add => this.ProcessCurrentDetailRecordEvent += value;
            remove => this.ProcessCurrentDetailRecordEvent -= value;
        }

        /// <summary>
        /// Raised from DeleteCurrentRows for both master and detail views, whether the deletion
        /// comes from the navigator, the Delete key or the context menu.
        /// </summary>
        public event DeleteRowEventHandler DeleteRow
        {
            add => this.DeleteRowEvent += value;
            remove => this.DeleteRowEvent -= value;
        }

        public event MasterCellValueChangedEventHandler MasterCellValueChanged
        {
            add => this.MasterCellValueChangedEvent += value;
            remove => this.MasterCellValueChangedEvent -= value;
        }

        public event DetailCellValueChangedEventHandler DetailCellValueChanged
        {
            add => this.DetailCellValueChangedEvent += value;
            remove => this.DetailCellValueChangedEvent -= value;
        }

        public event MasterCustomColumnDisplayTextEventHandler MasterCustomColumnDisplayText
        {
            add => this.MasterCustomColumnDisplayTextEvent += value;
            remove => this.MasterCustomColumnDisplayTextEvent -= value;
        }

        public event DetailCustomColumnDisplayTextEventHandler DetailCustomColumnDisplayText
        {
            add => this.DetailCustomColumnDisplayTextEvent += value;
            remove => this.DetailCustomColumnDisplayTextEvent -= value;
        }

        public event MasterRowCellStyleEventHandler MasterRowCellStyle
        {
            add => this.MasterRowCellStyleEvent += value;
            remove => this.MasterRowCellStyleEvent -= value;
        }

        public event DetailRowCellStyleEventHandler DetailRowCellStyle
        {
            add => this.DetailRowCellStyleEvent += value;
            remove => this.DetailRowCellStyleEvent -= value;
        }

        public event MasterRowStyleEventHandler MasterRowStyle
        {
            add => this.MasterRowStyleEvent += value;
            remove => this.MasterRowStyleEvent -= value;
        }

        public event DetailRowStyleEventHandler DetailRowStyle
        {
            add => this.DetailRowStyleEvent += value;
            remove => this.DetailRowStyleEvent -= value;
        }

        public event MasterCustomRowCellEditForEditingEventHandler MasterCustomRowCellEditForEditing
        {
            add => this.MasterCustomRowCellEditForEditingEvent += value;
            remove => this.MasterCustomRowCellEditForEditingEvent -= value;
        }

        public event DetailCustomRowCellEditForEditingEventHandler DetailCustomRowCellEditForEditing
        {
            add => this.DetailCustomRowCellEditForEditingEvent += value;
            remove => this.DetailCustomRowCellEditForEditingEvent -= value;
        }

        public event DetailRowClickEventHandler DetailRowClick
        {
            add => this.DetailRowClickEvent += value;
            remove => this.DetailRowClickEvent -= value;
        }

        public event MasterRowClickEventHandler MasterRowClick
        {
            add => this.MasterRowClickEvent += value;
            remove => this.MasterRowClickEvent -= value;
        }

        /// <summary>
        /// While any handler is attached here, detail views registered by the grid get no automatic
        /// rights from FormCtrlCD.
        /// </summary>
        public event AfterViewRegisteredEventHandler AfterViewRegistered
        {
            add => this.AfterViewRegisteredEvent += value;
            remove => this.AfterViewRegisteredEvent -= value;
        }

        /// <summary>
        /// Raised at the end of GridExtPL_Load, after the grid has been built. After it returns,
        /// the new-item row is set again from AllowCreate.
        /// </summary>
        public event AfterLoadEventHandler AfterLoad
        {
            add => this.AfterLoadEvent += value;
            remove => this.AfterLoadEvent -= value;
        }

        public event MainContextMenuBeforePopupEventHandler MainContextMenuBeforePopup
        {
            add => this.MainContextMenuBeforePopupEvent += value;
            remove => this.MainContextMenuBeforePopupEvent -= value;
        }
        #endregion

        #region property interface

        /// <summary>
        /// The command interface's CtrlName reads and writes the same storage as FormCtrlCD.
        /// </summary>
        string IReloadCommand.CtrlName
        {
            get => this.FormCtrlCD;
            set => this.FormCtrlCD = value;
        }

        /// <summary>
        /// When non-blank, InitGridExt first denies every right and then grants back only what the
        /// metaquery access found for this code allows. GridControl1_ViewRegistered applies the
        /// same scheme to each detail view.
        /// </summary>
        public string FormCtrlCD { get; set; }

        #endregion

        #region property

        /// <summary>
        /// Created empty in the constructor. When PL is set, it is replaced by PL.Dataset on every
        /// load. Table 0 is the master; child tables are looked up by the QueryName of each child
        /// display row.
        /// </summary>
        public DataSet Dataset { get; set; }

        /// <summary>
        /// All four rights start true in the constructor and are reset by InitGridExt when
        /// FormCtrlCD is set. InitMainView copies them onto the master table's DefaultView, and
        /// AllowCreate also decides whether the master new-item row is shown.
        /// </summary>
        public bool AllowCreate;

        public bool AllowRead;

        public bool AllowUpdate;

        public bool AllowDelete;

        /// <summary>
        /// Meant for a focused detail view. It casts the focused view's ParentView to GridView and
        /// returns that view's focused row, so the focused view must have a GridView parent.
        /// </summary>
        public DataRow ParentSelectedDataRow
        {
            get
            {
                var parent = (GridView)this.GridControl1.FocusedView.ParentView;
                return parent.GetFocusedDataRow();
            }
        }

        /// <summary>
        /// When set, PL does the loading (InitData, then its Dataset is taken), master validation
        /// (ValidateRow) and saving (Save). When null, the corresponding *Ext events do those jobs
        /// instead. Dispose disposes PL.
        /// </summary>
        public PLBase PL
        {
            get;
            set;
        }

        /// <summary>
        /// Holds custom context-menu entries that callers add. Both menus show nothing at all while
        /// this list is null. When shown, DefaultActionOptionList entries come first and are
        /// followed by the entries from this list that match the view.
        /// </summary>
        public ActionOptionList GridActionOptionList { get; set; }
        public ActionOptionList DefaultActionOptionList { get; set; }
        public GridViewMenu GridContextMenu { get; set; }

        /// <summary>
        /// Overwritten by InitGrid with the name of table 0 each time the grid is built.
        /// </summary>
        public string MainQueryName { get; set; }

        /// <summary>
        /// Selects where column metadata comes from: AppManager.GetUserColumnSecurity for the
        /// current user when true, the table's own MetaData when false.
        /// </summary>
        public bool SecureGrid { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Sets up the control in this order: InitializeComponent creates GridControl1 before
        /// ForceInitialize and the navigator hook need it; the rights default to allowed; three
        /// shared editors are registered with the grid; an empty DataSet is created; and the
        /// default menu options are built. Dispose later unhooks the navigator handler.
        /// </summary>
        public GridLayoutPL()
        {
            this.InitializeComponent();
            this.GridControl1.ForceInitialize();
            // Routes the navigator's Remove button through DeleteCurrentRows so the rights checks
            // and the DeleteRow event apply to it.
            this.GridControl1.EmbeddedNavigator.ButtonClick += this.GridControl1_EmbeddedNavigator_ButtonClick;

            this.AllowCreate = true;
            this.AllowRead = true;
            this.AllowUpdate = true;
            this.AllowDelete = true;

            // One editor of each kind is shared by every column of that kind across all views.
            // InitMainView and InitAndLinkDetailViewProperty overwrite its format strings for each
            // metadata row, so the DateTime or Numeric column processed last sets the format that
            // all such columns share.
            this.timeEdit = new RepositoryItemTimeEdit();
            this.calcEdit = new RepositoryItemCalcEdit();
            this.memoEdit = new RepositoryItemMemoEdit();

            // The memo editor wraps words. It is used for columns whose format id marks an
            // external editor.
            this.memoEdit.WordWrap = true;
            this.GridControl1.RepositoryItems.Add(this.timeEdit);
            this.GridControl1.RepositoryItems.Add(this.calcEdit);
            this.GridControl1.RepositoryItems.Add(this.memoEdit);

            // Stays empty until loading replaces it, either with PL.Dataset or with what
            // InitDataExt subscribers put in.
            this.Dataset = new DataSet("GridExtPL");
            this.InitActionOption();
        }

        #endregion

        #region Init & Reload Grid

        /// <summary>
        /// Resolves rights, loads data and builds the grid, all between BeginUpdate and EndUpdate
        /// so the grid repaints once at the end. For example, with FormCtrlCD set and PL null, no
        /// metaquery is looked up, all four rights stay false, nothing is loaded, and InitGrid runs
        /// on the existing Dataset. For the empty DataSet from the constructor, that builds
        /// nothing.
        /// </summary>
        public void InitGridExt(bool withChild = true)
        {
            MetaQueryAccess MQA = null;

            string mqname = null;

            // Must be paired with the EndUpdate at the end. InitGrid catches its own exceptions,
            // so they do not skip EndUpdate.
            this.GridControl1.BeginUpdate();

            //Read From Security User
            if (!string.IsNullOrWhiteSpace(this.FormCtrlCD))
            {
                // Once a form control code is given, rights are denied unless the lookup below
                // finds a non-blank metaquery name for this code and PL.QueryName.
                this.AllowRead = false;
                this.AllowUpdate = false;
                this.AllowDelete = false;
                this.AllowCreate = false;

                if (this.PL != null)
                {
                    // The lookup needs PL for the query name. Without PL, the rights stay denied.
                    mqname = AppManager.GetControlMqFromForm(this.FormCtrlCD, this.PL.QueryName);
                    if (!string.IsNullOrWhiteSpace(mqname))
                    {
                        MQA = new MetaQueryAccess(mqname);
                        if (MQA != null)
                        {
                            // Replaces all four rights with the values from the metaquery access
                            // record.
                            this.AllowRead = Convert.ToBoolean(MQA.AllowRead);
                            this.AllowUpdate = MQA.AllowUpdate;
                            this.AllowDelete = MQA.AllowDelete;
                            this.AllowCreate = MQA.AllowCreate;
                        }
                    }
                }
            }

            // With read denied, no data is loaded, but InitGrid still runs on whatever Dataset
            // currently holds.
            if (this.AllowRead)
            {
                if (this.PL != null)
                {
                    // PL.InitData receives withChild. PL.Dataset then becomes this control's
                    // Dataset, which InitGrid binds.
                    PL.InitData(withChild);
                    this.Dataset = this.PL.Dataset;
                }
                else
                {
                    // The fallback path when there is no PL. The subscriber is handed this control
                    // so it can set Dataset.
                    if (this.InitDataExtEvent != null)
                        this.InitDataExtEvent(this, withChild);
                }
            }

            // Always runs, whatever the rights are, so the columns and levels are rebuilt on every
            // call.
            this.InitGrid();
            this.GridControl1.EndUpdate();
        }

        /// <summary>
        /// Handles only the Remove button. Setting Handled keeps the navigator from also deleting
        /// the row by its own logic after DeleteCurrentRows has run.
        /// </summary>
        private void GridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                this.DeleteCurrentRows();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Clears the level tree, binds table 0 as the master, builds its columns, and then adds
        /// one detail level per child display-query row. Any exception, such as a metadata column
        /// missing from a detail table, is shown in a message window and stops the build where it
        /// occurred.
        /// </summary>
        private void InitGrid()
        {
            MetaDataTable tableMeta = null;
            string rel = "";
            string parRel = "";
            string columnParent = null;
            int level;

            try
            {
                //Clear nodes
                this.GridControl1.LevelTree.Nodes.Clear();

                // With no DataSet or no tables, the level tree is left empty and nothing is bound.
                if (this.Dataset != null && this.Dataset.Tables.Count > 0)
                {
                    this.MainQueryName = this.Dataset.Tables[0].TableName;
                    // The cast requires table 0 to be a MetaDataTable. Any other table throws
                    // here, and the catch below shows the error.
                    this.MetaDataTable = (MetaDataTable)this.Dataset.Tables[0];
                    this.GridControl1.DataSource = this.Dataset.Tables[0];
                    this.InitMainView();

                    // LoadWithChilds turns the creation of detail levels on or off. It is also the
                    // withChild value that Load and reload pass in.
                    if (LoadWithChilds)
                    {
                        // Each child display row gives the detail table's QueryName, its parent
                        // relation, its own relation and its depth in MetaqueryLevel. A level-2
                        // row finds its parent only when a level-1 row for that parent was
                        // processed earlier, so the rows need to be in that order.
                        foreach (DataRow dr in this.MetaDataTable.MetaCommand.GetChildDisplayQuery().Rows)
                        {
                            tableMeta = (MetaDataTable)this.Dataset.Tables[dr["QueryName"].ToString()];
                            parRel = dr["ParentRelation"].ToString();
                            rel = dr["Relation"].ToString();
                            columnParent = dr["Relation"].ToString();
                            level = Convert.ToInt32(dr["MetaqueryLevel"]);
                            this.InitAndLinkDetailViewProperty(parRel, rel, tableMeta, level);
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Shows the error with OK and Cancel buttons. The returned choice is not used.
                MessageWindow.ShowMessage(x, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
            
        }

        /// <summary>
        /// Creates a GridView for one child relation, adds it to the level tree under relationName,
        /// and shapes its columns from the metadata rows. relationName serves as the level node's
        /// key, and the grid binds that level through a DataSet relation of the same name. view.Tag
        /// holds the table name, which the detail context menu, the Ctrl+Alt shortcuts and
        /// GridControl1_ViewRegistered read.
        /// </summary>
        private void InitAndLinkDetailViewProperty(string parentRelation, string relationName, MetaDataTable table, int level)
        {
            var view = new GridView(this.GridControl1);
            GridColumn newColumn = null;
            bool visible = false;
            GridLevelNode node = null;
            GridLevelNode childNode;

            DataTable tableSecure = null;

            string metaColumnName = "";

            view.Name = relationName;

            // Level 1 hangs directly under the master. Any other level is attached under
            // parentRelation.
            if (level == 1)
            {
                // create a top-level relation
                this.GridControl1.LevelTree.Nodes.Add(relationName, view);
            }
            else
            {
                //create a detail level relation
                if (this.GridControl1.LevelTree.Nodes.Contains(parentRelation))
                {
                    // Only the top-level node collection is searched for parentRelation. A view
                    // whose parent is not a level-1 relation is still configured below but is
                    // never linked into the tree.
                    node = this.GridControl1.LevelTree.Nodes[parentRelation];
                    childNode = node.Nodes.Add(relationName, view);
                }
            }

            // Merging starts off and is turned on below as soon as any column's pMerge is true.
            view.OptionsView.AllowCellMerge = false;
            view.OptionsView.ShowFooter = false;

            //Replace from Meta Query Table Name from Relation Name
            view.Tag = table.TableName;

            //Generate Column
            view.PopulateColumns(table);

            // Before this, PopulateColumns created one column per data column of the table. The
            // metadata rows below only adjust those columns.
            if (SecureGrid)
            {
                tableSecure = AppManager.GetUserColumnSecurity(table.TableName, AppManager.UserID);
            }
            else
            {
                tableSecure = table.MetaData;
            }

            // Gives the metadata table the data table's name. When SecureGrid is false, this
            // renames table.MetaData itself.
            tableSecure.TableName = table.TableName;

            //Proses Detail bsumber pada metacolumn metaquery detail
            foreach (DataRow row in tableSecure.Rows)
            {
                metaColumnName = row["ColumnName"].ToString();
                // A pVisible of 0 hides the column; any other number shows it.
                visible = Convert.ToInt32(row["pVisible"]) == 0 ? false : true;

                // Column lookup by name is case-sensitive. A metadata row with no matching column
                // in the view throws, and InitGrid shows the error and aborts the rest of the
                // build.
                newColumn = view.Columns[metaColumnName];
                if (newColumn != null)
                {
                    newColumn.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                    newColumn.Caption = row["pCaption"].ToString();
                    newColumn.Visible = visible;
                    newColumn.Width = Convert.ToInt32(row["pWidth"]);
                    // pLocked true makes the column read-only. pLocked false lets it be edited.
                    newColumn.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["pLocked"]);

                    // A blank pBackColor keeps the default colour. Otherwise its absolute value is
                    // read as an OLE colour: -255 becomes 255, which FromOle reads as pure red,
                    // because the low byte holds the red component.
                    if (!string.IsNullOrEmpty(row["pBackColor"].ToString().Trim()))
                    {
                        newColumn.AppearanceCell.BackColor =
                            ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(row["pBackColor"])));
                    }

                    //apply merge
                    if (Convert.ToBoolean(row["pMerge"]))
                    {
                        // A single merge column is enough to turn on merging for the whole view.
                        // Columns without pMerge still opt out individually.
                        view.OptionsView.AllowCellMerge = true;
                        newColumn.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    }
                    else
                    {
                        newColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    }

                    // A pGroupByOrder above 0 groups by this column at that index. A value of 0 or
                    // below leaves it ungrouped.
                    if (Convert.ToInt32(row["pGroupByOrder"]) > 0)
                    {
                        newColumn.GroupIndex = Convert.ToInt32(row["pGroupByOrder"]);
                    }

                    newColumn.ToolTip = row["pToolTip"].ToString();

                    // Stored in a shared field and overwritten for every row. Only the DateTime
                    // and Numeric results choose an editor below.
                    this.formatType = DevExGridHelper.GetFormatType(row);
                    if (this.formatType == FormatType.DateTime)
                    {
                        // The time editor's display, edit format and mask all take pNumberFormat,
                        // and the column is pointed at the one shared time editor.
                        this.timeEdit.DisplayFormat.FormatType = this.formatType;
                        this.timeEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        this.timeEdit.EditFormat.FormatType = this.formatType;
                        this.timeEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                        this.timeEdit.EditMask = row["pNumberFormat"].ToString();
                        newColumn.ColumnEdit = this.timeEdit;
                    }

                    if (this.formatType == FormatType.Numeric)
                    {
                        //Numeric Calcedit
                        this.calcEdit.EditFormat.FormatType = FormatType.Numeric;
                        // Numeric columns get the shared calculator editor, with pNumberFormat as
                        // both display and edit format.
                        this.calcEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                        this.calcEdit.DisplayFormat.FormatType = FormatType.Numeric;
                        this.calcEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        newColumn.ColumnEdit = this.calcEdit;
                    }

                    // Checked after the type-based choices, so an external-editor format id
                    // overrides them with the memo editor. A non-null value must be a Guid for the
                    // cast to succeed.
                    if (row["pNumberFormatID_FK"] != System.DBNull.Value)
                    {
                        if (((Guid)row["pNumberFormatID_FK"]) == IdRepository.META_NUMBERFORMAT_EXTERNALEDITOR)
                        {
                            newColumn.ColumnEdit = this.memoEdit;
                        }
                    }

                    // The column's own display format is set for every type, from the same
                    // pNumberFormat string.
                    newColumn.DisplayFormat.FormatType = this.formatType;
                    newColumn.DisplayFormat.FormatString = row["pNumberFormat"].ToString();

                    // Clears any summary first, so the helper decides whether the column has one
                    // at all.
                    newColumn.SummaryItem.SummaryType = SummaryItemType.None;
                    DevExGridHelper.AssignCustomSummaryProperties(view, newColumn, row);

                }
                else
                {
                    throw new Exception(string.Format("MetaColumn: [{0}], Not found in MetaCommand.SqlStatement [{1}] (Case-sensitive)", metaColumnName, table.TableName));
                }
            }
            // View options that apply to every detail level. New rows appear at the top, and
            // GridControl1_ViewRegistered may hide that row later according to rights.
            view.HorzScrollVisibility = ScrollVisibility.Always;
            view.OptionsDetail.EnableDetailToolTip = true;
            view.OptionsDetail.AllowExpandEmptyDetails = true;

            view.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            view.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            view.OptionsFilter.UseNewCustomFilterDialog = true;
            view.OptionsView.ColumnAutoWidth = false;
            view.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            view.OptionsView.ShowAutoFilterRow = true;
            view.OptionsView.ShowChildrenInGroupPanel = true;
            view.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
            // The caption shown for this level is the detail MetaCommand's caption.
            view.ViewCaption = table.MetaCommand.Caption;
            view.OptionsView.RowAutoHeight = true;
            view.OptionsSelection.MultiSelect = true;
            view.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;

            // The helper receives the view, the table and the grid. It runs after the columns
            // exist, because it works on the configured view.
            DevExGridHelper.AssignLKP(view, table, this.GridControl1);
            // Disposes the metadata table used above. When SecureGrid is false, that is
            // table.MetaData itself.
            tableSecure.Dispose();

        }

        /// <summary>
        /// Rebuilds the main view's columns from the master table's metadata and copies the rights
        /// onto the master DefaultView. Unlike the detail builder, it adds columns by field name
        /// instead of populating them from the table. The main view is cast to LayoutView for
        /// AssignLKP, so MainView must be a LayoutView when this runs; the designer sets
        /// LayoutView1 as MainView.
        /// </summary>
        private void InitMainView()
        {
            bool visible = false;
            var viewInfo = (ColumnView)this.GridControl1.MainView;
            GridColumn newColumn = null;

            DataTable tableSecure = null;
            string metaColumnName = "";

            // Existing columns are dropped so that a reload does not duplicate them.
            viewInfo.Columns.Clear();

            // The GridView1 merge flag starts off and is turned on by any pMerge column below.
            this.GridView1.OptionsView.AllowCellMerge = false;
            if (SecureGrid)
            {
                tableSecure = AppManager.GetUserColumnSecurity(this.MetaDataTable.TableName, AppManager.UserID);
            }
            else
            {
                tableSecure = this.MetaDataTable.MetaData;
            }

            // The rights are applied through the master table's DefaultView, which is the view a
            // grid bound to that table reads from. The grid therefore blocks editing, deleting and
            // adding when these flags are false.
            this.MetaDataTable.DefaultView.AllowEdit = this.AllowUpdate;
            this.MetaDataTable.DefaultView.AllowDelete = this.AllowDelete;
            this.MetaDataTable.DefaultView.AllowNew = this.AllowCreate;

            foreach (DataRow row in tableSecure.Rows)
            {
                metaColumnName = row["ColumnName"].ToString();
                visible = Convert.ToInt32(row["pVisible"]) == 0 ? false : true;

                // AddField creates a column for the field name given. No check here requires the
                // field to exist in the table.
                newColumn = viewInfo.Columns.AddField(metaColumnName);
                newColumn.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                newColumn.Caption = row["pCaption"].ToString();
                newColumn.Visible = visible;
                newColumn.Width = Convert.ToInt32(row["pWidth"]);
                newColumn.OptionsColumn.AllowEdit = !Convert.ToBoolean(row["pLocked"]);
                newColumn.ToolTip = row["pToolTip"].ToString();

                if (!string.IsNullOrEmpty(row["pBackColor"].ToString().Trim()))
                {
                    newColumn.AppearanceCell.BackColor = ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(row["pBackColor"])));
                }

                if (Convert.ToBoolean(row["pMerge"]))
                {
                    this.GridView1.OptionsView.AllowCellMerge = true;
                    newColumn.OptionsColumn.AllowMerge = DefaultBoolean.True;
                }
                else
                {
                    newColumn.OptionsColumn.AllowMerge = DefaultBoolean.False;
                }

                // A grouped master column is also sorted ascending by its display text, with
                // SortIndex equal to its group order. For example, pGroupByOrder 2 gives
                // GroupIndex 2 and SortIndex 2.
                if (Convert.ToInt32(row["pGroupByOrder"]) > 0)
                {
                    newColumn.GroupIndex = Convert.ToInt32(row["pGroupByOrder"]);
                    newColumn.SortIndex = Convert.ToInt32(row["pGroupByOrder"]);
                    newColumn.SortOrder = ColumnSortOrder.Ascending;
                    newColumn.SortMode = ColumnSortMode.DisplayText;
                }

                // Same format handling as for detail columns. It writes into the same shared
                // editors, so their last settings come from whichever view was built last.
                this.formatType = DevExGridHelper.GetFormatType(row);
                if (this.formatType == FormatType.DateTime)
                {
                    this.timeEdit.DisplayFormat.FormatType = this.formatType;
                    this.timeEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                    this.timeEdit.EditFormat.FormatType = this.formatType;
                    this.timeEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                    this.timeEdit.EditMask = row["pNumberFormat"].ToString();
                    newColumn.ColumnEdit = this.timeEdit;
                }

                if (this.formatType == FormatType.Numeric)
                {
                    //Numeric Calcedit
                    this.calcEdit.EditFormat.FormatType = FormatType.Numeric;
                    // Numeric master columns use the shared calculator editor with pNumberFormat
                    // applied.
                    this.calcEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                    this.calcEdit.DisplayFormat.FormatType = FormatType.Numeric;
                    this.calcEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                    newColumn.ColumnEdit = this.calcEdit;


                }

                // The external-editor id overrides the type-based editor choice with the memo
                // editor.
                if (row["pNumberFormatID_FK"] != System.DBNull.Value)
                {
                    if (((Guid)row["pNumberFormatID_FK"]) == IdRepository.META_NUMBERFORMAT_EXTERNALEDITOR)
                    {
                        newColumn.ColumnEdit = this.memoEdit;
                    }
                }

                newColumn.DisplayFormat.FormatType = this.formatType;
                newColumn.DisplayFormat.FormatString = row["pNumberFormat"].ToString();

                // Summary settings go to GridView1, while the column belongs to the main view.
                DevExGridHelper.AssignCustomSummaryProperties(this.GridView1, newColumn, row);
            }

            // GridView1 is tagged with the master table name. The main-view menu filter, the Excel
            // export file name and the Ctrl+Alt shortcuts read this Tag.
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "ParentView";
            this.GridView1.Tag = this.MetaDataTable.TableName;

            this.GridView1.HorzScrollVisibility = ScrollVisibility.Always;
            this.GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.GridView1.OptionsDetail.EnableDetailToolTip = true;
            this.GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            this.GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;

            // The new-item row is shown at the top only with create rights. GridExtPL_Load sets
            // this again after AfterLoad, and SetListlike turns it off.
            if (this.AllowCreate)
            {
                this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            }
            else
            {
                this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }

            this.GridView1.OptionsView.ShowAutoFilterRow = true;
            this.GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            this.GridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;

            this.GridView1.OptionsView.RowAutoHeight = true;

            // The master caption is the caption of table 0's MetaCommand.
            this.GridView1.ViewCaption = this.MetaDataTable.MetaCommand.Caption;
            DevExGridHelper.AssignLKP((LayoutView)viewInfo, this.MetaDataTable, this.GridControl1);

            // Subscribers get a last chance to adjust GridView1 with the same metadata table,
            // before that table is disposed.
            if (this.DisplayExtEvent != null)
                this.DisplayExtEvent(this.GridView1, tableSecure);

            tableSecure.Dispose();
        }

        /// <summary>
        /// The designer wires this to LayoutView1.CellValueChanged, and LayoutView_CellValueChanged
        /// forwards to the same event, so both master views report through MasterCellValueChanged.
        /// </summary>
        public void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.MasterCellValueChangedEvent != null)
            {
                if (this.MasterCellValueChangedEvent != null)
                    this.MasterCellValueChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// The designer wires this to LayoutView1.InitNewRow. With no subscriber, the master's GUID
        /// field in the new row gets a fresh Guid so the row has a key. With a subscriber, only the
        /// subscriber runs.
        /// </summary>
        public void GridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (this.InitNewMasterRowEvent == null)
            {
                var view = (ColumnView)sender;
                view.SetRowCellValue(e.RowHandle, view.Columns[MetaDataTable.MetaCommand.GUIDField], Guid.NewGuid());
            }
            else
            {
                if (this.InitNewMasterRowEvent != null)
                    this.InitNewMasterRowEvent(sender, e);
            }
        }

        /// <summary>
        /// Attached to each focused detail view by GridControl1_FocusedViewChanged. It only
        /// forwards to DetailCellValueChanged.
        /// </summary>
        public void DetailView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (this.DetailCellValueChangedEvent != null)
            {
                if (this.DetailCellValueChangedEvent != null)
                    this.DetailCellValueChangedEvent(sender, e);
            }
        }

        /// <summary>
        /// Without a subscriber, it finds the detail table from the new focused row's table and
        /// writes a fresh Guid into that table's GUID column. This works for any detail level
        /// because the GUID column name comes from the row's own MetaCommand.
        /// </summary>
        public void DetailView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (this.InitNewDetailRowEvent == null)
            {
                var view = (GridView)sender;
                var focusedRow = view.GetFocusedDataRow();
                var detailTable = (MetaDataTable)focusedRow.Table;
                view.SetRowCellValue(e.RowHandle, view.Columns[detailTable.MetaCommand.GUIDField], Guid.NewGuid());
            }
            else
            {
                if (this.InitNewDetailRowEvent != null)
                    this.InitNewDetailRowEvent(sender, e);
            }
        }

        #endregion

        #region save

        /// <summary>
        /// First commits the open editor and the current row of the focused view, so a pending edit
        /// reaches the DataSet, and is validated, before HasErrors is checked. Any row error blocks
        /// the save and gives false. Exceptions are shown and give false. The wait cursor is always
        /// reset in finally.
        /// </summary>
        public bool SaveCommand()
        {
            var result = true;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                this.GridControl1.FocusedView.CloseEditor();
                this.GridControl1.FocusedView.UpdateCurrentRow();
                this.Refresh();

                // HasErrors covers every table in the DataSet, so an error left on any row, master
                // or detail, blocks the save.
                if (!this.Dataset.HasErrors)
                {
                    if (this.PL != null)
                    {
                        result = this.PL.Save();
                        // The data source is refreshed after PL.Save so the grid shows the saved
                        // state. This happens whatever Save returned.
                        this.GridControl1.RefreshDataSource();
                    }
                    else
                    {
                        // Without PL, the three hooks run in this fixed order, and result stays
                        // true unless one of them throws.
                        if (this.ValidateDataExtEvent != null)
                            this.ValidateDataExtEvent();

                        if (this.ProcessDataExtEvent != null)
                            this.ProcessDataExtEvent();

                        if (this.SaveDataExtEvent != null)
                            this.SaveDataExtEvent();
                    }

                    if (result)
                    {
                        if (this.AfterSaveEvent != null)
                            this.AfterSaveEvent();
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception x)
            {
                result = false;
                MessageWindow.ShowMessage(x, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            return result;
        }

        #endregion

        #region Event Grid

        /// <summary>
        /// Keeps DetailView or LayoutView pointed at the view that last received focus and attaches
        /// the detail or card handlers to it, once: each is removed before it is added. The row-focus
        /// handlers below read these fields, not the sender.
        /// </summary>
        public void GridControl1_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            // Calls with no view are ignored.
            if (e.View != null)
            {
                // Only detail GridViews get the handlers below. GridView1 has its handlers wired
                // in the designer instead.
                if (this.GridControl1.FocusedView is GridView)
                {
                    if (((DevExpress.XtraGrid.Views.Grid.GridView)e.View).IsDetailView)
                    {
                        this.DetailView = (GridView)this.GridControl1.FocusedView;

                        this.DetailView.CellValueChanged -= this.DetailView_CellValueChanged;
                        this.DetailView.CellValueChanged += this.DetailView_CellValueChanged;
                        this.DetailView.InitNewRow -= this.DetailView_InitNewRow;
                        this.DetailView.InitNewRow += this.DetailView_InitNewRow;
                        this.DetailView.ShownEditor -= this.DetailView_ShownEditor;
                        this.DetailView.ShownEditor += this.DetailView_ShownEditor;
                        this.DetailView.HiddenEditor -= this.DetailView_HiddenEditor;
                        this.DetailView.HiddenEditor += this.DetailView_HiddenEditor;
                        this.DetailView.InvalidRowException -= this.detailView_InvalidRowException;
                        this.DetailView.InvalidRowException += this.detailView_InvalidRowException;
                        this.DetailView.ValidateRow -= this.detailView_ValidateRow;
                        this.DetailView.ValidateRow += this.detailView_ValidateRow;

                        this.DetailView.RowCellStyle -= this.DetailView_RowCellStyle;
                        this.DetailView.RowCellStyle += this.DetailView_RowCellStyle;
                        this.DetailView.CustomColumnDisplayText -= this.DetailView_CustomColumnDisplayText;
                        this.DetailView.CustomColumnDisplayText += this.DetailView_CustomColumnDisplayText;
                        this.DetailView.FocusedRowChanged -= this.DetailView_FocusedRowChanged;
                        this.DetailView.FocusedRowChanged += this.DetailView_FocusedRowChanged;
                        this.DetailView.RowStyle -= this.DetailView_RowStyle;
                        this.DetailView.RowStyle += this.DetailView_RowStyle;
                        this.DetailView.CustomRowCellEditForEditing -= this.DetailView_CustomRowCellEditForEditing;
                        this.DetailView.CustomRowCellEditForEditing += this.DetailView_CustomRowCellEditForEditing;

                        this.DetailView.RowClick -= this.DetailView_RowClick;
                        this.DetailView.RowClick += this.DetailView_RowClick;
                    }
                }
                else if (this.GridControl1.FocusedView is LayoutView)
                {
                    // Any LayoutView that takes focus is routed to the master events, because card
                    // views here show the master table.
                    this.LayoutView = (LayoutView)this.GridControl1.FocusedView;
                    this.LayoutView.CellValueChanged -= new CellValueChangedEventHandler(this.LayoutView_CellValueChanged);
                    this.LayoutView.CellValueChanged += new CellValueChangedEventHandler(this.LayoutView_CellValueChanged);
                    this.LayoutView.CustomColumnDisplayText -= new CustomColumnDisplayTextEventHandler(this.LayoutView_CustomColumnDisplayText);
                    this.LayoutView.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.LayoutView_CustomColumnDisplayText);
                    this.LayoutView.CustomRowCellEdit -= new LayoutViewCustomRowCellEditEventHandler(this.LayoutView_CustomRowCellEdit);
                    this.LayoutView.CustomRowCellEdit += new LayoutViewCustomRowCellEditEventHandler(this.LayoutView_CustomRowCellEdit);
                    this.LayoutView.FocusedRowChanged -= new FocusedRowChangedEventHandler(this.LayoutView_FocusedRowChanged);
                    this.LayoutView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.LayoutView_FocusedRowChanged);
                    this.LayoutView.HiddenEditor -= new EventHandler(this.LayoutView_HiddenEditor);
                    this.LayoutView.HiddenEditor += new EventHandler(this.LayoutView_HiddenEditor);
                    this.LayoutView.InitNewRow -= new InitNewRowEventHandler(this.LayoutView_InitNewRow);
                    this.LayoutView.InitNewRow += new InitNewRowEventHandler(this.LayoutView_InitNewRow);
                    this.LayoutView.InvalidRowException -= new InvalidRowExceptionEventHandler(this.LayoutView_InvalidRowException);
                    this.LayoutView.InvalidRowException += new InvalidRowExceptionEventHandler(this.LayoutView_InvalidRowException);
                    this.LayoutView.ShownEditor -= new EventHandler(this.LayoutView_ShownEditor);
                    this.LayoutView.ShownEditor += new EventHandler(this.LayoutView_ShownEditor);
                    this.LayoutView.ValidateRow -= new ValidateRowEventHandler(this.LayoutView_ValidateRow);
                    this.LayoutView.ValidateRow += new ValidateRowEventHandler(this.LayoutView_ValidateRow);

                }
            }
        }

        /// <summary>
        /// Delete without Ctrl deletes the selected rows through DeleteCurrentRows. Ctrl+Delete is
        /// excluded.
        /// </summary>
        public void GridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Control)
            {
                this.DeleteCurrentRows();
            }
        }

        /// <summary>
        /// A right click opens a context menu built for the focused view. The view under the
        /// pointer is not used to choose which menu appears.
        /// </summary>
        public void GridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            //Popup menu
            Point pt = default(Point);
            // The hit test runs against the focused view at the click point.
            GridHitInfo hi = null;
            if (e.Button == MouseButtons.Right)
            {
                pt = new Point(e.X, e.Y);
                // Detect the view where a user has clicked the right mouse button
                hi = this.GridControl1.FocusedView.CalcHitInfo(pt) as GridHitInfo;
                // A card of the main LayoutView gives no GridHitInfo: its menu opens at the point.
                if (hi == null && !this.GridControl1.FocusedView.IsDetailView) this.DoShowMainViewMenu(new GridHitInfo { HitPoint = pt });
                // In a grid view, only a click on a row cell opens a menu. The focused view
                // decides whether the detail or the main menu is built.
                if (hi != null)
                {
                    if (hi.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell)
                    {
                        if (this.GridControl1.FocusedView.IsDetailView)
                        {
                            this.DoShowDetailViewMenu(hi);
                        }
                        else
                        {
                            this.DoShowMainViewMenu(hi);
                        }
                    }
                }
            }
        }

        #endregion

        #region  Context Menu

        /// <summary>
        /// Builds a new menu each time on the focused detail view. The default options come first,
        /// then the custom options whose IndentLevelReference equals the view's Tag, which is its
        /// table name. Nothing is shown while GridActionOptionList is null.
        /// </summary>
        private void DoShowDetailViewMenu(GridHitInfo hi)
        {
            // Create an object to display a context menu for the indentifed grid view.
            DXMenuItem item = null;

            // The focused view must be a GridView. The mouse handler calls this only when the
            // focused view is a detail view.
            var view = (GridView)GridControl1.FocusedView;
            string currentOption = string.Empty;

            //Selected Data Rows
            GridSelectedRows se;
            // A single selection object is shared by every custom item. It is refilled with the
            // focused row and the parent's focused row for each item, so every item carries the
            // same pair.
            se = new GridSelectedRows();

            GridContextMenu = new GridViewMenu(view);

            if (GridActionOptionList != null)
            {
                //Default Context
                foreach (var option in DefaultActionOptionList)
                {
                    item = new DXMenuItem(option.OptionTitle, option.EventHandler);

                    switch (option.OptionName)
                    {
                        // Zoom In is enabled only on a detail view that is not zoomed, and Zoom
                        // Out only on a zoomed one. All other default options are always enabled
                        // here.
                        case "ZoomIn": item.Enabled = GridControl1.FocusedView.IsDetailView ? !GridControl1.FocusedView.IsZoomedView : false; break;
                        case "ZoomOut": item.Enabled = GridControl1.FocusedView.IsDetailView ? GridControl1.FocusedView.IsZoomedView : false; break;
                        default: item.Enabled = true; break;
                    }

                    // A separator goes before the first item of each new OptionGroup. With the
                    // defaults, Refresh, Export and Layout View share GridOption, Save starts
                    // DefaultOption, and Zoom In starts DefaultOptionZ. The group carries over
                    // into the custom loop.
                    if (currentOption != option.OptionGroup && currentOption != string.Empty)
                    {
                        item.BeginGroup = true;
                    }
                    currentOption = option.OptionGroup;

                    GridContextMenu.Items.Add(item);
                }

                //Custom Option
                foreach (var option in GridActionOptionList)
                {
                    item = new DXMenuItem(option.OptionTitle, option.EventHandler);

                    se.CurrentSelectedDataRow = view.GetFocusedDataRow();
                    // Reading the parent's focused row is valid here because this menu is built
                    // only for detail views.
                    se.ParentSelectedDataRow = this.ParentSelectedDataRow;

                    item.Tag = se;
                    item.Enabled = option.Enabled;
                    if (item.Tag == null)
                    {
                        item.Enabled = false;
                    }

                    if (currentOption != option.OptionGroup && currentOption != string.Empty)
                    {
                        item.BeginGroup = true;
                    }
                    currentOption = option.OptionGroup;

                    // Custom options are added only when the match is exact. The separator group
                    // above is still updated for options that are skipped.
                    if (option.IndentLevelReference == view.Tag.ToString())
                    {
                        GridContextMenu.Items.Add(item);
                    }
                }

                GridContextMenu.Show(hi.HitPoint);
            }
        }

        /// <summary>
        /// Builds the main-view menu with GridView1 as its view. Default items keep option.Enabled,
        /// and custom items are shown when IndentLevelReference is empty or equals GridView1's Tag.
        /// Nothing is shown while GridActionOptionList is null.
        /// </summary>
        public void DoShowMainViewMenu(GridHitInfo hi)
        {
            // Create an object to display a context menu for the indentifed grid view.
            DXMenuItem item = null;
            string currentOption = string.Empty;

            GridContextMenu = new GridViewMenu(this.GridView1);
            // The BeforePopup relay is attached to each new menu, so MainContextMenuBeforePopup
            // subscribers see every popup.
            GridContextMenu.BeforePopup += new EventHandler(this.MainViewContextMenu_BeforePopup);

            if (GridActionOptionList != null)
            {
                //Default Context
                foreach (var option in DefaultActionOptionList)
                {
                    item = new DXMenuItem(option.OptionTitle, option.EventHandler);
                    item.Enabled = option.Enabled;
                    if (currentOption != option.OptionGroup && currentOption != string.Empty)
                    {
                        item.BeginGroup = true;
                    }
                    currentOption = option.OptionGroup;

                    GridContextMenu.Items.Add(item);
                }

                //Custom Option
                foreach (var option in GridActionOptionList)
                {
                    item = new DXMenuItem(option.OptionTitle, option.EventHandler);
                    // Each custom item is tagged with GridView1's focused row. With no focused
                    // row, the Tag is null and the item is disabled.
                    item.Tag = this.GridView1.GetFocusedDataRow();
                    item.Enabled = option.Enabled;
                    if (item.Tag == null)
                    {
                        item.Enabled = false;
                    }

                    if (currentOption != option.OptionGroup && currentOption != string.Empty)
                    {
                        item.BeginGroup = true;
                    }
                    currentOption = option.OptionGroup;

                    if (string.IsNullOrEmpty(option.IndentLevelReference) || option.IndentLevelReference == this.GridView1.Tag.ToString())
                    {
                        GridContextMenu.Items.Add(item);
                    }
                }

                GridContextMenu.Show(hi.HitPoint);
            }
        }

        /// <summary>
        /// The designer wires this to the control's Load event, so the grid is first built when the
        /// control loads, using LoadWithChilds as withChild.
        /// </summary>
        public void GridExtPL_Load(object sender, EventArgs e)
        {
            this.InitGridExt(this.LoadWithChilds);

            if (this.AfterLoadEvent != null)
            {
                if (this.AfterLoadEvent != null)
                    this.AfterLoadEvent(sender, e);

                // Runs only when AfterLoad has subscribers. It applies AllowCreate again after
                // they return, so any change they make to that right takes effect on the new-item
                // row.
                if (this.AllowCreate)
                {
                    this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
                }
                else
                {
                    this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                }
            }

        }

        #endregion

        #region  Default Context Handler

        /// <summary>
        /// Rebuilds both option lists from scratch, replacing any custom list assigned before the
        /// call. The constructor calls it. Seven default options are added across three groups, and
        /// the two zoom options pass false as a fifth argument.
        /// </summary>
        private void InitActionOption()
        {
            ActionOption opt = null;

            this.GridActionOptionList = new ActionOptionList();

            this.DefaultActionOptionList = new ActionOptionList();

            //Default Menu

            opt = new ActionOption("GridOption", "Refresh", "Refresh Data", this.ContextMenuReloadGrid);
            // Each ActionOption takes the group, the name (matched against the ZoomIn and ZoomOut
            // cases in the detail menu), the title and the click handler.
            this.DefaultActionOptionList.Add(opt);

            //Make Option - Export to Excel
            opt = new ActionOption("GridOption", "ToExcel", "Export to Excel", this.ContextMenuExportToExcel);
            this.DefaultActionOptionList.Add(opt);

            //Make Option - Change To Layout View
            opt = new ActionOption("GridOption", "LayoutView", "Layout View", this.ContextMenuLayoutView);
            this.DefaultActionOptionList.Add(opt);

            //Make Option - Save
            opt = new ActionOption("DefaultOption", "SaveData", "Save", this.ContextMenuSave);
            this.DefaultActionOptionList.Add(opt);

            //Make Option - Delete
            opt = new ActionOption("DefaultOption", "DeleteData", "Delete", this.ContextMenuDelete);
            this.DefaultActionOptionList.Add(opt);

            //Make Option - ZoomIn
            opt = new ActionOption("DefaultOptionZ", "ZoomIn", "Zoom In", this.ContextMenuZoomIn, false);
            // The zoom options act only on detail views. The detail menu computes their enabled
            // state itself, and the main menu uses the value given here.
            this.DefaultActionOptionList.Add(opt);

            //Make Option - ZoomOut
            opt = new ActionOption("DefaultOptionZ", "ZoomOut", "Zoom Out", this.ContextMenuZoomOut, false);
            this.DefaultActionOptionList.Add(opt);

        }

        private void ContextMenuSave(object sender, EventArgs e)
        {
            this.SaveCommand();
        }

        private void ContextMenuDelete(object sender, EventArgs e)
        {
            this.DeleteCurrentRows();
        }

        /// <summary>
        /// For a focused detail view, DetailAccess decides the delete right when it is set; it is
        /// assigned in GridControl1_ViewRegistered for the detail registered most recently.
        /// Otherwise AllowDelete applies. A DeleteRow subscriber sees only the focused row, but if
        /// it does not cancel, every selected row is deleted.
        /// </summary>
        private void DeleteCurrentRows()
        {
            var cview = (ColumnView)GridControl1.FocusedView;
            bool allowDelete = AllowDelete;

            //detail view
            if (cview.IsDetailView)
            {
                if (this.DetailAccess != null)
                {
                    allowDelete = this.DetailAccess.AllowDelete;
                }
            }

            if (allowDelete)
            {
                if (this.DeleteRowEvent == null)
                {
                    cview.DeleteSelectedRows();
                }
                else
                {
                    // The deletion goes ahead unless a subscriber sets Cancel to true.
                    CancelEventArgs cc = new CancelEventArgs(false);

                    if (this.DeleteRowEvent != null)
                        this.DeleteRowEvent(cview.GetFocusedDataRow(), cc);

                    if (!cc.Cancel)
                    {
                        cview.DeleteSelectedRows();
                    }
                }
            }
            else
            {
                MessageWindow.ShowMessage("You do not have rights to delete row", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,false);
            }
        }

        /// <summary>
        /// Replaces the root level's view with a new LayoutView and carries the old layout over.
        /// removeOld is false, so the previous view is kept.
        /// </summary>
        private void ContextMenuLayoutView(object sender, EventArgs e)
        {
            ChangeView(this.GridControl1, this.GridControl1.LevelTree, "LayoutView", false);
        }

        /// <summary>
        /// Exports to the user's Personal folder, using GridView1's Tag (the master table name) as
        /// the file name with an .xls extension. Print options on GridView1 are set before the
        /// export so details and groups are expanded.
        /// </summary>
        private void ContextMenuExportToExcel(object sender, EventArgs e)
        {
            var workFolder = "";
            try
            {
                workFolder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), this.GridView1.Tag.ToString() + ".xls");

                this.GridView1.OptionsPrint.AutoWidth = false;
                this.GridView1.OptionsPrint.PrintDetails = true;
                this.GridView1.OptionsPrint.ExpandAllDetails = true;
                this.GridView1.OptionsPrint.ExpandAllGroups = true;

                this.GridControl1.ExportToXls(workFolder);

                MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}", "\r\n", workFolder), MessageBoxButtons.OK, MessageBoxIcon.Asterisk,false);
            }
            catch (Exception x)
            {
                throw x;
            }

            // Resets the cursor, which this handler itself never changed.
            this.Cursor = Cursors.Default;
        }

        private void ContextMenuReloadGrid(object sender, EventArgs e)
        {
            this.ReloadGrid();
        }

        /// <summary>
        /// Unbinds the grid and clears its repository items, then runs the full InitGridExt path
        /// again, which rereads the rights, reloads the data and rebuilds the columns and levels.
        /// </summary>
        public void ReloadGrid()
        {
            this.Cursor = Cursors.WaitCursor;
            this.GridControl1.DataSource = null;
            this.GridControl1.RepositoryItems.Clear();
            this.InitGridExt(this.LoadWithChilds);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Zooming acts on the focused view, which the detail menu enables only for detail views.
        /// </summary>
        private void ContextMenuZoomIn(object sender, EventArgs e)
        {
            this.GridControl1.FocusedView.ZoomView();
        }

        private void ContextMenuZoomOut(object sender, EventArgs e)
        {
            this.GridControl1.FocusedView.NormalView();
        }

        #endregion

        #region detailView event

        public void DetailView_ShownEditor(object sender, EventArgs e)
        {
            if (this.ShownDetailEditorEvent != null)
                this.ShownDetailEditorEvent(sender, e);
        }

        /// <summary>
        /// The designer wires this to GridView1, and LayoutView_ShownEditor forwards to the same
        /// master event.
        /// </summary>
        public void GridView1_ShownEditor(object sender, EventArgs e)
        {
            if (this.ShownMasterEditorEvent != null)
                this.ShownMasterEditorEvent(sender, e);
        }

        public void DetailView_HiddenEditor(object sender, EventArgs e)
        {
            if (this.HiddenDetailEditorEvent != null)
                this.HiddenDetailEditorEvent(sender, e);
        }

        public void GridView1_HiddenEditor(object sender, EventArgs e)
        {
            if (this.HiddenMasterEditorEvent != null)
                this.HiddenMasterEditorEvent(sender, e);
        }

        /// <summary>
        /// NoAction suppresses the grid's own error message when ValidateRow marks a row invalid,
        /// and focus stays on that row. The errors set on the DataRow remain the only feedback.
        /// </summary>
        public void GridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// ProcessCurrentMasterRecord runs first when it has subscribers. Then either the
        /// ValidateMasterRow subscribers validate, or, when there are none, PL.ValidateRow does, so
        /// PL must be set in that case. The row counts as valid only while it has no errors, so
        /// validators report failures by setting row or column errors.
        /// </summary>
        public void GridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var row = ((DataRowView)e.Row).Row;

            if (this.ValidateMasterRowEvent != null)
            {
                if (this.ProcessCurrentMasterRecordEvent != null)
                    this.ProcessCurrentMasterRecordEvent(sender, e);

                if (this.ValidateMasterRowEvent != null)
                    this.ValidateMasterRowEvent(sender, e);
            }
            else
            {
                if (this.ProcessCurrentMasterRecordEvent != null)
                    this.ProcessCurrentMasterRecordEvent(sender, e);

                this.PL.ValidateRow(row);
            }

            if (row.HasErrors)
            {
                e.Valid = false;
            }
        }

        public void detailView_InvalidRowException(object sender, DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Detail validation has no PL fallback. Without subscribers, only row errors set elsewhere
        /// can make a detail row invalid.
        /// </summary>
        public void detailView_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            var row = ((DataRowView)e.Row).Row;

            if (this.ProcessCurrentDetailRecordEvent != null)
                this.ProcessCurrentDetailRecordEvent(sender, e, this.DetailViewIndex);

            if (this.ValidateDetailRowEvent != null)
            {
                this.ValidateDetailRowEvent(sender, e);
            }

            if (row.HasErrors)
            {
                e.Valid = false;
            }
        }

        public void GridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (this.MasterRowCellStyleEvent != null)
            {
                if (this.MasterRowCellStyleEvent != null)
                    this.MasterRowCellStyleEvent(sender, e);
            }
        }

        public void DetailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (this.DetailRowCellStyleEvent != null)
            {
                if (this.DetailRowCellStyleEvent != null)
                    this.DetailRowCellStyleEvent(sender, e);
            }
        }

        public void GridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (this.MasterCustomColumnDisplayTextEvent != null)
            {
                if (this.MasterCustomColumnDisplayTextEvent != null)
                    this.MasterCustomColumnDisplayTextEvent(sender, e);
            }
        }

        public void DetailView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (this.DetailCustomColumnDisplayTextEvent != null)
            {
                if (this.DetailCustomColumnDisplayTextEvent != null)
                    this.DetailCustomColumnDisplayTextEvent(sender, e);
            }
        }

        /// <summary>
        /// Clears the errors of the detail row that just lost focus, so marks left by a failed
        /// validation go away once the user moves on. An invalid handle gives no row and is
        /// skipped.
        /// </summary>
        public void DetailView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = this.DetailView.GetDataRow(e.PrevFocusedRowHandle);
            if (row != null)
            {
                if (row.HasErrors)
                {
                    row.ClearErrors();
                }
            }
        }

        /// <summary>
        /// Clears the errors left on the master row that lost focus. The row is read from GridView1
        /// and not from the sender.
        /// </summary>
        public void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = this.GridView1.GetDataRow(e.PrevFocusedRowHandle);
            if (row != null)
            {
                if (row.HasErrors)
                {
                    row.ClearErrors();
                }
            }
        }

        /// <summary>
        /// The auto-filter row is shown pale yellow and bold, and the new-item row light green with
        /// black text. The subscriber runs after these settings, so it can override them.
        /// </summary>
        public void DetailView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle == GridControl.AutoFilterRowHandle)
            {
                e.Appearance.BackColor = Color.LightGoldenrodYellow;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            if (e.RowHandle == GridControl.NewItemRowHandle)
            {
                e.Appearance.BackColor = Color.LightGreen;
                e.Appearance.ForeColor = Color.Black;
            }

            if (this.DetailRowStyleEvent != null)
            {
                if (this.DetailRowStyleEvent != null)
                    this.DetailRowStyleEvent(sender, e);
            }
        }

        /// <summary>
        /// Styles the master auto-filter row and new-item row the same way as in the detail views,
        /// then lets MasterRowStyle subscribers override.
        /// </summary>
        public void GridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            if (e.RowHandle == GridControl.AutoFilterRowHandle)
            {
                e.Appearance.BackColor = Color.LightGoldenrodYellow;
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            if (e.RowHandle == GridControl.NewItemRowHandle)
            {
                e.Appearance.BackColor = Color.LightGreen;
                e.Appearance.ForeColor = Color.Black;
            }

            if (this.MasterRowStyleEvent != null)
            {
                if (this.MasterRowStyleEvent != null)
                    this.MasterRowStyleEvent(sender, e);
            }
        }

        public void DetailView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (this.DetailCustomRowCellEditForEditingEvent != null)
            {
                if (this.DetailCustomRowCellEditForEditingEvent != null)
                    this.DetailCustomRowCellEditForEditingEvent(sender, e);
            }
        }

        public void GridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (this.MasterCustomRowCellEditForEditingEvent != null)
            {
                if (this.MasterCustomRowCellEditForEditingEvent != null)
                    this.MasterCustomRowCellEditForEditingEvent(sender, e);
            }
        }

        /// <summary>
        /// Turns GridView1 into a single-row picker with no navigator, group panel, filter editor,
        /// indicator, filter panel or row adding. InitMainView and GridExtPL_Load set
        /// NewItemRowPosition again, so calling this before loading loses that one setting.
        /// </summary>
        public void SetListlike()
        {
            //for referencing or lookuping
            this.GridControl1.UseEmbeddedNavigator = false;
            this.GridView1.HorzScrollVisibility = ScrollVisibility.Always;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.GridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.GridView1.OptionsDetail.EnableDetailToolTip = true;
            this.GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            this.GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = false;
            this.GridView1.OptionsFilter.AllowFilterEditor = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            this.GridView1.OptionsSelection.MultiSelect = false;
            this.GridView1.OptionsView.ShowAutoFilterRow = true;
            this.GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            this.GridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.GridView1.OptionsView.ShowIndicator = false;
            this.GridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;

            this.GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;

        }

        public void GridView1_RowClick(object sender, RowClickEventArgs e)
        {
            if (this.MasterRowClickEvent != null)
            {
                if (this.MasterRowClickEvent != null)
                    this.MasterRowClickEvent(sender, e);
            }
        }

        public void DetailView_RowClick(object sender, RowClickEventArgs e)
        {
            if (this.DetailRowClickEvent != null)
            {
                if (this.DetailRowClickEvent != null)
                    this.DetailRowClickEvent(sender, e);
            }
        }
        #endregion

        #region shortcut event

        /// <summary>
        /// Keyboard shortcuts on the focused view: Ctrl+Alt+Q shows its metaquery name from Tag,
        /// Ctrl+S saves, Ctrl+R reloads, and Ctrl+Alt+E exports its metaquery. Alt is not excluded
        /// from the Ctrl+S and Ctrl+R tests, so Ctrl+Alt+S also saves.
        /// </summary>
        public void GridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            string message = "";
            var view = (ColumnView)this.GridControl1.FocusedView;

            if (e.Control && e.Alt && e.KeyCode == Keys.Q)
            {
                message += "MetaCommand: " + view.Tag.ToString() + "\r\n";
                MessageWindow.ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk,false);
                e.Handled = true;
            }

            if (e.Control && e.KeyCode == Keys.S)
            {
                this.SaveCommand();
                e.Handled = true;
            }

            if (e.Control && e.KeyCode == Keys.R)
            {
                this.Reload();
                e.Handled = true;
            }

            if (e.Control && e.Alt && e.KeyCode == Keys.E)
            {
                // Loads the metaquery named by the focused view's Tag and suggests MetaQuery_ plus
                // its name as the file name, with the .mqxml extension.
                using (var meta = MetaCommand.GetMetaQueryByName(view.Tag.ToString()))
                {
                    using (var saveFileDialog = new System.Windows.Forms.SaveFileDialog())
                    {
                        saveFileDialog.DefaultExt = "mqxml";
                        saveFileDialog.FileName = "MetaQuery_" + meta.QueryName;
                        saveFileDialog.AutoUpgradeEnabled = true;
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            using (MetaCommand_PL metacmdPL = new MetaCommand_PL())
                            {
                                // The success message appears only when ExportMetaCommand returns
                                // true. A cancelled dialog does nothing, but the key is still
                                // marked handled.
                                if (metacmdPL.ExportMetaCommand(saveFileDialog.FileName, meta.QueryID))
                                {
                                    MessageWindow.ShowMessage("Export Command Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,false);
                                }
                            }
                        }
                    }

                }
                e.Handled = true;
            }
        }


        /// <summary>
        /// With an AfterViewRegistered subscriber, only that subscriber runs. Otherwise, when
        /// FormCtrlCD is set, the registered view's DataView is first locked against adding,
        /// deleting and editing, then reopened only as far as the metaquery access for its Tag
        /// allows.
        /// </summary>
        public void GridControl1_ViewRegistered(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e)
        {
            if (this.AfterViewRegisteredEvent != null)
            {
                if (this.AfterViewRegisteredEvent != null)
                    this.AfterViewRegisteredEvent(sender, e);
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(this.FormCtrlCD))
                {
                    GridView vDetail = null;
                    string mq = null;

                    // The cast assumes the registered view is a GridView whose DataSource is a
                    // DataView, as for the detail levels built here.
                    vDetail = (GridView)e.View;
                    ((DataView)vDetail.DataSource).AllowNew = false;
                    ((DataView)vDetail.DataSource).AllowDelete = false;
                    ((DataView)vDetail.DataSource).AllowEdit = false;

                    // If no metaquery is found for this form code and table, the detail view stays
                    // fully locked.
                    mq = AppManager.GetControlMqFromForm(this.FormCtrlCD, vDetail.Tag.ToString());

                    if (!string.IsNullOrWhiteSpace(mq))
                    {
                        // DetailAccess keeps the access record of the most recently registered
                        // detail, and DeleteCurrentRows reads it for every detail view.
                        this.DetailAccess = new MetaQueryAccess(mq);
                        ((DataView)vDetail.DataSource).AllowNew = this.DetailAccess.AllowCreate;
                        ((DataView)vDetail.DataSource).AllowDelete = this.DetailAccess.AllowDelete;
                        ((DataView)vDetail.DataSource).AllowEdit = this.DetailAccess.AllowUpdate;

                        // Without create rights, the new-item row is hidden as well as blocked.
                        if (!((DataView)vDetail.DataSource).AllowNew)
                        {
                            vDetail.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                        }
                    }
                }
            }
        }
        #endregion

        #region context menu event
        void MainViewContextMenu_BeforePopup(object sender, EventArgs e)
        {
            if (this.MainContextMenuBeforePopupEvent != null)
            {
                if (this.MainContextMenuBeforePopupEvent != null)
                    this.MainContextMenuBeforePopupEvent(sender, e);
            }
        }

        /// <summary>
        /// The interface command reloads the same way as the Ctrl+R shortcut and the Refresh menu
        /// option.
        /// </summary>
        void IReloadCommand.ReloadCommand()
        {
            this.Reload();
        }

        public void Reload()
        {
            this.ReloadGrid();
        }

        /// <summary>
        /// Adds a row (a card) to the main view only with create rights, otherwise it tells the user.
        /// </summary>
        public void NewCommand()
        {
            // AddNewRow raises InitNewRow on the main view, which fills in the GUID by default.
            if (this.AllowCreate)
            {
                ((ColumnView)this.GridControl1.MainView).AddNewRow();
            }
            else
            {
                MessageWindow.ShowMessage("You do not have rights to add new row", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,false);
            }
        }
        #endregion

        #region change layout view
        /// <summary>
        /// Replaces the view at a level with a new view of type viewName and carries the old layout
        /// over. For the root, the grid's MainView is swapped; for other levels, the LevelTemplate.
        /// The old layout comes from the node's LevelTemplate. A null node does nothing.
        /// </summary>
        protected virtual void ChangeView(GridControl Grid, GridLevelNode node, string viewName, bool removeOld)
        {

            GridLevelNode gridNode;
            gridNode = node;

            if (gridNode == null) { return; }

            BaseView pv = null;
            BaseView nv = null;
            MemoryStream ms = null;

            // Create a new View instance and declare it as the current
            nv = Grid.CreateView(viewName);
            // The new view must be in ViewCollection before it becomes the MainView or a
            // LevelTemplate.
            Grid.ViewCollection.Add(nv);

            pv = gridNode.LevelTemplate;

            if (pv != null)
            {
                // save the currently selected view layout to a stream
                ms = new MemoryStream();
                // Saves the full layout to memory so it can be restored into the new view below.
                pv.SaveLayoutToStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            }
            if (gridNode.IsRootLevel)
            {
                //Change Main View Grid to Layout View
                pv = Grid.MainView;
                // For the root level, the MainView is the view being replaced, so pv is pointed at
                // it before the swap.
                Grid.MainView = nv;
            }
            else
            {
                //create detail layout view level
                gridNode.LevelTemplate = nv;

            }

            // if a cached view layout exists, restore it 

            if (ms != null)
            {
                if (removeOld && (pv != null))
                    pv.Dispose();

                ms.Seek(0, SeekOrigin.Begin);
                // Restoring reads from the start of the stream, so the position is reset after the
                // save left it at the end.
                nv.RestoreLayoutFromStream(ms, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                ms.Close();

                // The non-public method is looked up by name through reflection to make the
                // restored columns visible. If the new view's type has no such method, this step
                // is skipped.
                MethodInfo method = nv.GetType().GetMethod("DesignerMakeColumnsVisible", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);

                if (method != null)
                {
                    method.Invoke(nv, null);
                }

                // Copies the image list from the replaced view to the new one.
                if (pv != null)
                {
                    this.AssignViewProperties(pv, nv);
                }
            }

            if (removeOld && (pv != null))
                pv.Dispose();
        }

        /// <summary>
        /// Copies Images only when both views are ColumnViews. Otherwise nothing is copied.
        /// </summary>
        private void AssignViewProperties(BaseView prev, BaseView view)
        {
            ColumnView columnViewP = prev as ColumnView;
            ColumnView columnViewV = view as ColumnView;
            if (columnViewP != null && columnViewV != null)
            {
                columnViewV.Images = columnViewP.Images;
            }
        }
        #endregion

        #region layoutview

        /// <summary>
        /// Card edits are reported through the master event, the same one used for GridView1 edits.
        /// </summary>
        private void LayoutView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (MasterCellValueChangedEvent != null)
            {
                if (MasterCellValueChangedEvent != null)
                    MasterCellValueChangedEvent(sender, e);
            }
        }

        private void LayoutView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (MasterCustomColumnDisplayTextEvent != null)
            {
                if (MasterCustomColumnDisplayTextEvent != null)
                    MasterCustomColumnDisplayTextEvent(sender, e);
            }
        }

        private void LayoutView_CustomRowCellEdit(object sender, LayoutViewCustomRowCellEditEventArgs e)
        {
        }

        /// <summary>
        /// Clears errors on the card that lost focus. The card is looked up in the LayoutView
        /// field, which FocusedViewChanged keeps current.
        /// </summary>
        private void LayoutView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var row = this.LayoutView.GetDataRow(e.PrevFocusedRowHandle);
            if (row != null)
            {
                if (row.HasErrors)
                {
                    row.ClearErrors();
                }
            }
        }

        private void LayoutView_HiddenEditor(object sender, EventArgs e)
        {
            if (this.HiddenMasterEditorEvent != null)
                this.HiddenMasterEditorEvent(sender, e);
        }

        /// <summary>
        /// Same rule as the master grid: a fresh Guid goes into the GUID field unless an
        /// InitNewMasterRow subscriber takes over. The column name comes from the master
        /// MetaDataTable.
        /// </summary>
        private void LayoutView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (this.InitNewMasterRowEvent == null)
            {
                var view = (LayoutView)sender;
                view.SetRowCellValue(e.RowHandle, view.Columns[MetaDataTable.MetaCommand.GUIDField], Guid.NewGuid());
            }
            else
            {
                if (this.InitNewMasterRowEvent != null)
                    this.InitNewMasterRowEvent(sender, e);
            }
        }

        /// <summary>
        /// Suppresses the grid's error message for a card that fails validation, and the card stays
        /// focused.
        /// </summary>
        private void LayoutView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        private void LayoutView_ShownEditor(object sender, EventArgs e)
        {
            if (this.ShownMasterEditorEvent != null)
                this.ShownMasterEditorEvent(sender, e);
        }

        /// <summary>
        /// Validates a card with the same order and fallback as GridView1_ValidateRow:
        /// ProcessCurrentMasterRecord first, then ValidateMasterRow subscribers or PL.ValidateRow.
        /// The card is valid only if the row has no errors.
        /// </summary>
        private void LayoutView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var row = ((DataRowView)e.Row).Row;

            if (this.ValidateMasterRowEvent != null)
            {
                if (this.ProcessCurrentMasterRecordEvent != null)
                    this.ProcessCurrentMasterRecordEvent(sender, e);

                if (this.ValidateMasterRowEvent != null)
                    this.ValidateMasterRowEvent(sender, e);
            }
            else
            {
                if (this.ProcessCurrentMasterRecordEvent != null)
                    this.ProcessCurrentMasterRecordEvent(sender, e);

                this.PL.ValidateRow(row);
            }

            if (row.HasErrors)
            {
                e.Valid = false;
            }
        }
        #endregion
    }
}
