/*
 * Wraps a DevExpress grid in a user control that shows a DataSet of MetaDataTables as a master
 * view with detail levels, each built from metadata rows that describe the columns. On Load,
 * GridLoadOption prepares the shared editors, the default menu options and the culture. Then
 * InitGridExt resolves the rights, fetches data through PL when the Dataset has no tables, and
 * calls InitGrid, which binds the first table and builds the main view and one detail template per
 * listed child query. Most view events are forwarded to public events, some with a default that
 * runs only when nothing subscribes. Save and reload keep the view state through GridControlState.
 */
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using CybeVel.WinFormExt.Controls.GridExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.Printing.ExportHelpers;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using Microsoft.Data.SqlClient;
using SystemBOXSDK;
using SystemBOXSDK.PL.MetaSDK;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybeVel.CommonExt.Scripting;
using static CybeVel.WinFormExt.Controls.GridExt.GridControlState;
using ColumnSortOrder = DevExpress.Data.ColumnSortOrder;
using PopupMenuShowingEventArgs = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs;
using PopupMenuShowingEventHandler = DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler;
using ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// GridExt user Available Grid User control that is wrapping gridcontrol Info
    /// with toolbar user control
    /// methods also provide for to save,delete and Add new Datarow to Gridview
    /// also Provide Context menu for Excellexport,Print and Layout save and
    /// load and Reload data and grid layout
    /// </summary>
    public class GridExtPL : DevExpress.XtraEditors.XtraUserControl, IReloadCommand, ISaveCommand, INewCommand
    {
        /// <summary>
        /// Assigned in InitGridExt from the adapter of PL.MetaDataTable right after PL.InitData
        /// fills the Dataset. It keeps its previous value when no fetch happens.
        /// </summary>
        public SqlDataAdapter SqlDataAdapter;
        /// <summary>
        /// The table bound to the main view. InitGrid sets it to Dataset.Tables[0]. InitMainView
        /// reads its metadata and DefaultView, GridView1_InitNewRow reads its GUIDField,
        /// PositionPanelExplorerRow reads the focused row's key through it, ReloadGrid sets its
        /// adapter's fill option, and Dispose disposes it.
        /// </summary>
        public MetaDataTable PLMetaDataTable;

        /// <summary>
        /// Shared pointer to the current detail view. GridLoadOption first sets it to a standalone
        /// view with the detail handlers. GridView1_MasterRowExpanded replaces it with the expanded
        /// child view, and GridControl1_FocusedViewChanged with any detail view that gains focus.
        /// DetailView_FocusedRowChanged, DetailView_MasterRowExpanding and
        /// DetailView_MasterRowExpanded read rows through this field, not through their sender.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView DetailView;
        /// <summary>
        /// Set in DetailView_MasterRowExpanded to the view opened under a row of DetailView, so
        /// that rows one level further down get the same detail handlers.
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView SubDetailView;
        /// <summary>
        /// Relation index of the last master row expanded in GridView1. DetailView_ValidateRow
        /// passes it as the third argument of ProcessCurrentDetailRecord.
        /// </summary>
        public int DetailViewIndex = 0;
        /// <summary>
        /// Row handle of the last group footer right-clicked in GridView1, and -1 until then.
        /// Item_Click uses the captured group summary only while this handle is still a group row.
        /// </summary>
        private int clickedRowHandle = -1;

        public int thisRowHandle;

        public DevExpress.XtraGrid.GridControl GridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView GridView1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Passed to InitGridExt on Load, and from there to PL.InitData when data is fetched.
        /// </summary>
        public bool LoadWithChilds = true;

        /// <summary>
        /// Each delegate below has a private backing field and a public event whose accessors only
        /// add handlers to that field or remove them from it. The view handlers raise the field
        /// directly.
        /// </summary>
        public delegate void AfterSaveEventHandler();

        public delegate void ValidateMasterRowEventHandler(object sender, ValidateRowEventArgs e);

        public delegate void AfterInitViewEventHandler(object sender, GridView gridView);

        public delegate void AfterProcessGridKeyEventHandler(object sender, KeyEventArgs e);

        public delegate void DragDropExtEventHandler(object sender, DragEventArgs e);

        public delegate void DragOverExtEventHandler(object sender, DragEventArgs e);

        public delegate void DetailMouseMoveEventHandler(object sender, MouseEventArgs e);

        public delegate void DetailMouseDownEventHandler(object sender, MouseEventArgs e);

        public delegate void ValidateDetailRowEventHandler(object sender, ValidateRowEventArgs e);

        public delegate void InitNewMasterRowEventHandler(object sender, InitNewRowEventArgs e);

        public delegate void InitNewDetailRowEventHandler(object sender, InitNewRowEventArgs e);

        public delegate void ShownMasterEditorEventHandler(object sender, EventArgs e);

        public delegate void ShownMasterEditorLOVEventHandler(object sender, object col);

        public delegate void ShownDetailEditorLOVEventHandler(object sender, object col);

        public delegate void ShownDetailEditorEventHandler(object sender, EventArgs e);

        public delegate void HiddenMasterEditorEventHandler(object sender, EventArgs e);

        public delegate void HiddenDetailEditorEventHandler(object sender, EventArgs e);

        public delegate void InitGridActionOptionListEventHandler(object sender, EventArgs e);

        public delegate void ProcessCurrentMasterRecordEventHandler(object sender, ValidateRowEventArgs e);

        /// <summary>
        /// Besides the row event data, the detail record handler gets DetailViewIndex, the relation
        /// index of the last expanded master row.
        /// </summary>
        public delegate void ProcessCurrentDetailRecordEventHandler(object sender, ValidateRowEventArgs e, int index);

        /// <summary>
        /// Gets the focused DataRow of the view being deleted from. If Cancel is true after all
        /// handlers have run, DeleteCurrentRows deletes nothing.
        /// </summary>
        public delegate void DeleteRowEventHandler(DataRow row, System.ComponentModel.CancelEventArgs e);

        public delegate void MasterCellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

        public delegate void DetailCellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

        public delegate void MasterCustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

        public delegate void DetailCustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

        public delegate void MasterCustomDrawColumnHeaderEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

        public delegate void DetailCustomDrawColumnHeaderEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

        public delegate void MasterRowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

        public delegate void DetailRowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

        public delegate void MasterRowStyleEventHandler(object sender, RowStyleEventArgs e);

        public delegate void DetailRowStyleEventHandler(object sender, RowStyleEventArgs e);

        public delegate void MasterCustomRowCellEditForEditingEventHandler(object sender, CustomRowCellEditEventArgs e);

        public delegate void DetailCustomRowCellEditForEditingEventHandler(object sender, CustomRowCellEditEventArgs e);

        public delegate void DetailRowClickEventHandler(object sender, RowClickEventArgs e);

        public delegate void MasterRowClickEventHandler(object sender, RowClickEventArgs e);

        public delegate void MasterRowNotifyEventHandler(object sender, RowObjectEventArgs e);

        public delegate void DetailRowNotifyEventHandler(object sender, RowObjectEventArgs e);

        public delegate void BeforeViewRegisteredEventHandler(object sender, MetaDataTable table, ViewOperationEventArgs e);

        public delegate void AfterViewRegisteredEventHandler(object sender, ViewOperationEventArgs e);

        public delegate void AfterLoadEventHandler(object sender, EventArgs e);

        public delegate void MainContextMenuBeforePopupEventHandler(object sender, EventArgs e);

        public delegate void DetailContextMenuBeforePopupEventHandler(object sender, EventArgs e);

        /// <summary>
        /// A null backing field means nothing subscribes. InitNewMasterRow, InitNewDetailRow,
        /// DeleteRow, ValidateMasterRow, and the CustomRowCellEditForEditing and
        /// CustomDrawColumnHeader events each switch off a built-in default when a handler is
        /// present.
        /// </summary>
        private ValidateMasterRowEventHandler ValidateMasterRowEvent;
        private AfterSaveEventHandler AfterSaveEvent;
        private AfterInitViewEventHandler AfterInitViewEvent;
        private AfterProcessGridKeyEventHandler AfterProcessGridKeyEvent;
        private DragDropExtEventHandler DragDropExtEvent;
        private DragOverExtEventHandler DragOverExtEvent;
        private DetailMouseMoveEventHandler DetailMouseMoveEvent;
        private DetailMouseDownEventHandler DetailMouseDownEvent;
        private ValidateDetailRowEventHandler ValidateDetailRowEvent;
        private InitNewMasterRowEventHandler InitNewMasterRowEvent;
        private InitNewDetailRowEventHandler InitNewDetailRowEvent;
        private ShownMasterEditorEventHandler ShownMasterEditorEvent;
        private ShownMasterEditorLOVEventHandler ShownMasterEditorLOVEvent;
        private ShownDetailEditorLOVEventHandler ShownDetailEditorLOVEvent;
        private ShownDetailEditorEventHandler ShownDetailEditorEvent;
        private HiddenMasterEditorEventHandler HiddenMasterEditorEvent;
        private HiddenDetailEditorEventHandler HiddenDetailEditorEvent;
        private InitGridActionOptionListEventHandler InitGridActionOptionListEvent;
        private ProcessCurrentMasterRecordEventHandler ProcessCurrentMasterRecordEvent;
        private ProcessCurrentDetailRecordEventHandler ProcessCurrentDetailRecordEvent;
        private DeleteRowEventHandler DeleteRowEvent;
        private MasterCellValueChangedEventHandler MasterCellValueChangedEvent;
        private DetailCellValueChangedEventHandler DetailCellValueChangedEvent;
        private MasterCustomColumnDisplayTextEventHandler MasterCustomColumnDisplayTextEvent;
        private DetailCustomColumnDisplayTextEventHandler DetailCustomColumnDisplayTextEvent;
        private MasterCustomDrawColumnHeaderEventHandler MasterCustomDrawColumnHeaderEvent;
        private DetailCustomDrawColumnHeaderEventHandler DetailCustomDrawColumnHeaderEvent;
        private MasterRowCellStyleEventHandler MasterRowCellStyleEvent;
        private DetailRowCellStyleEventHandler DetailRowCellStyleEvent;
        private MasterRowStyleEventHandler MasterRowStyleEvent;
        private DetailRowStyleEventHandler DetailRowStyleEvent;
        private MasterCustomRowCellEditForEditingEventHandler MasterCustomRowCellEditForEditingEvent;
        private DetailCustomRowCellEditForEditingEventHandler DetailCustomRowCellEditForEditingEvent;
        private DetailRowClickEventHandler DetailRowClickEvent;
        private MasterRowClickEventHandler MasterRowClickEvent;
        private MasterRowNotifyEventHandler MasterRowNotifyEvent;
        private DetailRowNotifyEventHandler DetailRowNotifyEvent;
        private BeforeViewRegisteredEventHandler BeforeViewRegisteredEvent;
        private AfterViewRegisteredEventHandler AfterViewRegisteredEvent;
        private AfterLoadEventHandler AfterLoadEvent;
        private MainContextMenuBeforePopupEventHandler MainContextMenuBeforePopupEvent;
        private DetailContextMenuBeforePopupEventHandler DetailContextMenuBeforePopupEvent;

        /// <summary>
        /// With any handler attached, GridView1_ValidateRow calls it instead of PL.ValidateRow. The
        /// row is still refused if its DataRow has errors afterwards.
        /// </summary>
        public event ValidateMasterRowEventHandler ValidateMasterRow
        {
            add { ValidateMasterRowEvent += value; }
            remove { ValidateMasterRowEvent -= value; }
        }

        /// <summary>
        /// Raised by SaveCommand whenever the Dataset has no errors before saving. This includes
        /// the cases where PL is null or PL.Save returned false. It is not raised when an exception
        /// is thrown.
        /// </summary>
        public event AfterSaveEventHandler AfterSave
        {
            add { AfterSaveEvent += value; }
            remove { AfterSaveEvent -= value; }
        }

        /// <summary>
        /// Raised once for each detail template built by InitAndLinkDetailViewProperty, and once
        /// for GridView1 at the end of InitMainView. In both cases the columns, sort and the helper
        /// calls are already done, so handlers adjust a finished view.
        /// </summary>
        public event AfterInitViewEventHandler AfterInitView
        {
            add { AfterInitViewEvent += value; }
            remove { AfterInitViewEvent -= value; }
        }

        /// <summary>
        /// Raised at the end of every GridControl1_ProcessGridKey call, after the built-in
        /// shortcuts, whether or not one of them set e.Handled.
        /// </summary>
        public event AfterProcessGridKeyEventHandler AfterProcessGridKey
        {
            add { AfterProcessGridKeyEvent += value; }
            remove { AfterProcessGridKeyEvent -= value; }
        }

        public event DragDropExtEventHandler DragDropExt
        {
            add { DragDropExtEvent += value; }
            remove { DragDropExtEvent -= value; }
        }

        public event DragOverExtEventHandler DragOverExt
        {
            add { DragOverExtEvent += value; }
            remove { DragOverExtEvent -= value; }
        }

        public event DetailMouseMoveEventHandler DetailMouseMove
        {
            add { DetailMouseMoveEvent += value; }
            remove { DetailMouseMoveEvent -= value; }
        }

        public event DetailMouseDownEventHandler DetailMouseDown
        {
            add { DetailMouseDownEvent += value; }
            remove { DetailMouseDownEvent -= value; }
        }

        public event ValidateDetailRowEventHandler ValidateDetailRow
        {
            add { ValidateDetailRowEvent += value; }
            remove { ValidateDetailRowEvent -= value; }
        }

        /// <summary>
        /// A handler here replaces the default in GridView1_InitNewRow that writes a new GUID into
        /// the main table's GUIDField column.
        /// </summary>
        public event InitNewMasterRowEventHandler InitNewMasterRow
        {
            add { InitNewMasterRowEvent += value; }
            remove { InitNewMasterRowEvent -= value; }
        }

        /// <summary>
        /// A handler here replaces the default in DetailView_InitNewRow that writes a new Guid into
        /// the child table's GUIDField column.
        /// </summary>
        public event InitNewDetailRowEventHandler InitNewDetailRow
        {
            add { InitNewDetailRowEvent += value; }
            remove { InitNewDetailRowEvent -= value; }
        }

        public event ShownMasterEditorEventHandler ShownMasterEditor
        {
            add { ShownMasterEditorEvent += value; }
            remove { ShownMasterEditorEvent -= value; }
        }

        public event ShownMasterEditorLOVEventHandler ShownMasterEditorLOV
        {
            add { ShownMasterEditorLOVEvent += value; }
            remove { ShownMasterEditorLOVEvent -= value; }
        }

        public event ShownDetailEditorLOVEventHandler ShownDetailEditorLOV
        {
            add { ShownDetailEditorLOVEvent += value; }
            remove { ShownDetailEditorLOVEvent -= value; }
        }

        public event ShownDetailEditorEventHandler ShownDetailEditor
        {
            add { ShownDetailEditorEvent += value; }
            remove { ShownDetailEditorEvent -= value; }
        }

        public event HiddenMasterEditorEventHandler HiddenMasterEditor
        {
            add { HiddenMasterEditorEvent += value; }
            remove { HiddenMasterEditorEvent -= value; }
        }

        public event HiddenDetailEditorEventHandler HiddenDetailEditor
        {
            add { HiddenDetailEditorEvent += value; }
            remove { HiddenDetailEditorEvent -= value; }
        }

        /// <summary>
        /// When a handler is attached, each right-click on a cell clears GridActionOptionList and
        /// raises this event before the menu is built. The list then holds only what the handler
        /// added for that click.
        /// </summary>
        public event InitGridActionOptionListEventHandler InitGridActionOptionList
        {
            add { InitGridActionOptionListEvent += value; }
            remove { InitGridActionOptionListEvent -= value; }
        }

        public event ProcessCurrentMasterRecordEventHandler ProcessCurrentMasterRecord
        {
            add { ProcessCurrentMasterRecordEvent += value; }
            remove { ProcessCurrentMasterRecordEvent -= value; }
        }

        public event ProcessCurrentDetailRecordEventHandler ProcessCurrentDetailRecord
        {
            add { ProcessCurrentDetailRecordEvent += value; }
            remove { ProcessCurrentDetailRecordEvent -= value; }
        }

        /// <summary>
        /// Raised by DeleteCurrentRows with the focused row only, although DeleteSelectedRows then
        /// removes every selected row.
        /// </summary>
        public event DeleteRowEventHandler DeleteRow
        {
            add { DeleteRowEvent += value; }
            remove { DeleteRowEvent -= value; }
        }

        public event MasterCellValueChangedEventHandler MasterCellValueChanged
        {
            add { MasterCellValueChangedEvent += value; }
            remove { MasterCellValueChangedEvent -= value; }
        }

        public event DetailCellValueChangedEventHandler DetailCellValueChanged
        {
            add { DetailCellValueChangedEvent += value; }
            remove { DetailCellValueChangedEvent -= value; }
        }

        public event MasterCustomColumnDisplayTextEventHandler MasterCustomColumnDisplayText
        {
            add { MasterCustomColumnDisplayTextEvent += value; }
            remove { MasterCustomColumnDisplayTextEvent -= value; }
        }

        public event DetailCustomColumnDisplayTextEventHandler DetailCustomColumnDisplayText
        {
            add { DetailCustomColumnDisplayTextEvent += value; }
            remove { DetailCustomColumnDisplayTextEvent -= value; }
        }

        public event MasterCustomDrawColumnHeaderEventHandler MasterCustomDrawColumnHeader
        {
            add { MasterCustomDrawColumnHeaderEvent += value; }
            remove { MasterCustomDrawColumnHeaderEvent -= value; }
        }

        public event DetailCustomDrawColumnHeaderEventHandler DetailCustomDrawColumnHeader
        {
            add { DetailCustomDrawColumnHeaderEvent += value; }
            remove { DetailCustomDrawColumnHeaderEvent -= value; }
        }

        public event MasterRowCellStyleEventHandler MasterRowCellStyle
        {
            add { MasterRowCellStyleEvent += value; }
            remove { MasterRowCellStyleEvent -= value; }
        }

        public event DetailRowCellStyleEventHandler DetailRowCellStyle
        {
            add { DetailRowCellStyleEvent += value; }
            remove { DetailRowCellStyleEvent -= value; }
        }

        public event MasterRowStyleEventHandler MasterRowStyle
        {
            add { MasterRowStyleEvent += value; }
            remove { MasterRowStyleEvent -= value; }
        }

        public event DetailRowStyleEventHandler DetailRowStyle
        {
            add { DetailRowStyleEvent += value; }
            remove { DetailRowStyleEvent -= value; }
        }

        /// <summary>
        /// A handler here replaces the editor that DevExGridHelper.BuildLOV would otherwise supply
        /// for main-view cells being edited.
        /// </summary>
        public event MasterCustomRowCellEditForEditingEventHandler MasterCustomRowCellEditForEditing
        {
            add { MasterCustomRowCellEditForEditingEvent += value; }
            remove { MasterCustomRowCellEditForEditingEvent -= value; }
        }

        public event DetailCustomRowCellEditForEditingEventHandler DetailCustomRowCellEditForEditing
        {
            add { DetailCustomRowCellEditForEditingEvent += value; }
            remove { DetailCustomRowCellEditForEditingEvent -= value; }
        }

        public event DetailRowClickEventHandler DetailRowClick
        {
            add { DetailRowClickEvent += value; }
            remove { DetailRowClickEvent -= value; }
        }

        public event MasterRowClickEventHandler MasterRowClick
        {
            add { MasterRowClickEvent += value; }
            remove { MasterRowClickEvent -= value; }
        }

        public event MasterRowNotifyEventHandler MasterRowNotify
        {
            add { MasterRowNotifyEvent += value; }
            remove { MasterRowNotifyEvent -= value; }
        }

        public event DetailRowNotifyEventHandler DetailRowNotify
        {
            add { DetailRowNotifyEvent += value; }
            remove { DetailRowNotifyEvent -= value; }
        }

        /// <summary>
        /// Raised by GridControl1_ViewRegistered only when FormCtrlCD is set. It receives the table
        /// behind the new view before that table is loaded or its access flags are set.
        /// </summary>
        public event BeforeViewRegisteredEventHandler BeforeViewRegistered
        {
            add { BeforeViewRegisteredEvent += value; }
            remove { BeforeViewRegisteredEvent -= value; }
        }

        /// <summary>
        /// Raised at the end of every GridControl1_ViewRegistered call, after the wait form is
        /// closed, whether or not FormCtrlCD is set.
        /// </summary>
        public event AfterViewRegisteredEventHandler AfterViewRegistered
        {
            add { AfterViewRegisteredEvent += value; }
            remove { AfterViewRegisteredEvent -= value; }
        }

        /// <summary>
        /// When any handler is attached, GridExtPL_Load raises it after InitGridExt and then
        /// reapplies NewItemRowPosition from AllowCreate. A handler that changes AllowCreate
        /// therefore takes effect on the main view.
        /// </summary>
        public event AfterLoadEventHandler AfterLoad
        {
            add { AfterLoadEvent += value; }
            remove { AfterLoadEvent -= value; }
        }

        public event MainContextMenuBeforePopupEventHandler MainContextMenuBeforePopup
        {
            add { MainContextMenuBeforePopupEvent += value; }
            remove { MainContextMenuBeforePopupEvent -= value; }
        }

        /// <summary>
        /// Raised from the BeforePopup of each menu built by DoShowDetailViewMenu. The main-view
        /// menu raises MainContextMenuBeforePopup instead.
        /// </summary>
        public event DetailContextMenuBeforePopupEventHandler DetailContextMenuBeforePopup
        {
            add { DetailContextMenuBeforePopupEvent += value; }
            remove { DetailContextMenuBeforePopupEvent -= value; }
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit TextEdit;
        /// <summary>
        /// TimeEdit and CalcEdit are single instances shared by every DateTime or Numeric column of
        /// the main and detail views. Each column rewrites their formats, so all such columns end
        /// up with the format of the last matching metadata row processed.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit TimeEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit CalcEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit MemoEdit;

        /// <summary>
        /// Editors for external-editor columns, chosen by the text of pNumberFormat. RichText,
        /// RichTextEditExt and MemoEdit are created in GridLoadOption and added to the grid's
        /// repository. One instance of each serves every column that names it.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit RichText;
        private RepositoryItemButtonRichTextEditExt RichTextEditExt;
        private DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel HypertextLabel;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit HypeHyperLinkEdit;
        /// <summary>
        /// Holds the format type of the column being built. Both column builders overwrite it for
        /// each metadata row.
        /// </summary>
        private DevExpress.Utils.FormatType formatType;

        /// <summary>
        /// Get/Set the value of GridControl User control Name
        /// </summary>
        public string CtrlName { get; set; }

        /// <summary>
        /// Get or set DataView use in table default view using linq
        /// </summary>
        public System.Data.DataView editorView;

        /// <summary>
        /// Query define if user can add row if property is true
        /// then new row is added to grid
        /// </summary>
        public bool AllowCreate;

        /// <summary>
        /// Query define if user can read data set  if property is true
        /// then row is load to grid
        /// </summary>
        public bool AllowRead;

        /// <summary>
        /// Query define if user can update data when changing row in  Grid  view
        /// </summary>
        public bool AllowUpdate;

        /// <summary>
        /// Query define if user can delete row from grid  view by pressing delete key or
        /// add delete in context menu
        /// </summary>
        public bool AllowDelete;

        /// <summary>
        ///Get or set form guid control
        /// </summary>
        public string FormCtrlCD;

        /// <summary>
        /// Access rights of the last registered view that has a linked meta query.
        /// GridControl1_ViewRegistered overwrites it for each such view, and DeleteCurrentRows uses
        /// its AllowDelete for any focused detail view.
        /// </summary>
        public MetaQueryAccess DetailAccess = null;

        /// <summary>
        /// fetch dataset on control load
        /// </summary>
        public System.Data.DataSet Dataset { get; set; }

        /// <summary>
        /// Get or Set Logic layer
        /// </summary>
        public SystemBOXSDK.PL.PLBase PL { get; set; }

        /// <summary>
        /// Use for context menu in grid ext only for querying action options
        /// can be used to set context menu  from external source
        /// </summary>
        public ActionOptionList GridActionOptionList { get; set; }

        /// <summary>
        /// Default value for context menu always in grid ext
        /// this collection can be modified but cannot remove
        /// </summary>
        public ActionOptionList DefaultActionOptionList { get; set; }

        /// <summary>
        /// Replaced by a new menu on each right-click. GetSubMenuItemIndex searches the top-level
        /// items of the current menu.
        /// </summary>
        public GridViewMenu GridContextMenu { get; set; }

        /// <summary>
        /// Get or Set Main Query name of gridControl
        /// </summary>
        /// this property is availed during Initgrid method call
        public string MainQueryName { get; set; }

        /// <summary>
        /// set this to true if you want apply user secure grid
        /// to set only visible auth column
        /// by default it is assign to false
        /// </summary>
        public bool SecureGrid { get; set; }

        /// <summary>
        /// automatically expand first master row
        /// default is false
        /// </summary>
        public bool ExpandFirstMasterRow { get; set; }

        /// <summary>
        /// Both summary fields are set in GridView1_PopupMenuShowing and read in Item_Click.
        /// summaryItem is a struct, so its Key stays null until a group footer is right-clicked.
        /// </summary>
        GridSummaryItem sumItem = null;
        DictionaryEntry summaryItem;

        /// <summary>
        /// Get or Set Detail view relation name use in detail master row click
        /// event
        /// </summary>
        public string DetailViewRelationName { get; set; }

        /// <summary>
        /// Routes the navigator's Remove button through DeleteCurrentRows, so the delete rights and
        /// the DeleteRow event apply. Setting e.Handled stops the navigator from deleting on its
        /// own.
        /// </summary>
        private void GridControl1_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            if (e.Button.ButtonType == NavigatorButtonType.Remove)
            {
                DeleteCurrentRows();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Builds the controls and creates the two option lists. The default options are added
        /// later, on Load, when GridLoadOption calls InitActionOption.
        /// </summary>
        public GridExtPL()
        {
            InitializeComponent();

            GridActionOptionList = new ActionOptionList();
            DefaultActionOptionList = new ActionOptionList();
        }

        /// <summary>
        /// Sets up the shared editors, the default menu options and the thread culture, and creates
        /// the template DetailView. The four Allow flags set to true here are reset by InitGridExt
        /// right afterwards when FormCtrlCD is set.
        /// </summary>
        public void GridLoadOption()
        {
            // Dispose removes this handler again. Calling GridLoadOption a second time would
            // attach it twice and add the default options a second time.
            GridControl1.EmbeddedNavigator.ButtonClick += new NavigatorButtonClickEventHandler(GridControl1_EmbeddedNavigator_ButtonClick);

            AllowCreate = true;
            AllowRead = true;
            AllowUpdate = true;
            AllowDelete = true;

            TextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            TimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            CalcEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit();
            MemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            RichText = new DevExpress.XtraEditors.Repository.RepositoryItemRichTextEdit();
            RichText.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            RichText.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
            RichText.OptionsExport.Html.EmbedImages = true;

            // Caps the height that rich text cells take at 50.
            RichText.MaxHeight = 50;

            RichTextEditExt = new RepositoryItemButtonRichTextEditExt();

            MemoEdit.AcceptsTab = true;
            MemoEdit.WordWrap = true;
            RichText.OptionsImport.Html.AutoDetectEncoding = true;

            // Only these editors are added to the grid's repository. The TextEdit instances that
            // the builders make for sized string columns are assigned straight to their columns.
            GridControl1.RepositoryItems.Add(TimeEdit);
            GridControl1.RepositoryItems.Add(CalcEdit);
            GridControl1.RepositoryItems.Add(MemoEdit);
            GridControl1.RepositoryItems.Add(RichText);
            GridControl1.RepositoryItems.Add(RichTextEditExt);
            // Only an empty DataSet is created here, so InitGridExt later finds no tables and
            // fetches through PL. A Dataset set by the caller is kept.
            if (Dataset == null)
                Dataset = new DataSet("GridExtPL");
            // Adds the twelve default options in menu order.
            InitActionOption();
            // The culture and separators come from the application settings and apply to the
            // current thread only. A CultureInfo created with new is writable, so its NumberFormat
            // separators can be replaced right after.
            var culture = CybeVel.CommonExt.Properties.Settings.Default.culture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = CybeVel.CommonExt.Properties.Settings.Default.decimalSeparator;
            Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = CybeVel.CommonExt.Properties.Settings.Default.thousandsSeparator;
            // A standalone view that carries the detail handlers. It is not in the level tree, and
            // DetailView points to it only until a detail view is expanded or focused.
            DetailView = new GridView();
            DetailView.MasterRowExpanding += new MasterRowCanExpandEventHandler(this.DetailView_MasterRowExpanding);
            DetailView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.DetailView_CellValueChanged);
            DetailView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.DetailView_InitNewRow);
            DetailView.ShownEditor += new System.EventHandler(this.DetailView_ShownEditor);
            DetailView.HiddenEditor += new System.EventHandler(this.DetailView_HiddenEditor);
            DetailView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.DetailView_InvalidRowException);
            DetailView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.DetailView_ValidateRow);
            DetailView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.DetailView_RowCellStyle);
            DetailView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.DetailView_CustomColumnDisplayText);
            DetailView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.DetailView_FocusedRowChanged);
            DetailView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.DetailView_RowStyle);
            DetailView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.DetailView_CustomRowCellEditForEditing);
            DetailView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.DetailView_RowClick);

            DetailView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DetailView_MouseMove);
            DetailView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DetailView_MouseDown);
            DetailView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.DetailView_RowUpdated);
            DetailView.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(this.DetailView_ShowingPopupEditForm);
            DetailView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.DetailView_CustomDrawColumnHeader);
        }

        /// <summary>
        /// Reads the focused row of the focused view's parent, so it expects a detail view to have
        /// focus. DoShowDetailViewMenu calls it only in that case.
        /// </summary>
        public DataRow ParentSelectedDataRow
        {
            get
            {
                GridView ParentView = (GridView)GridControl1.FocusedView.ParentView;
                return ParentView.GetFocusedDataRow();
            }
        }

        /// <summary>
        /// This method initialize grid view
        /// </summary>
        private void InitGrid()
        {
            MetaDataTable table = null;
            string relationName = "";
            string parentRelation = "";

            string tableName;
            int level = 0;
            try
            {
                // Clearing the level tree first makes each call rebuild the detail levels from
                // scratch instead of adding duplicate nodes.
                GridControl1.LevelTree.Nodes.Clear();

                // With no tables, nothing is bound, the grid stays empty and no message is shown.
                if (Dataset != null && Dataset.Tables.Count > 0)
                {
                    // MainQueryName is overwritten with the first table's name on each call.
                    MainQueryName = Dataset.Tables[0].TableName;

                    // The main table is the bound one, also when the caller gave the Dataset (no PL data).
                    PLMetaDataTable = (MetaDataTable)Dataset.Tables[0];
                    GridControl1.DataSource = Dataset.Tables[0];
                    // InitMainView runs after binding because it reads PLMetaDataTable and the row
                    // count that is now bound to GridView1.
                    InitMainView();
                    // Each row of the child display query describes one child query. Rows with a
                    // negative RelationOrder are skipped, and so are rows whose QueryName is not a
                    // table of the Dataset, since the name indexer then returns null.
                    foreach (DataRow row in PLMetaDataTable.MetaCommand.GetChildDisplayQuery().Rows)
                    {
                        if (System.Convert.ToInt32(row["RelationOrder"]) >= 0)
                        {
                            table = (MetaDataTable)Dataset.Tables[row["QueryName"].ToString()];
                            if (table != null)
                            {
                                parentRelation = row["ParentRelation"].ToString();
                                relationName = row["Relation"].ToString();
                                tableName = row["Relation"].ToString();

                                // MetaqueryLevel decides where the view goes in the level tree: 1
                                // makes a root node, and any other value places the view under the
                                // node named by ParentRelation.
                                level = System.Convert.ToInt32(row["MetaqueryLevel"]);

                                InitAndLinkDetailViewProperty(parentRelation, relationName, table, level);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure while building is shown as a warning and not rethrown, so Load goes
                // on with the views built up to that point.
                MessageWindow.ShowMessage(e, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
            }
        }

        [Obsolete("This method  is being handled by the PL ")]
        private void PLMetaDataTable_OnRowUpdating(object sender, SqlRowUpdatingEventArgs e)
        {
        }

        [Obsolete("This method  is being handled by the PL ")]
        private void MetaDataTable_OnRowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            PL.OnRowUpdated(sender, e);
        }

        /// <summary>
        /// Builds a GridView for one child table and registers it as the level template for
        /// relationName. Its columns come from metadata rows as in the main view. Sort, grouping,
        /// view options and DevExGridHelper.AssignLKP follow, and AfterInitView is raised.
        /// </summary>
        private void InitAndLinkDetailViewProperty(string parentRelation, string relationName, MetaDataTable table, int level)
        {
            var detailView = new GridView(GridControl1);

            GridColumn column = null;
            int pVisible = 0;
            GridLevelNode node = null;

            DataTable tb = null;

            List<GridColumnSortInfo> sortInfo = new List<GridColumnSortInfo>();

            bool isSetSort = false;
            bool isSetGroup = false;
            string columnName = "";

            bool b = false;

            detailView.Name = relationName;
            // A level-1 view becomes a root node. For any other level, Contains and the indexer
            // look only at root nodes, so the view is attached only when its parent is a level-1
            // view that was added earlier. Otherwise the view is built but never placed in the
            // tree.
            if (level == 1)
            {
                GridLevelNode node1 = GridControl1.LevelTree.Nodes.Add(relationName, detailView);
            }
            else
            {
                if (GridControl1.LevelTree.Nodes.Contains(parentRelation))
                {
                    node = GridControl1.LevelTree.Nodes[parentRelation];
                    GridLevelNode child = node.Nodes.Add(relationName, detailView);
                }
            }

            // Merging starts off and is switched on below only if some column asks for it.
            detailView.OptionsView.AllowCellMerge = false;
            detailView.OptionsView.ShowFooter = true;
            detailView.OptionsMenu.ShowGroupSummaryEditorItem = true;
            detailView.OptionsSelection.MultiSelect = true;
            detailView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            detailView.Tag = table.TableName;
            // Clear follows PopulateColumns at once, so only the columns listed in the metadata
            // end up in the view.
            detailView.PopulateColumns(table);
            detailView.Columns.Clear();
            // With SecureGrid, the column list comes from the user's column security table;
            // otherwise it comes from the table's own metadata. Both are read by the same column
            // names.
            if (SecureGrid)
            {
                tb = AppManager.GetUserColumnSecurity(table.TableName, AppManager.UserID);
            }
            else
            {
                tb = table.MetaData;
            }

            tb.TableName = table.TableName;
            foreach (DataRow row in tb.Rows)
            {
                columnName = row["ColumnName"].ToString();
                pVisible = Convert.ToInt32(row["pVisible"]);

                // pVisible sets visibility. 0 is hidden and 1 is shown. 2 is shown only when the
                // name ends in _ALT while AppOption.DescriptionColumnIndex is ALT, or in _PRM
                // otherwise. 3 adds no column at all, and any other value adds a hidden column.
                // For example, with an index other than ALT, Name_PRM with pVisible 2 is shown and
                // Name_ALT is hidden.
                switch (pVisible)
                {
                    case 0:
                        b = false;
                        break;

                    case 1:
                        b = true;
                        break;

                    case 2:
                        b = false;
                        if (AppOption.DescriptionColumnIndex == PropertyColIdx.ALT)
                        {
                            if (columnName.EndsWith("_ALT"))
                            {
                                b = true;
                            }
                        }
                        else
                        {
                            if (columnName.EndsWith("_PRM"))
                            {
                                b = true;
                            }
                        }
                        break;
                    default:
                        b = false;
                        break;
                }
                // Rows with pVisible 3 get no column, so a later lookup by their ColumnName finds
                // none.
                if (pVisible != 3)
                {
                    column = detailView.Columns.AddField(columnName);
                    if (column != null)
                    {
                        // VisibleIndex is set from pOrder before Visible. Hiding the column
                        // afterwards takes it out of the visible order.
                        column.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                        column.Caption = row["pCaption"].ToString();
                        column.Visible = b;
                        column.Width = Convert.ToInt32(row["pWidth"]);
                        column.OptionsColumn.ReadOnly = Convert.ToBoolean(row["pLocked"]);
                        if (!string.IsNullOrEmpty(row["pBackColor"].ToString().Trim()))
                        {
                            // The back colour is an OLE (BGR) colour value, read as in the main
                            // view: 255 gives pure red. Math.Abs turns a negative value positive.
                            column.AppearanceCell.BackColor = ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(row["pBackColor"])));
                        }

                        // One merged column is enough to turn on merging for the whole view. Only
                        // columns with pMerge set take part.
                        if (Convert.ToBoolean(row["pMerge"]))
                        {
                            detailView.OptionsView.AllowCellMerge = true;
                            column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                        }
                        else
                        {
                            column.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
                        }

                        // Only records here that grouping is wanted. The GroupIndex values are set
                        // after all columns exist, in pGroupByOrder order.
                        if (!(Convert.ToInt32(row["pGroupByOrder"]) < 0))
                        {
                            isSetGroup = true;
                        }
                        column.ToolTip = row["pToolTip"].ToString();

                        // DateTime and Numeric columns get the shared editors, with the row's
                        // pNumberFormat as their display and edit format. Other types keep the
                        // default editor unless a later step sets one.
                        formatType = DevExGridHelper.GetFormatType(row);
                        if (formatType == FormatType.DateTime)
                        {
                            TimeEdit.DisplayFormat.FormatType = formatType;
                            TimeEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                            TimeEdit.EditFormat.FormatType = formatType;
                            TimeEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                            TimeEdit.EditMask = row["pNumberFormat"].ToString();
                            TimeEdit.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
                            TimeEdit.AllowMouseWheel = true;
                            column.ColumnEdit = TimeEdit;
                        }
                        if (formatType == FormatType.Numeric)
                        {
                            CalcEdit.EditFormat.FormatType = FormatType.Numeric;
                            CalcEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                            CalcEdit.DisplayFormat.FormatType = FormatType.Numeric;
                            CalcEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                            column.ColumnEdit = CalcEdit;
                        }

                        // An external-editor format replaces any editor chosen above. The names
                        // are compared exactly. BarCode only changes the cell font, here with a
                        // fixed face and size 12, while the main view reads both from the format
                        // text.
                        if (row["pNumberFormatID_FK"] != DBNull.Value)
                        {
                            if ((Guid)row["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_EXTERNALEDITOR)
                            {
                                if (row["pNumberFormat"].ToString() == "RichText")
                                {
                                    column.ColumnEdit = RichText;
                                }
                                else if (row["pNumberFormat"].ToString() == "RichTextEdit")
                                {
                                    column.ColumnEdit = RichTextEditExt;
                                }
                                else if (row["pNumberFormat"].ToString() == "Memo")
                                {
                                    column.ColumnEdit = MemoEdit;
                                }
                                else if (row["pNumberFormat"].ToString().Split(';')[0] == "BarCode")
                                {
                                    column.AppearanceCell.Font = new Font("Code 128", 12f, FontStyle.Regular);
                                }
                            }
                        }
                        // The column's own display format is set from the same pNumberFormat, also
                        // when that field holds an editor name rather than a format string.
                        column.DisplayFormat.FormatType = formatType;
                        column.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        // A string column without an editor of its own gets a TextEdit, as on the
                        // main view. The MaxLength set here is the limit typed into the cell.
                        if (column.ColumnType.Name == "String" && row["pDataWidth"] != DBNull.Value)
                        {
                            if (!(Convert.ToInt32(row["pDataWidth"]) < 0))
                            {
                                if (column.ColumnEdit == null)
                                {
                                    column.ColumnEdit = new RepositoryItemTextEdit();
                                }
                                ((RepositoryItemTextEdit)column.ColumnEdit).MaxLength = Convert.ToInt32(row["pDataWidth"]);
                            }
                        }
                        // As with grouping, only a flag is set here. The sort entries are built
                        // below from the ordered metadata rows.
                        if (row["pSortByOrder"] != DBNull.Value)
                        {
                            if (!(Convert.ToInt32(row["pSortByOrder"]) < 0))
                            {
                                isSetSort = true;
                            }
                        }

                        // Each column starts with no summary.
                        // DevExGridHelper.AssignCustomSummaryProperties then receives the column
                        // and its metadata row.
                        column.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;

                        DevExGridHelper.AssignCustomSummaryProperties(detailView, column, row);
                    }
                }
            }

            // Rows with a pSortByOrder of 0 or more are taken in ascending pSortByOrder. The flag
            // guarantees at least one such row exists, which CopyToDataTable needs because it
            // throws on an empty sequence. A null pSortByOrder fails the filter, since a null
            // compared with 0 is false.
            if (isSetSort)
            {
                DataTable dtSortColumn = null;
                dtSortColumn = tb.AsEnumerable().Where(oControl => oControl.Field<int?>("pSortByOrder") >= 0).OrderBy(oControl => oControl.Field<int>("pSortByOrder")).CopyToDataTable();
                Guid pSortOrderID;
                foreach (DataRow row in dtSortColumn.Rows)
                {
                    // pSortOrderID_FK picks the direction. The descending id gives Descending and
                    // the none id gives None. Any other Guid, or a value that is not a Guid, gives
                    // Ascending. For example, B (order 0, no id) and A (order 1, descending id)
                    // sort by B ascending, then A descending.
                    if (Guid.TryParse(row["pSortOrderID_FK"].ToString(), out pSortOrderID))
                    {
                        if ((Guid)row["pSortOrderID_FK"] == IdRepository.APP_COLUMNSORTORDER_DESCENDING)
                        {
                            sortInfo.Add(new GridColumnSortInfo(detailView.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Descending));
                        }
                        else if ((Guid)row["pSortOrderID_FK"] == IdRepository.APP_COLUMNSORTORDER_NONE)
                        {
                            sortInfo.Add(new GridColumnSortInfo(detailView.Columns[row["ColumnName"].ToString()], ColumnSortOrder.None));
                        }
                        else
                        {
                            sortInfo.Add(new GridColumnSortInfo(detailView.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Ascending));
                        }
                    }
                    else
                    {
                        sortInfo.Add(new GridColumnSortInfo(detailView.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Ascending));
                    }

                    // Sorting uses display text, so columns are ordered by what the cell shows
                    // rather than by the stored value.
                    detailView.Columns[row["ColumnName"].ToString()].SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                    detailView.Columns[row["ColumnName"].ToString()].SortIndex = Convert.ToInt32(row["pSortByOrder"]);
                }
                // Replaces any existing sort with the built list, counting none of its entries as
                // grouped.
                detailView.SortInfo.ClearAndAddRange(sortInfo.ToArray(), 0);
            }
            // GroupIndex values are set in ascending pGroupByOrder, so the grouping order follows
            // the metadata, not the column order.
            if (isSetGroup)
            {
                DataTable dt = null;
                dt = tb.AsEnumerable().Where(oControl => oControl.Field<int?>("pGroupByOrder") >= 0).OrderBy(oControl => oControl.Field<int>("pGroupByOrder")).CopyToDataTable();

                foreach (DataRow row in dt.Rows)
                {
                    if (!(Convert.ToInt32(row["pGroupByOrder"]) < 0))
                    {
                        detailView.Columns[row["ColumnName"].ToString()].GroupIndex = Convert.ToInt32(row["pGroupByOrder"]);
                    }
                }
            }

            detailView.HorzScrollVisibility = ScrollVisibility.Always;
            detailView.OptionsDetail.EnableDetailToolTip = true;
            detailView.OptionsDetail.AllowExpandEmptyDetails = true;

            detailView.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            detailView.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            detailView.OptionsFilter.UseNewCustomFilterDialog = true;

            // With auto width off, the columns keep their pWidth values instead of being fitted to
            // the view width.
            detailView.OptionsView.ColumnAutoWidth = false;
            // The new-item row is set on every detail template regardless of rights.
            // GridControl1_ViewRegistered hides it on a registered view whose meta query does not
            // allow adding.
            detailView.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            detailView.OptionsView.ShowAutoFilterRow = true;
            detailView.OptionsView.ShowChildrenInGroupPanel = true;
            detailView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;

            // The view caption comes from the table's meta command.
            detailView.ViewCaption = table.MetaCommand.Caption;
            detailView.OptionsView.RowAutoHeight = true;
            detailView.OptionsSelection.MultiSelect = true;
            // Editors open on mouse up, the same setting the main view gets in
            // InitializeComponent.
            detailView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;

            //get lookup columns and add to grid events
            DevExGridHelper.AssignLKP(detailView, table, this.GridControl1);

            // Handlers receive the level template. The views shown for each expanded row are
            // created from it by the grid.
            AfterInitViewEvent?.Invoke(this, detailView);

            tb.Dispose();
        }

        /// <summary>
        /// Builds the main view's columns from PLMetaDataTable metadata with the same pVisible,
        /// format, editor and sort rules as the detail builder. The differences are that GroupIndex
        /// is set per column, each sized string column gets its own TextEdit, Memo columns take a
        /// MaxLength, and the BarCode font is read from the format text. It also applies rights and
        /// view options and raises AfterInitView.
        /// </summary>
        public void InitMainView()
        {
            int pVisible = 0;
            GridView view = (GridView)GridControl1.MainView;
            GridColumn column = null;

            DataTable tb = null;
            string columnName = "";
            bool b = false;
            List<GridColumnSortInfo> sortInfo = new List<GridColumnSortInfo>();
            bool isSetSort = false;

            // Data updates are suspended while the columns are cleared and rebuilt, and resumed by
            // EndDataUpdate after sorting.
            GridView1.BeginDataUpdate();
            view.Columns.Clear();

            GridView1.OptionsView.AllowCellMerge = false;

            if (SecureGrid)
            {
                tb = AppManager.GetUserColumnSecurity(PLMetaDataTable.TableName, AppManager.UserID);
            }
            else
            {
                tb = PLMetaDataTable.MetaData;
            }

            // The grid is bound to the table and shows its DefaultView, so these flags decide
            // whether main-view rows can be edited, deleted or added.
            PLMetaDataTable.DefaultView.AllowEdit = AllowUpdate;
            PLMetaDataTable.DefaultView.AllowDelete = AllowDelete;
            PLMetaDataTable.DefaultView.AllowNew = AllowCreate;

            foreach (DataRow row in tb.Rows)
            {
                pVisible = Convert.ToInt32(row["pVisible"]);
                columnName = row["ColumnName"].ToString();
                switch (pVisible)
                {
                    case 0:
                        b = false;
                        break;

                    case 1:
                        b = true;
                        break;

                    case 2:
                        b = false;

                        if (AppOption.DescriptionColumnIndex == PropertyColIdx.ALT)
                        {
                            if (columnName.EndsWith("_ALT"))
                            {
                                b = true;
                            }
                        }
                        else
                        {
                            if (columnName.EndsWith("_PRM"))
                            {
                                b = true;
                            }
                        }
                        break;
                    default:
                        b = false;
                        break;
                }

                if (pVisible != 3)
                {
                    column = view.Columns.AddField(columnName);

                    column.VisibleIndex = Convert.ToInt32(row["pOrder"]);
                    column.Caption = row["pCaption"].ToString();
                    column.Visible = b;
                    column.Width = Convert.ToInt32(row["pWidth"]);
                    column.OptionsColumn.ReadOnly = Convert.ToBoolean(row["pLocked"]);

                    column.ToolTip = row["pToolTip"].ToString();

                    if (!string.IsNullOrEmpty(row["pBackColor"].ToString().Trim()))
                    {
                        // pBackColor is a plain integer OLE colour, read the same way in the
                        // detail view. For example 255 gives red through FromOle.
                        column.AppearanceCell.BackColor = ColorTranslator.FromOle(Math.Abs(Convert.ToInt32(row["pBackColor"])));
                    }
                    if (Convert.ToBoolean(row["pMerge"]))
                    {
                        GridView1.OptionsView.AllowCellMerge = true;
                        column.OptionsColumn.AllowMerge = DefaultBoolean.True;
                    }
                    else
                    {
                        column.OptionsColumn.AllowMerge = DefaultBoolean.False;
                    }
                    // Unlike the detail builder, grouping is applied here directly, column by
                    // column in metadata order.
                    if (!(Convert.ToInt32(row["pGroupByOrder"]) < 0))
                    {
                        column.GroupIndex = Convert.ToInt32(row["pGroupByOrder"]);
                    }

                    formatType = DevExGridHelper.GetFormatType(row);
                    if (formatType == FormatType.DateTime)
                    {
                        TimeEdit.DisplayFormat.FormatType = formatType;
                        TimeEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        TimeEdit.EditFormat.FormatType = formatType;
                        TimeEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                        TimeEdit.EditMask = row["pNumberFormat"].ToString();
                        TimeEdit.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.None;
                        TimeEdit.AllowMouseWheel = true;
                        column.ColumnEdit = TimeEdit;
                    }
                    if (formatType == FormatType.Numeric)
                    {
                        CalcEdit.EditFormat.FormatType = FormatType.Numeric;
                        CalcEdit.EditFormat.FormatString = row["pNumberFormat"].ToString();
                        CalcEdit.DisplayFormat.FormatType = FormatType.Numeric;
                        CalcEdit.DisplayFormat.FormatString = row["pNumberFormat"].ToString();
                        column.ColumnEdit = CalcEdit;
                    }

                    // Runs before the external-editor check. A string column with pDataWidth 50
                    // gets its own TextEdit limited to 50 characters, unless an editor named in
                    // pNumberFormat replaces it below. A negative pDataWidth leaves the editor as
                    // it was.
                    if (column.ColumnType.Name == "String" && row["pDataWidth"] != DBNull.Value)
                    {
                        if (!(Convert.ToInt32(row["pDataWidth"]) < 0))
                        {
                            var TextEdit = new RepositoryItemTextEdit();
                            TextEdit.MaxLength = Convert.ToInt32(row["pDataWidth"]);
                            column.ColumnEdit = TextEdit;
                        }
                    }

                    if (row["pNumberFormatID_FK"] != DBNull.Value)
                    {
                        if ((Guid)row["pNumberFormatID_FK"] == IdRepository.META_NUMBERFORMAT_EXTERNALEDITOR)
                        {
                            if (row["pNumberFormat"].ToString() == "RichText")
                            {
                                column.ColumnEdit = RichText;
                            }
                            else if (row["pNumberFormat"].ToString() == "RichTextEdit")
                            {
                                column.ColumnEdit = RichTextEditExt;
                            }
                            else if (row["pNumberFormat"].ToString() == "Memo")
                            {
                                column.ColumnEdit = MemoEdit;
                                // The shared MemoEdit's MaxLength is set only for a positive
                                // pDataWidth. Since one instance serves all memo columns, the last
                                // such row sets the limit for all of them.
                                if (row["pDataWidth"] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(row["pDataWidth"]) > 0)
                                    {
                                        ((RepositoryItemMemoEdit)column.ColumnEdit).MaxLength = Convert.ToInt32(row["pDataWidth"]);
                                    }
                                }
                            }
                            else if (row["pNumberFormat"].ToString() == "HypertextLabel")
                            {
                                column.ColumnEdit = HypertextLabel;
                            }
                            else if (row["pNumberFormat"].ToString() == "HypeHyperLinkEdit")
                            {
                                column.ColumnEdit = HypeHyperLinkEdit;
                            }
                            else if (row["pNumberFormat"].ToString().Split(';')[0] == "BarCode")
                            {
                                // The format text holds parts separated by semicolons, with the
                                // font name and the size after BarCode. For example, BarCode;X;14
                                // sets font X at size 14.
                                column.AppearanceCell.Font = new Font(row["pNumberFormat"].ToString().Split(';')[1], Convert.ToSingle(row["pNumberFormat"].ToString().Split(';')[2]), FontStyle.Regular);
                            }
                        }
                    }

                    if (row["pSortByOrder"] != DBNull.Value)
                    {
                        if (!(Convert.ToInt32(row["pSortByOrder"]) < 0))
                        {
                            isSetSort = true;
                        }
                    }

                    column.DisplayFormat.FormatType = formatType;
                    column.DisplayFormat.FormatString = row["pNumberFormat"].ToString();

                    DevExGridHelper.AssignCustomSummaryProperties(GridView1, column, row);
                }
            }
            if (isSetSort)
            {
                DataTable dt = null;
                // Uses the same row selection and direction rules as the detail builder.
                dt = tb.AsEnumerable().Where(oControl => oControl.Field<int?>("pSortByOrder") >= 0).OrderBy(oControl => oControl.Field<int>("pSortByOrder")).CopyToDataTable();
                Guid pSortOrderID;
                pSortOrderID = default;
                foreach (DataRow row in dt.Rows)
                {
                    if (Guid.TryParse(row["pSortOrderID_FK"].ToString(), out pSortOrderID))
                    {
                        if (pSortOrderID == IdRepository.APP_COLUMNSORTORDER_DESCENDING)
                        {
                            sortInfo.Add(new GridColumnSortInfo(GridView1.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Descending));
                        }
                        else if (pSortOrderID == IdRepository.APP_COLUMNSORTORDER_NONE)
                        {
                            sortInfo.Add(new GridColumnSortInfo(GridView1.Columns[row["ColumnName"].ToString()], ColumnSortOrder.None));
                        }
                        else
                        {
                            sortInfo.Add(new GridColumnSortInfo(GridView1.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Ascending));
                        }
                    }
                    else
                    {
                        sortInfo.Add(new GridColumnSortInfo(GridView1.Columns[row["ColumnName"].ToString()], ColumnSortOrder.Ascending));
                    }

                    GridView1.Columns[row["ColumnName"].ToString()].SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                    GridView1.Columns[row["ColumnName"].ToString()].SortIndex = Convert.ToInt32(row["pSortByOrder"]);
                }
            }
            // Runs even when no sort rows exist; the empty list then clears any sort.
            GridView1.SortInfo.ClearAndAddRange(sortInfo.ToArray(), 0);

            GridView1.EndDataUpdate();

            GridView1.GridControl = GridControl1;
            // The main view is renamed here, and SetListlike sets its name back to GridView1.
            GridView1.Name = "ParentView";
            GridView1.Tag = PLMetaDataTable.TableName;

            GridView1.HorzScrollVisibility = ScrollVisibility.Always;
            GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            GridView1.OptionsDetail.EnableDetailToolTip = true;

            GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            GridView1.OptionsFilter.UseNewCustomFilterDialog = true;

            // The new-item row follows AllowCreate, which InitGridExt has already resolved.
            if (AllowCreate)
            {
                GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            }
            else
            {
                GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
            }
            // The auto filter row appears only with two or more rows, so a table with one row or
            // none has no auto filter row.
            if (GridView1.DataRowCount > 1)
            {
                GridView1.OptionsView.ShowAutoFilterRow = true;
            }
            else
            {
                GridView1.OptionsView.ShowAutoFilterRow = false;
            }

            GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            GridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
            GridView1.OptionsView.RowAutoHeight = true;

            GridView1.ViewCaption = PLMetaDataTable.MetaCommand.Caption;

            DevExGridHelper.AssignLKP(view, this.PLMetaDataTable, GridControl1);
            tb.Dispose();

            AfterInitViewEvent?.Invoke(this, GridView1);
        }

        /// <summary>
        /// Forwards the change to subscribers. Nothing else happens when a master cell changes.
        /// </summary>
        public void GridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (MasterCellValueChangedEvent != null)
            {
                MasterCellValueChangedEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Without a subscriber, a new master row gets a fresh Guid in the column named by the meta
        /// command's GUIDField. The Guid is written as is for a Guid column and as text for a
        /// string column; any other type gets nothing. With a subscriber, only the subscriber runs.
        /// </summary>
        public void GridView1_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (InitNewMasterRowEvent == null)
            {
                var view = (GridView)sender;

                DataColumn dc = PLMetaDataTable.Columns[PLMetaDataTable.MetaCommand.GUIDField];

                if (dc.DataType == typeof(Guid))
                {
                    view.SetRowCellValue(e.RowHandle, view.Columns[PLMetaDataTable.MetaCommand.GUIDField], Guid.NewGuid());
                }
                else if (dc.DataType == typeof(string))
                {
                    view.SetRowCellValue(e.RowHandle, view.Columns[PLMetaDataTable.MetaCommand.GUIDField], Guid.NewGuid().ToString());
                }
            }
            else
            {
                InitNewMasterRowEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Forwards to subscribers, and an exception from one of them reaches the grid unchanged.
        /// </summary>
        public void DetailView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                if (DetailCellValueChangedEvent != null)
                {
                    DetailCellValueChangedEvent?.Invoke(sender, e);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Without a subscriber, this finds the child table through the Table of the focused data
        /// row and writes a new Guid into its GUIDField. Unlike the master default, it always
        /// writes a Guid, whatever the column type.
        /// </summary>
        public void DetailView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            if (InitNewDetailRowEvent == null)
            {
                var view = (GridView)sender;
                DataRow rowData = view.GetFocusedDataRow();
                MetaDataTable MetaDataTable = (MetaDataTable)rowData.Table;
                view.SetRowCellValue(e.RowHandle, view.Columns[MetaDataTable.MetaCommand.GUIDField], Guid.NewGuid());
            }
            else
            {
                InitNewDetailRowEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Walks the level tree depth first, appends one line per node to names and returns the
        /// result. For roots A (with child B) and C, starting from an empty string, it gives the
        /// lines for A, B and C in that order.
        /// </summary>
        public string GetViewNames(GridLevelNodeCollection nodes, string names)
        {
            foreach (GridLevelNode GLN in nodes)
            {
                names += string.Format("Name = {0} \r\n", GLN.LevelTemplate.Name);
                if (GLN.Nodes.Count != 0)
                    names = GetViewNames(GLN.Nodes, names);
            }
            return names;
        }

        /// <summary>
        /// Fills vd with one descriptor for the root and one per DataRelation, in Dataset.Relations
        /// order. The root key is the first primary key column when the table has a primary key,
        /// otherwise the table name. Each relation's key is the child table's GUIDField.
        /// </summary>
        private void Loadgridlevel(GridLevelNodeCollection nodes, List<GridControlState.ViewDescriptor> vd)
        {
            try
            {
                if (Dataset.Tables[0].PrimaryKey.Length > 0)
                {
                    vd.Add(new GridControlState.ViewDescriptor("", Dataset.Tables[0].PrimaryKey[0].ToString()));
                }
                else
                {
                    vd.Add(new GridControlState.ViewDescriptor("", Dataset.Tables[0].TableName));
                }
                foreach (DataRelation dr in Dataset.Relations)
                {
                    vd.Add(new GridControlState.ViewDescriptor(dr.RelationName, ((MetaDataTable)dr.ChildTable).GUIDField.ToString()));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Commits pending edits, saves through PL when the Dataset has no errors, and reloads the
        /// grid on success. All of this happens between saving and restoring the view state, so
        /// expanded rows and focus come back. Returns false on Dataset errors, on a false result
        /// from PL.Save or on an exception. With no PL and no errors it returns true.
        /// </summary>
        public bool SaveCommand()
        {
            bool result = true;

            GridColumn col = new GridColumn();

            try
            {
                Cursor = Cursors.WaitCursor;

                // Closing the editor and updating the row push the value being typed into its
                // DataRow and run ValidateRow. Errors set there are then seen by HasErrors below,
                // and the typed input is part of the save.
                GridControl1.FocusedView.CloseEditor();
                GridControl1.FocusedView.UpdateCurrentRow();

                GridControlState state;
                List<GridControlState.ViewDescriptor> vd = new List<GridControlState.ViewDescriptor>();
                // The state is captured before PL.Save and ReloadGrid change the rows. It is keyed
                // by the descriptors built from the Dataset.
                Loadgridlevel(GridControl1.LevelTree.Nodes, vd);

                state = new GridControlState(vd);
                state.SaveViewInfo(this.GridView1);

                // A row error anywhere in the Dataset, for example one left by a refused
                // validation, blocks the whole save and makes the result false.
                if (!this.Dataset.HasErrors)
                {
                    if (this.PL != null)
                    {
                        result = PL.Save();
                        if (result)
                        {
                            // The reload runs only after a successful save. It discards any
                            // remaining unsaved changes and refills every MetaDataTable.
                            this.ReloadGrid();
                        }
                    }

                    AfterSaveEvent?.Invoke();
                }
                else
                {
                    result = false;
                }
                // Restores the view state captured above. An exception skips this step.
                state.LoadViewInfo(this.GridView1);
            }
            catch (System.Exception ex)
            {
                // Both branches show the same text; only the line break before the hint differs. A
                // failure is reported to the user and returned as false.
                result = false;
                if (ex.InnerException != null && ex.InnerException is DBConcurrencyException)
                {
                    CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(ex.Message + "Try to reload and modify again.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
                else
                {
                    CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(ex.Message + "\r\nTry to reload and modify again.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
            }
            finally
            {
                // The wait cursor is cleared on every path.
                Cursor = Cursors.Default;
            }

            return result;
        }

        /// <summary>
        /// Builds the detail view's context menu. Default options come first, then external
        /// options. Zoom In is enabled only on a detail view that is not zoomed, and Zoom Out only
        /// on a zoomed one. Every other default option is enabled as the security profile leaves it,
        /// as on the main view.
        /// </summary>
        private void DoShowDetailViewMenu(GridHitInfo hi)
        {
            DevExpress.Utils.Menu.DXMenuItem item = null;
            GridView view = (GridView)GridControl1.FocusedView;
            string title = string.Empty;
            // A new menu is built on each call with its BeforePopup wired, so
            // DetailContextMenuBeforePopup is raised for this menu.
            GridContextMenu = new GridViewMenu(view);

            GridContextMenu.BeforePopup += new EventHandler(DetailViewContextMenu_BeforePopup);

            //This is an internal context menu items.
            if (GridActionOptionList != null)
            { //Default Options Added
                DefaultActionOptionList.ApplySecurity();
                foreach (ActionOption option in DefaultActionOptionList)
                {
                    item = new DevExpress.Utils.Menu.DXMenuItem(option.OptionTitle, option.EventHandler);
                    switch (option.OptionName)
                    {
                        case "ZoomIn":
                            item.Enabled = GridControl1.FocusedView.IsDetailView && !GridControl1.FocusedView.IsZoomedView;
                            break;

                        case "ZoomOut":
                            item.Enabled = GridControl1.FocusedView.IsDetailView && GridControl1.FocusedView.IsZoomedView;
                            break;

                        default:
                            item.Enabled = option.Enabled;
                            break;
                    }

                    // A separator starts whenever OptionGroup changes. title carries over from the
                    // default list into the external list, so the first external option starts a
                    // group when its group differs from DefaultOptionZ, the last default group.
                    if (title != option.OptionGroup && title != string.Empty)
                    {
                        item.BeginGroup = true;
                    }

                    title = option.OptionGroup;

                    GridContextMenu.Items.Add(item);
                }

                //Thi option passed on via properties.
                GridActionOptionList.ApplySecurity();

                foreach (ActionOption option in GridActionOptionList)
                {
                    GridSelectedRows selectedRow;
                    selectedRow = new GridSelectedRows();

                    // Each external item's Tag carries the focused row of this detail view and the
                    // focused row of its parent view.
                    selectedRow.CurrentSelectedDataRow = view.GetFocusedDataRow();
                    selectedRow.ParentSelectedDataRow = ParentSelectedDataRow;

                    // An option without a handler becomes a submenu item, which later options can
                    // name as their parent.
                    if (!option.WithHandler)
                    {
                        item = new DevExpress.Utils.Menu.DXSubMenuItem(option.OptionTitle);
                    }
                    else
                    {
                        item = new DevExpress.Utils.Menu.DXMenuItem(option.OptionTitle, option.EventHandler);
                    }

                    item.Tag = selectedRow;

                    item.Enabled = option.Enabled;
                    if (item.Tag == null)
                    {
                        item.Enabled = false;
                    }

                    if (title != option.OptionGroup && title != string.Empty)
                    {
                        item.BeginGroup = true;
                    }

                    title = option.OptionGroup;

                    // An empty IndentLevelReference shows the option on every view. Otherwise it
                    // is shown only on the view whose Tag, the table name, matches.
                    if (string.IsNullOrEmpty(option.IndentLevelReference) || option.IndentLevelReference == view.Tag.ToString())
                    {
                        if (option.ParentActionOption == null)
                        {
                            GridContextMenu.Items.Add(item);
                        }
                        else
                        {
                            // Child options go into the first top-level item whose caption equals
                            // the parent's title. If no such item exists, the child is not added,
                            // so a parent must come earlier in the list than its children.
                            GetSubMenuItemIndex(option.ParentActionOption.OptionTitle, item);
                        }
                    }
                }

                GridContextMenu.Show(hi.HitPoint);
            }
        }

        //This is an internal context menu items.
        public void DoShowMainViewMenu(GridHitInfo hi)
        {
            // Builds the same menu as DoShowDetailViewMenu, with two differences. Options are
            // filtered against GridView1's Tag, and each external item's Tag is the focused
            // DataRow of GridView1 rather than a GridSelectedRows.
            DevExpress.Utils.Menu.DXMenuItem item = new DevExpress.Utils.Menu.DXMenuItem();
            string title = string.Empty;
            GridContextMenu = new GridViewMenu(GridView1);
            GridContextMenu.BeforePopup += new EventHandler(this.MainViewContextMenu_BeforePopup);

            if (GridActionOptionList != null)
            {
                DefaultActionOptionList.ApplySecurity();
                //Default Options Added
                foreach (ActionOption option in DefaultActionOptionList)
                {
                    item = new DevExpress.Utils.Menu.DXMenuItem(option.OptionTitle, option.EventHandler);
                    item.Enabled = option.Enabled;
                    if (title != option.OptionGroup && title != string.Empty)
                    {
                        item.BeginGroup = true;
                    }

                    title = option.OptionGroup;

                    GridContextMenu.Items.Add(item);
                }
                GridActionOptionList.ApplySecurity();
                //passed on via properties.
                foreach (var option in GridActionOptionList)
                {
                    if (!option.WithHandler)
                    {
                        item = new DevExpress.Utils.Menu.DXSubMenuItem(option.OptionTitle);
                    }
                    else
                    {
                        item = new DevExpress.Utils.Menu.DXMenuItem(option.OptionTitle, option.EventHandler);
                    }

                    // When GridView1 has no focused data row, for example on a group row, the Tag
                    // is null and the item is disabled.
                    item.Tag = GridView1.GetFocusedDataRow();
                    item.Enabled = option.Enabled;
                    if (item.Tag == null)
                    {
                        item.Enabled = false;
                    }

                    if (title != option.OptionGroup && title != string.Empty)
                    {
                        item.BeginGroup = true;
                    }

                    title = option.OptionGroup;

                    if (string.IsNullOrEmpty(option.IndentLevelReference) || option.IndentLevelReference == GridView1.Tag.ToString())
                    {
                        if (option.ParentActionOption == null)
                        {
                            GridContextMenu.Items.Add(item);
                        }
                        else
                        {
                            GetSubMenuItemIndex(option.ParentActionOption.OptionTitle, item);
                        }
                    }
                }

                GridContextMenu.Show(hi.HitPoint);
            }
        }

        /// <summary>
        /// Returns true after adding actionItem to the first top-level item whose caption equals
        /// title, and false when none matches. The match is cast to DXSubMenuItem, the type the
        /// menu builders create for options without a handler.
        /// </summary>
        public bool GetSubMenuItemIndex(string title, DXMenuItem actionItem)
        {
            foreach (DXMenuItem item in GridContextMenu.Items)
            {
                if (item.Caption == title)
                {
                    ((DXSubMenuItem)item).Items.Add(actionItem);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// GridLoadOption must run before InitGridExt, because it creates the editors and the
        /// Dataset that the column builders and the fetch check use.
        /// </summary>
        public void GridExtPL_Load(object sender, EventArgs e)
        {
            // Initializes the Grid Control handles
            GridControl1.ForceInitialize();
            GridLoadOption();

            InitGridExt(LoadWithChilds);

            // Only when AfterLoad has subscribers are they raised, after which the new-item row
            // and the edit-form triggers are reapplied from AllowCreate.
            if (AfterLoadEvent != null)
            {
                AfterLoadEvent?.Invoke(sender, e);
                if (AllowCreate)
                {
                    GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
                    GridView1.OptionsEditForm.ShowOnDoubleClick = DefaultBoolean.False;
                    GridView1.OptionsEditForm.ShowOnEnterKey = DefaultBoolean.False;
                }
                else
                {
                    GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                }
            }
        }

        /// <summary>
        /// Adds twelve options in four groups: six in GridOption, two in DefaultOption, one in
        /// DefaultOption2 and three in DefaultOptionZ. Their order here is the menu order, and each
        /// change of group starts a separator.
        /// </summary>
        private void InitActionOption()
        {
            ActionOption option = null;

            option = new ActionOption("GridOption", "ACT_00167", "Reload Data", ContextMenuReloadGrid, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("GridOption", "ACT_00168", "Export to Excel", ContextMenuExportToExcel, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("GridOption", "ACT_00171", "Form Edit", ContextMenuFormEdit, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("GridOption", "ACT_00178", "Print", ContextMenuPrint, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("GridOption", "ACT_00255", "Open View Layout", ContextMenuOpenLayout, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("GridOption", "ACT_00254", "Save View Layout", ContextMenuSaveLayout, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("DefaultOption", "ACT_00172", "Save", ContextMenuSave, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("DefaultOption", "ACT_00173", "Delete", ContextMenuDelete, true, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("DefaultOption2", "ACT_00174", "Restore to Default Layout", ContextMenuRestoreDefaultLayout, true, true);
            this.DefaultActionOptionList.Add(option);

            // On the main menu these two items take the option's Enabled as built here, since only
            // the detail menu checks the zoom state.
            option = new ActionOption("DefaultOptionZ", "ACT_00175", "Zoom In", ContextMenuZoomIn, false, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("DefaultOptionZ", "ACT_00176", "Zoom Out", ContextMenuZoomOut, false, true);
            this.DefaultActionOptionList.Add(option);

            option = new ActionOption("DefaultOptionZ", "ACT_00228", "Sync Explorer", ContextMenuSynchExp, true, true);
            this.DefaultActionOptionList.Add(option);
        }

        /// <summary>
        /// Saves the layout of GridView1 only, whichever view has focus. The dialog opens with
        /// *.spt as its file name.
        /// </summary>
        private void ContextMenuSaveLayout(object sender, EventArgs e)
        {
            SaveFileDialog SaveDlg = new SaveFileDialog();
            SaveDlg.FileName = "*.spt";
            if (SaveDlg.ShowDialog() == DialogResult.OK)
            {
                GridView1.SaveLayoutToXml(SaveDlg.FileName);
            }
        }

        /// <summary>
        /// Restores the layout of GridView1 from the chosen file, whichever view has focus.
        /// </summary>
        private void ContextMenuOpenLayout(object sender, EventArgs e)
        {
            OpenFileDialog OpenDlg = new OpenFileDialog();
            OpenDlg.FileName = "*.spt";
            if (OpenDlg.ShowDialog() == DialogResult.OK)
            {
                MetaDataTable MetaDataTable = (MetaDataTable)((DataView)GridView1.DataSource).Table;
                GridView1.RestoreLayoutFromXml(OpenDlg.FileName);
            }
        }

        /// <summary>
        /// Looks for a dock panel of the MDI parent whose Name equals this form's Name, first among
        /// auto-hidden panels and then among docked ones, and positions the first match. With no
        /// match, nothing happens. Any exception, for example when the form has no MDI parent, is
        /// shown as a message.
        /// </summary>
        private void ContextMenuSynchExp(object sender, EventArgs e)
        {
            Form frm = this.ParentForm;

            try
            {
                foreach (AutoHideContainer autohide in frm.MdiParent.Controls.OfType<AutoHideContainer>())
                {
                    for (int i = 0; i <= autohide.Count - 1; i++)
                    {
                        DockPanel panel = autohide[i];
                        if (panel.Name == frm.Name)
                        {
                            PositionPanelExplorerRow(panel);
                            return;
                        }
                    }
                }
                foreach (DockPanel panel in frm.MdiParent.Controls.OfType<DockPanel>())
                {
                    if (panel.Name == frm.Name)
                    {
                        PositionPanelExplorerRow(panel);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// Shows the panel and focuses the tree node whose key is the Guid of the focused view's
        /// focused row, read through the main table's GUIDField. It then stores that node's row and
        /// fills the explorer's detail section behind a wait form. The panel's first control must
        /// hold the ExplorerTreeList as its first child, and the column must hold a Guid.
        /// </summary>
        private void PositionPanelExplorerRow(DockPanel apanel)
        {
            ExplorerTreeList tl = null;
            DataRow dr = null;
            dr = (GridControl1.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedDataRow();
            Guid pGuid;
            pGuid = default;
            apanel.Show();
            pGuid = (Guid)(dr[PLMetaDataTable.GUIDField]);
            tl = (ExplorerTreeList)(apanel.Controls[0].Controls[0]);
            tl.SetFocusOnNode(pGuid);
            tl.NodeDataRow = (tl.TreeList1.GetDataRecordByNode(tl.TreeList1.FocusedNode) as DataRowView).Row;

            SplashScreenManager.ShowForm(this.ParentForm, typeof(WaitForm1), true, true);
            SplashScreenManager.Default.SetWaitFormDescription(Util.GetMetaString("MES-000256"));
            SplashScreenManager.Default.SetWaitFormCaption(Util.GetMetaString("MES-000256"));

            tl.PopulateDetailSection();

            SplashScreenManager.CloseForm(false, 500, this.ParentForm);
        }

        private void ContextMenuPrint(object sender, EventArgs e)
        {
            PrintGrid();
        }

        /// <summary>
        /// The print options are set on GridView1 before the preview and stay set afterwards.
        /// </summary>
        private void PrintGrid()
        {
            // Nothing happens when the grid reports printing as unavailable.
            if (GridControl1.IsPrintingAvailable)
            {
                GridView1.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
                GridView1.OptionsPrint.AutoWidth = false;
                GridView1.OptionsPrint.PrintDetails = true;
                GridView1.OptionsPrint.ExpandAllDetails = true;
                GridView1.OptionsPrint.ExpandAllGroups = true;
                GridView1.ShowPrintPreview();
            }
        }

        private void ContextMenuSave(object sender, EventArgs e)
        {
            SaveCommand();
        }

        private void ContextMenuDelete(object sender, EventArgs e)
        {
            DeleteCurrentRows();
        }

        /// <summary>
        /// The right to check depends on the view. GridView1 uses AllowDelete. A detail view uses
        /// DetailAccess.AllowDelete when some registered view has set DetailAccess, and AllowDelete
        /// otherwise. Without a DeleteRow subscriber, all selected rows are deleted at once. With
        /// one, the focused row is offered first, and Cancel set to true stops the whole deletion.
        /// </summary>
        private void DeleteCurrentRows()
        {
            var view = (GridView)GridControl1.FocusedView;
            var allowdelete = AllowDelete;
            if (view.IsDetailView)
            {
                if (DetailAccess != null)
                {
                    allowdelete = DetailAccess.AllowDelete;
                }
            }
            if (allowdelete)
            {
                if (DeleteRowEvent == null)
                {
                    view.DeleteSelectedRows();
                }
                else
                {
                    // Cancel starts false, so a handler that does nothing lets the deletion go
                    // ahead.
                    var e = new System.ComponentModel.CancelEventArgs(false);
                    DeleteRowEvent?.Invoke(view.GetFocusedDataRow(), e);
                    if (!e.Cancel)
                    {
                        view.DeleteSelectedRows();
                    }
                }
            }
            else
            {
                CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage("You do not have rights to delete row", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// Switches the focused view to an inplace edit form. The FormClosing handler hooked in
        /// ShowingPopupEditForm sets the mode back to Default when the form closes.
        /// </summary>
        private void ContextMenuFormEdit(object sender, EventArgs e)
        {
            GridView view = (GridView)GridControl1.FocusedView;
            view.OptionsBehavior.EditingMode = GridEditingMode.EditFormInplaceHideCurrentRow;
            view.ShowPopupEditForm();
        }

        /// <summary>
        /// Runs when any popup edit form opened from the main view or a detail view closes, and
        /// resets the view that has focus at that moment.
        /// </summary>
        private void EditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            GridView view = (GridView)GridControl1.FocusedView;
            view.OptionsBehavior.EditingMode = GridEditingMode.Default;
        }

        /// <summary>
        /// Suggests a file named after GridView1's table in the user's Documents folder, then
        /// exports GridView1 with all details and groups expanded. The print options set here stay
        /// on GridView1 afterwards.
        /// </summary>
        private void ContextMenuExportToExcel(object sender, EventArgs e)
        {
            string exportExcelpath = "";
            try
            {
                exportExcelpath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), GridView1.Tag.ToString());
                using (SaveFileDialog saveDlg = new SaveFileDialog())
                {
                    saveDlg.DefaultExt = "xlsx";
                    saveDlg.FileName = exportExcelpath;
                    saveDlg.AutoUpgradeEnabled = true;
                    if (saveDlg.ShowDialog() == DialogResult.OK)
                    {
                        GridView1.OptionsPrint.AutoWidth = false;
                        GridView1.OptionsPrint.PrintDetails = true;
                        GridView1.OptionsPrint.ExpandAllDetails = true;
                        GridView1.OptionsPrint.ExpandAllGroups = true;
                        GridView1.ExportToXlsx(saveDlg.FileName);
                        CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(string.Format("Export To Excel Succesfull.{0}{0}Your Filename is: {1}", "\r\n", saveDlg.FileName), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            Cursor = Cursors.Default;
        }

        private void ContextMenuReloadGrid(object sender, EventArgs e)
        {
            ReloadGrid();
        }

        /// <summary>
        /// Calls the customization-removal procedure for the current user and the table of the
        /// focused view. The connection is closed and the command disposed in finally, and the
        /// success message appears only when the call did not throw.
        /// </summary>
        private void ContextMenuRestoreDefaultLayout(object sender, EventArgs e)
        {
            GridView view = (GridView)GridControl1.FocusedView;
            SqlCommand cmd = null;
            DataView dataV = (DataView)(view.DataSource);

            try
            {
                cmd = MetaCommand.GetSPCmdByMetaName("SSPMetaUserColumnRemoveCustomization");
                cmd.Parameters["@UserID"].Value = AppManager.UserID;
                cmd.Parameters["@QueryName"].Value = dataV.Table.TableName;

                cmd.ExecuteNonQuery();
            }
            catch (SqlException ex)
            {
                throw ex;
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Connection.Close();
                    cmd.Dispose();
                }
            }

            MessageWindow.ShowMessage("Restore to Default Layout Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            Cursor = Cursors.Default;
        }

        public void GridControl1_DragDrop(object sender, DragEventArgs e)
        {
            DragDropExtEvent?.Invoke(sender, e);
        }

        public void GridControl1_DragOver(object sender, DragEventArgs e)
        {
            DragOverExtEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// When a view gains focus and has rows, its first row and first visible column are
        /// focused. A focused detail view also becomes DetailView, so the later detail handlers
        /// work on it.
        /// </summary>
        public void GridControl1_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View != null)
            {
                var view = (GridView)e.View;
                if (view.RowCount > 0)
                {
                    view.FocusedColumn = view.VisibleColumns[0];
                    view.FocusedRowHandle = 0;
                }

                if (view.IsDetailView == true)
                {
                    DetailView = (GridView)GridControl1.FocusedView;
                }
            }
        }

        /// <summary>
        /// Delete without Ctrl goes through DeleteCurrentRows, so the rights and the DeleteRow
        /// event apply. Ctrl+Delete is not handled here.
        /// </summary>
        public void GridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && !e.Control)
            {
                DeleteCurrentRows();
            }
        }

        /// <summary>
        /// A right-click on a data cell of the focused view opens the detail or the main menu.
        /// Clicks on headers, footers or empty space show nothing. When InitGridActionOptionList
        /// has subscribers, the external list is cleared and refilled first.
        /// </summary>
        public void GridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            var p = new Point();
            GridHitInfo hi = null;

            if (e.Button == MouseButtons.Right)
            {
                p = new Point(e.X, e.Y);
                hi = GridControl1.FocusedView.CalcHitInfo(p) as GridHitInfo;
                if (hi.HitTest == GridHitTest.RowCell)
                {
                    if (GridControl1.FocusedView.IsDetailView)
                    {
                        if (InitGridActionOptionListEvent != null)
                        {
                            GridActionOptionList.Clear();
                            InitGridActionOptionListEvent?.Invoke(this, e);
                        }
                        DoShowDetailViewMenu(hi);
                    }
                    else
                    {
                        if (InitGridActionOptionListEvent != null)
                        {
                            GridActionOptionList.Clear();
                            InitGridActionOptionListEvent?.Invoke(this, e);
                        }
                        DoShowMainViewMenu(hi);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the grid registers a view, such as a detail view created on expand. With
        /// FormCtrlCD set, it loads the view's table once, locks the view's DataView, and grants
        /// back the rights of the meta query linked to the view's table name. Without FormCtrlCD,
        /// the view keeps its defaults.
        /// </summary>
        public void GridControl1_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(FormCtrlCD))
            {
                GridView view = (GridView)e.View;
                string metaQID = null;
                MetaDataTable table = ((MetaDataTable)((DataView)(view.DataSource)).Table);

                if (BeforeViewRegisteredEvent != null)
                {
                    BeforeViewRegisteredEvent?.Invoke(sender, table, e);
                }

                // IsLoaded is set only when rows came back, so a table that loads empty is fetched
                // again the next time a view for it registers.
                if (!table.IsLoaded)
                {
                    SplashScreenManager.ShowForm(this.ParentForm, typeof(WaitForm1), true, true);
                    SplashScreenManager.Default.SetWaitFormDescription(Util.GetMetaString("MES-000256"));
                    SplashScreenManager.Default.SetWaitFormCaption(Util.GetMetaString("MES-000256"));
                    // The SQL statement is cleared and the table emptied before
                    // FillBusinessApplicationData runs, so the fill starts from no rows.
                    table.MetaCommand.SQLStatement = "";
                    table.Clear();
                    table.FillBusinessApplicationData();

                    if (table.Rows.Count > 0)
                    {
                        table.IsLoaded = true;
                    }
                }

                ((DataView)(view.DataSource)).AllowNew = false;
                ((DataView)(view.DataSource)).AllowDelete = false;
                ((DataView)(view.DataSource)).AllowEdit = false;

                // Edit, delete and add start denied and are granted only from the linked meta
                // query, so with no link the view stays read-only. DetailAccess keeps this view's
                // rights for DeleteCurrentRows.
                metaQID = AppManager.GetControlMqFromForm(FormCtrlCD, view.Tag.ToString());
                if (!string.IsNullOrWhiteSpace(metaQID))
                {
                    DetailAccess = new MetaQueryAccess(metaQID);
                    ((DataView)(view.DataSource)).AllowNew = DetailAccess.AllowCreate;
                    ((DataView)(view.DataSource)).AllowDelete = DetailAccess.AllowDelete;
                    ((DataView)(view.DataSource)).AllowEdit = DetailAccess.AllowUpdate;
                    // A view that may not add rows also loses the new-item row it got from its
                    // template.
                    if (!((DataView)(view.DataSource)).AllowNew)
                        view.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
                }
            }

            // The wait form is closed on every call, also when none was shown above.
            SplashScreenManager.CloseForm(false);

            if (AfterViewRegisteredEvent != null)
            {
                AfterViewRegisteredEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Handles shortcuts in this order: Ctrl+R or F5 reload, F2 opens the edit form, Ctrl+E or
        /// F7 expands or collapses. For a grid view, Ctrl+P prints, followed by the Ctrl+Alt
        /// diagnostics and exports, Ctrl+S save and the Ctrl+Shift+L profile save. Finally, Ctrl
        /// with numpad minus or plus moves rows. One key can match more than one test.
        /// </summary>
        public void GridControl1_ProcessGridKey(object sender, KeyEventArgs e)
        {
            string message = "";
            var view = GridControl1.FocusedView as GridView;

            // The single bar evaluates both sides, and either Ctrl+R or F5 reloads.
            if ((e.Control && e.KeyCode == Keys.R) | e.KeyCode == Keys.F5)
            {
                Reload();
                e.Handled = true;
            }

            if (e.KeyCode == Keys.F2)
            {
                var view1 = (GridView)GridControl1.FocusedView;
                view1.OptionsBehavior.EditingMode = GridEditingMode.EditFormInplaceHideCurrentRow;
                view1.ShowPopupEditForm();

                e.Handled = true;
            }

            // Any Ctrl+E, including Ctrl+Alt+E, toggles the focused master row here. Ctrl+Alt+E
            // then also runs the meta query export below.
            if ((e.Control && e.KeyCode == Keys.E) | e.KeyCode == Keys.F7)
            {
                if (view.GetMasterRowExpanded(view.FocusedRowHandle))
                {
                    view.CollapseMasterRow(view.FocusedRowHandle);
                }
                else
                {
                    view.ExpandMasterRow(view.FocusedRowHandle);
                }

                e.Handled = true;
            }

            if (view != null)
            {
                if (e.Control && e.KeyCode == Keys.P)
                {
                    PrintGrid();
                    e.Handled = true;
                }
                // Shows the meta query code and name of the focused view's table.
                if (e.Control && e.Alt && e.KeyCode == Keys.Q)
                {
                    if (view.Tag != null)
                    {
                        message = "MetaCommand:  " + ((MetaDataTable)((DataView)(view.DataSource)).Table).MetaCommand.MetaQuerieCD + "  " + ((MetaDataTable)((DataView)(view.DataSource)).Table).MetaCommand.QueryName + " \r\n";
                        CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);

                        e.Handled = true;
                    }
                }
                // Lists each external option with the method behind its handler, one per line.
                if (e.Control && e.Alt && e.KeyCode == Keys.B)
                {
                    if (GridActionOptionList != null)
                    {
                        string actionItem = "";

                        foreach (ActionOption option in GridActionOptionList)
                        {
                            actionItem = actionItem + option.OptionName + " " + option.EventHandler.Method.ToString() + "\r\n";
                        }
                        CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(actionItem, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                    e.Handled = true;
                }
                // Shows the four rights flags and the ReadOnly state of GridView1 and of each of
                // its columns, one line per entry, whichever view has focus.
                if (e.Control && e.Alt && e.KeyCode == Keys.A)
                {
                    if (view.Tag != null)
                    {
                        var list = new List<string>();
                        list.Add(string.Format("AllowCreate : {0} ,{1}", this.AllowCreate, "\r\n"));
                        list.Add(string.Format("AllowRead : {0} ,{1}", this.AllowRead, "\r\n"));
                        list.Add(string.Format("AllowUpdate : {0} ,{1}", this.AllowUpdate, "\r\n"));
                        list.Add(string.Format("AllowDelete : {0} ,{1}", this.AllowDelete, "\r\n"));
                        list.Add(string.Format("Readonly : {0} ,{1}", GridView1.OptionsBehavior.ReadOnly, "\r\n"));

                        foreach (GridColumn col in GridView1.Columns)
                        {
                            list.Add(string.Format("column : {0} , ReadOnly : {1}, {2}", col.Name, col.OptionsColumn.ReadOnly, "\r\n"));
                        }
                        message = "";

                        foreach (string li in list)
                        {
                            message += li;
                        }

                        CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);

                        e.Handled = true;
                    }
                }

                // Ctrl+Alt+S is tested first, so it best-fits the columns without also saving.
                // Plain Ctrl+S saves.
                if (e.Control && e.Alt && e.KeyCode == Keys.S)
                {
                    BestFitColumn(view);
                    e.Handled = true;
                }
                else if (e.Control && e.KeyCode == Keys.S)
                {
                    SaveCommand();
                    e.Handled = true;
                }
                // Exports the focused view's meta query to a file named after the query. The
                // success message appears only when the export reports true.
                if (e.Control && e.Alt && e.KeyCode == Keys.E)
                {
                    if (view.Tag != null)
                    {
                        using (var mcmd = MetaCommand.GetMetaQueryByName(view.Tag.ToString()))
                        {
                            using (SaveFileDialog saveDlg = new SaveFileDialog())
                            {
                                saveDlg.DefaultExt = "mqxml";
                                saveDlg.FileName = string.Format("MetaQuery_{0}", mcmd.QueryName);

                                saveDlg.AutoUpgradeEnabled = true;

                                if (saveDlg.ShowDialog() == DialogResult.OK)
                                {
                                    using (var metaCommandPL = new MetaCommand_PL())
                                    {
                                        if (metaCommandPL.ExportMetaCommand(saveDlg.FileName, mcmd.QueryID))
                                        {
                                            CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage("Export Command Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                                        }
                                    }
                                }
                            }
                        }

                        e.Handled = true;
                    }
                }
                // Ctrl+Alt+L saves and Ctrl+Alt+G restores the focused view's layout as XML named
                // after its table. Unlike the context menu, these act on the focused view, not
                // only on GridView1.
                if (e.Control && e.Alt && e.KeyCode == Keys.L)
                {
                    if (view.Tag != null)
                    {
                        using (SaveFileDialog saveDlg = new SaveFileDialog())
                        {
                            saveDlg.DefaultExt = "xml";
                            saveDlg.FileName = string.Format("GridExtLayout_{0}", view.Tag);
                            saveDlg.AutoUpgradeEnabled = true;
                            if (saveDlg.ShowDialog() == DialogResult.OK)
                            {
                                view.SaveLayoutToXml(saveDlg.FileName);
                                CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage("Save Layout Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                            }
                        }

                        e.Handled = true;
                    }
                }
                if (e.Control && e.Alt && e.KeyCode == Keys.G)
                {
                    if (view.Tag != null)
                    {
                        using (OpenFileDialog saveDlg = new OpenFileDialog())
                        {
                            saveDlg.DefaultExt = "xml";
                            saveDlg.FileName = string.Format("GridExtLayout_{0}.xml", view.Tag);
                            saveDlg.AutoUpgradeEnabled = true;
                            if (saveDlg.ShowDialog() == DialogResult.OK)
                            {
                                view.RestoreLayoutFromXml(saveDlg.FileName);
                            }
                        }

                        e.Handled = true;
                    }
                }

                // Saves each column's layout to the user's profile through a stored procedure,
                // with one call and one connection per column. The fields written are the ones the
                // column builders read back: pOrder, pVisible, pWidth, pLocked, pGroupByOrder,
                // pSortByOrder and the sort direction id.
                if (e.Control && e.Shift && e.KeyCode == Keys.L)
                {
                    Cursor = Cursors.WaitCursor;
                    foreach (GridColumn column in view.Columns)
                    {
                        SqlCommand cmd = null;
                        DataView currentView = (DataView)(view.DataSource);
                        try
                        {
                            cmd = MetaCommand.GetSPCmdByMetaName("SSPMetaUserColumnSaveCustomization");
                            cmd.Parameters["@QueryName"].Value = currentView.Table.TableName;
                            cmd.Parameters["@ColumnName"].Value = column.FieldName;
                            cmd.Parameters["@UserID"].Value = CybeVel.CommonExt.Base.AppManager.UserID;
                            // A grouped column is stored after all visible positions. For example,
                            // with 5 visible columns and GroupIndex 1, pOrder becomes 6. An
                            // ungrouped column stores its VisibleIndex.
                            if (column.GroupIndex < 0)
                            {
                                cmd.Parameters["@pOrder"].Value = column.VisibleIndex;
                            }
                            else
                            {
                                cmd.Parameters["@pOrder"].Value = view.VisibleColumns.Count + column.GroupIndex;
                            }
                            cmd.Parameters["@pVisible"].Value = column.Visible;
                            cmd.Parameters["@pWidth"].Value = column.Width;
                            cmd.Parameters["@pLocked"].Value = column.OptionsColumn.ReadOnly;
                            cmd.Parameters["@pGroupByOrder"].Value = column.GroupIndex;
                            cmd.Parameters["@pSortByOrder"].Value = column.SortIndex;
                            // Maps the sort direction back to the ids the builders read. Ascending
                            // and Descending map to their own ids, and anything else to the none
                            // id.
                            switch (column.SortOrder)
                            {
                                case ColumnSortOrder.Ascending:
                                    cmd.Parameters["@pSortOrderID_FK"].Value = IdRepository.APP_COLUMNSORTORDER_ASCENDING;
                                    break;

                                case ColumnSortOrder.Descending:
                                    cmd.Parameters["@pSortOrderID_FK"].Value = IdRepository.APP_COLUMNSORTORDER_DESCENDING;
                                    break;

                                default:
                                    cmd.Parameters["@pSortOrderID_FK"].Value = IdRepository.APP_COLUMNSORTORDER_NONE;
                                    break;
                            }
                            cmd.ExecuteNonQuery();
                        }
                        catch (SqlException ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            if (cmd != null)
                            {
                                cmd.Connection.Close();
                                cmd.Dispose();
                            }
                        }
                    }

                    // Shown only after every column has been saved.
                    CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage("Save Layout to your Profile Successful", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    e.Handled = true;
                    Cursor = Cursors.Default;
                }
            }

            //dev express doesn't have build in key for moving row
            //by default 'ctrl + add and ctrl  minus' are assigned for arranging rows
            if (e.Control && e.KeyCode == Keys.Subtract)
            {
                // Numpad minus moves the focused row up and numpad plus moves it down, in both
                // cases by swapping pOrder values.
                MoveRowUp((GridControl)sender);
            }

            if (e.Control && e.KeyCode == Keys.Add)
            {
                MoveRowDown((GridControl)sender);
            }

            AfterProcessGridKeyEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// KeyPress characters with codes 5, 18 and 19 are marked handled, so they are not
        /// processed further as typed input.
        /// </summary>
        public void GridControl1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == 5) | (e.KeyChar == 18) | (e.KeyChar == Convert.ToChar(19)))
            {
                e.Handled = true;
            }
        }

        #region Detail View Code

        /// <summary>
        /// If the active editor is a GridLookUpEdit, its popup view is filtered by the MetaLOV
        /// stored in the Tag of the editor's repository item. A non-empty InactiveFilter becomes
        /// the active filter, and the filter panel is hidden so it cannot be cleared there. Then
        /// ShownDetailEditorLOV gets the focused column and ShownDetailEditor gets the original
        /// event.
        /// </summary>
        public void DetailView_ShownEditor(object sender, System.EventArgs e)
        {
            var view = (GridView)sender;
            DataRow row = view.GetFocusedDataRow();
            GridLookUpEdit editor = null;
            GridColumn col = ((GridView)sender).FocusedColumn;

            if (view.ActiveEditor is DevExpress.XtraEditors.GridLookUpEdit)
            {
                editor = (GridLookUpEdit)view.ActiveEditor;
                editor.Properties.View.ActiveFilterEnabled = true;
                // The editor's Tag must hold a RepositoryItem. That item's own Tag may hold a
                // MetaLOV, and anything else yields null and is skipped.
                MetaLOV l = ((DevExpress.XtraEditors.Repository.RepositoryItem)editor.Tag).Tag as MetaLOV;
                if (l != null)
                {
                    if (!string.IsNullOrEmpty(l.InactiveFilter))
                    {
                        editor.Properties.View.ActiveFilterString = l.InactiveFilter;
                        editor.Properties.View.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                    }
                }
            }

            ShownDetailEditorLOVEvent?.Invoke(sender, col);

            // add any additional handling at this location
            ShownDetailEditorEvent?.Invoke(sender, e);
        }

        public void DetailView_HiddenEditor(object sender, System.EventArgs e)
        {
            // add any additional handling at this location
            HiddenDetailEditorEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Stops the grid from showing its own error message when ValidateRow refuses a row.
        /// </summary>
        public void DetailView_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Subscribers run first: ProcessCurrentDetailRecord with DetailViewIndex, then
        /// ValidateDetailRow. The row is refused when its DataRow has errors afterwards, for
        /// example from SetColumnError in a subscriber. An exception is shown and skips that check,
        /// so the row is accepted.
        /// </summary>
        public void DetailView_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow currentRow = null;
            try
            {
                if (e.Row != null)
                {
                    currentRow = ((DataRowView)e.Row).Row;
                    ProcessCurrentDetailRecordEvent?.Invoke(sender, e, DetailViewIndex);
                    ValidateDetailRowEvent?.Invoke(sender, e);

                    if (currentRow.HasErrors)
                    {
                        e.Valid = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
        }

        public void DetailView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (DetailRowCellStyleEvent != null)
            {
                DetailRowCellStyleEvent?.Invoke(sender, e);
            }
        }

        public void DetailView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (DetailCustomColumnDisplayTextEvent != null)
            {
                DetailCustomColumnDisplayTextEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Clears the errors of the row being left, so they no longer count in SaveCommand's
        /// HasErrors check once the user moves on. The row is read through the DetailView field,
        /// not through the sender.
        /// </summary>
        public void DetailView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRow row = DetailView.GetDataRow(e.PrevFocusedRowHandle);
            if (row != null)
            {
                if (row.HasErrors)
                {
                    row.ClearErrors();
                }
            }
        }

        /// <summary>
        /// DevExGridHelper.AssignSearchAndAddRowProperty works on the row style first, and
        /// subscribers may then change it further.
        /// </summary>
        public void DetailView_RowStyle(object sender, RowStyleEventArgs e)
        {
            DevExGridHelper.AssignSearchAndAddRowProperty(e);

            if (DetailRowStyleEvent != null)
            {
                DetailRowStyleEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Without a subscriber, DevExGridHelper.BuildLOV is asked for an editor for the column
        /// being edited, based on the view's table. A null result keeps the column's own editor.
        /// </summary>
        public void DetailView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (DetailCustomRowCellEditForEditingEvent != null)
            {
                DetailCustomRowCellEditForEditingEvent?.Invoke(sender, e);
            }
            else
            {
                GridView ActiveView = (GridView)sender;
                MetaDataTable MetaDataTable = (MetaDataTable)((DataView)(ActiveView.DataSource)).Table;

                RepositoryItemGridLookUpEdit E = null;

                E = DevExGridHelper.BuildLOV(ActiveView, MetaDataTable, this.GridControl1, e.Column.FieldName);
                if (E != null)
                {
                    e.RepositoryItem = E;
                }
            }
        }

        private void DetailViewContextMenu_BeforePopup(object sender, EventArgs e)
        {
            if (DetailContextMenuBeforePopupEvent != null)
            {
                DetailContextMenuBeforePopupEvent?.Invoke(sender, e);
            }
        }

        public void DetailView_RowClick(object sender, RowClickEventArgs e)
        {
            if (DetailRowClickEvent != null)
            {
                DetailRowClickEvent?.Invoke(sender, e);
            }
        }

        public void DetailView_MouseMove(object sender, MouseEventArgs e)
        {
            DetailMouseMoveEvent?.Invoke(sender, e);
        }

        public void DetailView_MouseDown(object sender, MouseEventArgs e)
        {
            DetailMouseDownEvent?.Invoke(sender, e);
        }

        public void DetailView_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            if (DetailRowNotifyEvent != null)
            {
                DetailRowNotifyEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Each popup edit form gets the handler that resets the editing mode when the form closes.
        /// </summary>
        public void DetailView_ShowingPopupEditForm(object sender, ShowingPopupEditFormEventArgs e)
        {
            (e.EditForm).FormClosing += new FormClosingEventHandler(this.EditForm_FormClosing);
        }

        /// <summary>
        /// Runs when a row of DetailView is expanded. The view opened under it becomes
        /// SubDetailView and gets the detail handlers, except MasterRowExpanded. Any exception is
        /// caught, and the expansion goes on without the handlers.
        /// </summary>
        public void DetailView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            try
            {
                SubDetailView = (GridView)DetailView.GetDetailView(e.RowHandle, e.RelationIndex);

                SubDetailView.MasterRowExpanding += new MasterRowCanExpandEventHandler(DetailView_MasterRowExpanding);
                SubDetailView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(DetailView_CellValueChanged);
                SubDetailView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(DetailView_InitNewRow);
                SubDetailView.ShownEditor += new System.EventHandler(DetailView_ShownEditor);
                SubDetailView.HiddenEditor += new System.EventHandler(DetailView_HiddenEditor);
                SubDetailView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(DetailView_InvalidRowException);
                SubDetailView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(DetailView_ValidateRow);
                SubDetailView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(DetailView_RowCellStyle);
                SubDetailView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(DetailView_CustomColumnDisplayText);
                SubDetailView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(DetailView_FocusedRowChanged);
                SubDetailView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(DetailView_RowStyle);
                SubDetailView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(DetailView_CustomRowCellEditForEditing);
                SubDetailView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(DetailView_RowClick);
                SubDetailView.MouseMove += new System.Windows.Forms.MouseEventHandler(DetailView_MouseMove);
                SubDetailView.MouseDown += new System.Windows.Forms.MouseEventHandler(DetailView_MouseDown);
                SubDetailView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(DetailView_RowUpdated);
                SubDetailView.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(DetailView_ShowingPopupEditForm);
                SubDetailView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(DetailView_CustomDrawColumnHeader);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Records the relation name of the row being expanded, looked up on DetailView, so that it
        /// can be read through DetailViewRelationName.
        /// </summary>
        public void DetailView_MasterRowExpanding(object sender, MasterRowCanExpandEventArgs e)
        {
            DetailViewRelationName = DetailView.GetRelationName(e.RowHandle, e.RelationIndex);
        }

        /// <summary>
        /// Without a subscriber, headers of read-only columns are drawn by hand: a dark gray
        /// background, a flat border, the caption and any visible inner elements. Handled then
        /// stops the default drawing. Other headers draw normally. A null Column marks header space
        /// without a column, which is left alone.
        /// </summary>
        public void DetailView_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null)
                return;
            if (DetailCustomDrawColumnHeaderEvent != null)
            {
                DetailCustomDrawColumnHeaderEvent?.Invoke(sender, e);
            }
            else
            {
                if (e.Column.ReadOnly)
                {
                    // header background
                    e.Graphics.FillRectangle(e.Cache.GetSolidBrush(Color.DarkGray), e.Bounds);
                    // header border
                    ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.Flat, Border3DSide.All);
                    e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                    // filter button
                    foreach (DrawElementInfo i in e.Info.InnerElements)
                    {
                        if (i.Visible)
                            ObjectPainter.DrawObject(e.Cache, i.ElementPainter, i.ElementInfo);
                    }
                    e.Handled = true;
                }
            }
        }

        #endregion Detail View Code

        #region Main View Code

        /// <summary>
        /// Each expand of a GridView1 row takes the detail view the grid created for it and makes
        /// it DetailView. It then wires every detail handler, including
        /// DetailView_MasterRowExpanded for the next level, and records the relation index.
        /// </summary>
        public void GridView1_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            try
            {
                DetailView = (GridView)GridView1.GetDetailView(e.RowHandle, e.RelationIndex);
                DetailView.MasterRowExpanding += new MasterRowCanExpandEventHandler(DetailView_MasterRowExpanding);
                DetailView.MasterRowExpanded += new CustomMasterRowEventHandler(DetailView_MasterRowExpanded);

                DetailView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(DetailView_CellValueChanged);
                DetailView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(DetailView_InitNewRow);
                DetailView.ShownEditor += new System.EventHandler(DetailView_ShownEditor);
                DetailView.HiddenEditor += new System.EventHandler(DetailView_HiddenEditor);
                DetailView.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(DetailView_InvalidRowException);
                DetailView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(DetailView_ValidateRow);
                DetailView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(DetailView_RowCellStyle);
                DetailView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(DetailView_CustomColumnDisplayText);
                DetailView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(DetailView_FocusedRowChanged);
                DetailView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(DetailView_RowStyle);
                DetailView.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(DetailView_CustomRowCellEditForEditing);
                DetailView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(DetailView_RowClick);
                DetailView.MouseMove += new System.Windows.Forms.MouseEventHandler(DetailView_MouseMove);
                DetailView.MouseDown += new System.Windows.Forms.MouseEventHandler(DetailView_MouseDown);
                DetailView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(DetailView_RowUpdated);
                DetailView.ShowingPopupEditForm += new DevExpress.XtraGrid.Views.Grid.ShowingPopupEditFormEventHandler(DetailView_ShowingPopupEditForm);
                DetailView.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(DetailView_CustomDrawColumnHeader);

                //Fixing the Master-DetailView Problem in Devexpress with CTRL+E Command
                DetailView.DetailHeight = Int32.MaxValue;
                // Within a detail view, only one master row may be expanded at a time.
                DetailView.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;

                DetailViewIndex = e.RelationIndex;
            }
            catch (NullReferenceException ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Handles the lookup filter the same way as DetailView_ShownEditor, but raises the master
        /// events instead.
        /// </summary>
        public void GridView1_ShownEditor(object sender, System.EventArgs e)
        {
            var view = (GridView)sender;
            DataRow row = view.GetFocusedDataRow();
            GridLookUpEdit editor = null;
            GridColumn col = ((GridView)sender).FocusedColumn;

            if (view.ActiveEditor is DevExpress.XtraEditors.GridLookUpEdit)
            {
                editor = (GridLookUpEdit)view.ActiveEditor;
                editor.Properties.View.ActiveFilterEnabled = true;
                MetaLOV l = ((DevExpress.XtraEditors.Repository.RepositoryItem)editor.Tag).Tag as MetaLOV;
                if (l != null)
                {
                    if (!string.IsNullOrEmpty(l.InactiveFilter))
                    {
                        editor.Properties.View.ActiveFilterString = l.InactiveFilter;
                        editor.Properties.View.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
                    }
                }
            }

            ShownMasterEditorLOVEvent?.Invoke(sender, col);

            // add any additional handling at this location
            ShownMasterEditorEvent?.Invoke(sender, e);
        }

        public void GridView1_HiddenEditor(object sender, System.EventArgs e)
        {
            // add any additional handling at this location
            HiddenMasterEditorEvent?.Invoke(sender, e);
        }

        public void GridView1_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.NoAction;
        }

        /// <summary>
        /// Both paths call ProcessCurrentMasterRecord first. After that, a ValidateMasterRow
        /// subscriber decides, or PL.ValidateRow with the row when there is none. Errors left on
        /// the DataRow refuse the row. Unlike the detail version, exceptions are not caught here.
        /// </summary>
        public void GridView1_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            DataRow currentRow = null;
            if (e.Row != null)
            {
                currentRow = ((DataRowView)e.Row).Row;
                if (ValidateMasterRowEvent != null)
                {
                    //*** Validating Master ***
                    ProcessCurrentMasterRecordEvent?.Invoke(sender, e);
                    ValidateMasterRowEvent?.Invoke(sender, e);
                }
                else
                {
                    ProcessCurrentMasterRecordEvent?.Invoke(sender, e);
                    PL.ValidateRow(currentRow);
                }
                if (currentRow.HasErrors)
                {
                    e.Valid = false;
                }
            }
        }

        public void GridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (MasterRowCellStyleEvent != null)
            {
                MasterRowCellStyleEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// As in the detail version, errors on the row being left are cleared.
        /// </summary>
        public void GridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DataRow row = GridView1.GetDataRow(e.PrevFocusedRowHandle);
            if (row != null)
            {
                if (row.HasErrors)
                {
                    row.ClearErrors();
                }
            }
        }

        public void GridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (MasterCustomColumnDisplayTextEvent != null)
            {
                MasterCustomColumnDisplayTextEvent?.Invoke(sender, e);
            }
        }

        public void GridView1_RowStyle(object sender, RowStyleEventArgs e)
        {
            DevExGridHelper.AssignSearchAndAddRowProperty(e);

            if (MasterRowStyleEvent != null)
            {
                MasterRowStyleEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Same default as the detail version: DevExGridHelper.BuildLOV supplies the editor unless
        /// a subscriber handles the cell.
        /// </summary>
        public void GridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (MasterCustomRowCellEditForEditingEvent != null)
            {
                MasterCustomRowCellEditForEditingEvent?.Invoke(sender, e);
            }
            else
            {
                GridView ActiveView = (GridView)sender;
                MetaDataTable MetaDataTable = (MetaDataTable)((DataView)(ActiveView.DataSource)).Table;

                RepositoryItemGridLookUpEdit E = null;

                E = DevExGridHelper.BuildLOV(ActiveView, MetaDataTable, this.GridControl1, e.Column.FieldName);
                if (E != null)
                {
                    e.RepositoryItem = E;
                }
            }
        }

        public void GridView1_RowClick(object sender, RowClickEventArgs e)
        {
            if (MasterRowClickEvent != null)
            {
                MasterRowClickEvent?.Invoke(sender, e);
            }
        }

        public void GridView1_RowUpdated(object sender, DevExpress.XtraGrid.Views.Base.RowObjectEventArgs e)
        {
            if (MasterRowNotifyEvent != null)
            {
                MasterRowNotifyEvent?.Invoke(sender, e);
            }
        }

        public void GridView1_ShowingPopupEditForm(object sender, ShowingPopupEditFormEventArgs e)
        {
            (e.EditForm).FormClosing += new FormClosingEventHandler(this.EditForm_FormClosing);
        }

        /// <summary>
        /// Draws main-view headers the same way as DetailView_CustomDrawColumnHeader, unless
        /// MasterCustomDrawColumnHeader has subscribers.
        /// </summary>
        public void GridView1_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == null) return;
            if (MasterCustomDrawColumnHeaderEvent != null)
            {
                MasterCustomDrawColumnHeaderEvent?.Invoke(sender, e);
            }
            else
            {
                if (e.Column.ReadOnly)
                {
                    // header background
                    e.Graphics.FillRectangle(e.Cache.GetSolidBrush(Color.DarkGray), e.Bounds);
                    // header border
                    ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.Flat, Border3DSide.All);
                    e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
                    // filter button
                    foreach (DrawElementInfo i in e.Info.InnerElements)
                    {
                        if (i.Visible)
                            ObjectPainter.DrawObject(e.Cache, i.ElementPainter, i.ElementInfo);
                    }
                    e.Handled = true;
                }
            }
        }

        public void GridView1_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
        {
        }

        /// <summary>
        /// Adds a copy item to the summary menu. On a total footer cell, the item is wired to
        /// Item_Click and the cell's summary is remembered. On a group footer, the row handle and
        /// the group summary are captured and an item is added.
        /// </summary>
        public void GridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Summary)
            {
                if (e.HitInfo.HitTest == GridHitTest.FooterCell)
                {
                    this.sumItem = e.HitInfo.FooterCell.SummaryItem;

                    var menuItem = new DXMenuItem(SystemBOXSDK.DeskTopManager.GetMetaString("CAP-000256"));
                    e.Menu.Items.Add(menuItem);
                    menuItem.Click += new EventHandler(this.Item_Click);
                }

                if (e.HitInfo.HitTest == GridHitTest.RowFooter)
                {
                    clickedRowHandle = e.HitInfo.RowHandle;
                    summaryItem = GridView1.GetRowSummaryItem(e.HitInfo.RowHandle, e.HitInfo.Column);
                    this.sumItem = e.HitInfo.FooterCell.SummaryItem;
                    var menuItem = new DXMenuItem(SystemBOXSDK.DeskTopManager.GetMetaString("CAP-000256"));
                    e.Menu.Items.Add(menuItem);
                }
            }
        }

        /// <summary>
        /// Shows a summary value and copies it to the clipboard. A captured group summary is used
        /// only while clickedRowHandle is still a group row; otherwise the method returns without
        /// trying the footer summary. After that, a remembered footer summary is shown and copied
        /// too, so both may appear in turn.
        /// </summary>
        private void Item_Click(object sender, EventArgs e)
        {
            if (summaryItem.Key != null)
            {
                // Get summary associated with the current group row
                if (!GridView1.IsGroupRow(clickedRowHandle))
                {
                    return;
                }

                string newText = summaryItem.Value.ToString();
                MessageBox.Show(newText);
                Clipboard.SetText(newText);
            }

            if (sumItem != null)
            {
                string newText = sumItem.SummaryValue.ToString();
                MessageBox.Show(newText);

                Clipboard.SetText(newText);
            }
        }

        #endregion Main View Code

        /// <summary>
        /// With FormCtrlCD set, every right is reset to false first, and rights are granted only
        /// when PL and a linked meta query are both present; otherwise AllowRead stays false, no
        /// data is fetched, and InitGrid runs against whatever Dataset already holds. Without
        /// FormCtrlCD the rights set by GridLoadOption are kept.
        /// </summary>
        public void InitGridExt(bool withChild = true)
        {
            MetaQueryAccess access = null;
            string metaQID = null;

            // Grid updates are suspended until InitGrid has rebuilt the views.
            GridControl1.BeginUpdate();
            CtrlName = FormCtrlCD;

            if (!string.IsNullOrWhiteSpace(FormCtrlCD))
            {
                AllowRead = false;
                AllowUpdate = false;
                AllowDelete = false;
                AllowCreate = false;
                if (PL != null)
                {
                    metaQID = AppManager.GetControlMqFromForm(FormCtrlCD, PL.QueryName);
                    if (!string.IsNullOrWhiteSpace(metaQID))
                    {
                        access = new MetaQueryAccess(metaQID);
                        AllowRead = Convert.ToBoolean(access.AllowRead);
                        AllowUpdate = access.AllowUpdate;
                        AllowDelete = access.AllowDelete;
                        AllowCreate = access.AllowCreate;
                    }
                    else
                    {
                        // The message names the query code, the query name and the form control
                        // involved in the missing link.
                        MessageWindow.ShowMessage("verify that " + PL.MetaDataTable.QueryCD + " " + PL.QueryName + " is linked to  " + FormCtrlCD + " and it's case sensitive", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    }
                }
                else
                {
                    MessageWindow.ShowMessage("PL process layer not set", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
            }

            // Data is fetched only when reading is allowed, PL is set and the Dataset has no
            // tables yet. PL.Dataset then replaces the Dataset. A Dataset that already holds
            // tables is shown as it is.
            if (AllowRead)
            {
                if (PL != null && Dataset.Tables.Count == 0)
                {
                    PL.InitData(withChild);
                    Dataset = PL.Dataset;
                    SqlDataAdapter = PL.MetaDataTable.Adapter;
                }
            }

            InitGrid();
            GridControl1.EndUpdate();

            // After the update, the focused row is expanded when ExpandFirstMasterRow is set and
            // the main table has rows.
            int focusedRowHandle = GridView1.FocusedRowHandle;
            if (AllowRead)
            {
                if (ExpandFirstMasterRow && PLMetaDataTable.Rows.Count > 0)
                {
                    GridView1.ExpandMasterRow(focusedRowHandle);
                }
            }
        }

        /// <summary>
        /// Adding a row raises InitNewRow, which fills the new row's key as GridView1_InitNewRow
        /// describes.
        /// </summary>
        public void NewCommand()
        {
            if (AllowCreate)
            {
                GridView1.AddNewRow();
            }
            else
            {
                MessageWindow.ShowMessage("You do not have rights to add new row", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        public void Reload()
        {
            ReloadGrid();
        }

        /// <summary>
        /// This is an explicit interface implementation, so the command is reachable only through
        /// IReloadCommand. It runs the same reload.
        /// </summary>
        void IReloadCommand.ReloadCommand()
        {
            Reload();
        }

        /// <summary>
        /// Saves the view state, refills every MetaDataTable between BeginUpdate and EndUpdate, and
        /// then restores the state, so expanded rows and focus come back.
        /// </summary>
        public void ReloadGrid()
        {
            GridControlState state;
            List<GridControlState.ViewDescriptor> vd = new List<GridControlState.ViewDescriptor>();

            Cursor = Cursors.WaitCursor;
            Loadgridlevel(GridControl1.LevelTree.Nodes, vd);
            state = new GridControlState(vd);
            state.SaveViewInfo(GridView1);

            GridControl1.BeginUpdate();
            PLMetaDataTable.Adapter.FillLoadOption = LoadOption.OverwriteChanges;

            // Tables are refilled from the last one back to the first. RejectChanges runs first to
            // discard unsaved edits, with the row errors of a refused save, and OverwriteChanges
            // then lets fetched values replace the current ones. Any edits not yet saved are lost
            // on reload.
            for (int i = Dataset.Tables.Count - 1; i >= 0; i--)
            {
                try
                {
                    // Tables that are not MetaDataTables are left untouched.
                    if (Dataset.Tables[i] is MetaDataTable)
                    {
                        MetaDataTable table = (MetaDataTable)Dataset.Tables[i];
                        table.RejectChanges();
                        foreach (DataRow row in table.GetErrors())
                        {
                            row.ClearErrors();
                        }
                        table.Adapter.FillLoadOption = LoadOption.OverwriteChanges;
                        table.Adapter.Fill(table);
                    }
                }
                catch (ConstraintException ex)
                {
                    // A constraint failure in one table is shown, and the loop goes on with the
                    // next table.
                    MessageWindow.ShowMessage(PLMetaDataTable.DataSet.Tables[i].TableName + " : " + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, false);
                }
            }

            GridControl1.EndUpdate();
            state.LoadViewInfo(GridView1);
            Cursor = Cursors.Default;
        }

        private void MainViewContextMenu_BeforePopup(object sender, EventArgs e)
        {
            if (MainContextMenuBeforePopupEvent != null)
            {
                MainContextMenuBeforePopupEvent?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Turns the main view into a plain list: no navigator, group panel, filter editor, filter
        /// panel or indicator, single selection and no adding of rows. Only the auto filter row is
        /// kept.
        /// </summary>
        public void SetListlike()
        {
            GridControl1.UseEmbeddedNavigator = false;
            GridView1.HorzScrollVisibility = ScrollVisibility.Always;

            GridView1.Name = "GridView1";
            GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            GridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            GridView1.OptionsDetail.EnableDetailToolTip = true;

            GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            GridView1.OptionsFilter.UseNewCustomFilterDialog = false;
            GridView1.OptionsFilter.AllowFilterEditor = false;

            GridView1.OptionsView.ShowGroupPanel = false;
            GridView1.OptionsSelection.MultiSelect = false;
            GridView1.OptionsView.ShowAutoFilterRow = true;
            GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            GridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            GridView1.OptionsView.ShowIndicator = false;
            GridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.None;
        }

        /// <summary>
        /// Each column takes its best-fit width, unless that width exceeds 800, in which case it
        /// keeps its current width. For example, a column at 120 with a best fit of 950 stays 120,
        /// and one with a best fit of 300 becomes 300.
        /// </summary>
        private void BestFitColumn(GridView view)
        {
            int newWidth = 0;

            GridControl1.BeginUpdate();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in view.Columns)
            {
                newWidth = view.CalcColumnBestWidth(column);
                if (newWidth > 800)
                {
                    newWidth = column.Width;
                }
                column.Width = newWidth;
            }
            GridControl1.EndUpdate();
        }

        /// <summary>
        /// Swaps pOrder with the row above the focused one and moves focus up. Handle 0 and group
        /// rows, whose handles are negative, do not move, and neither do rows of a table without
        /// pOrder. For example, handles 3 and 2 with pOrder 30 and 20 become 20 and 30, and focus
        /// goes to handle 2. The rows themselves are not moved.
        /// </summary>
        private void MoveRowUp(GridControl gridcontrol)
        {
            var view = (GridView)gridcontrol.FocusedView;
            view.GridControl.Focus();
            int rowhandle = view.FocusedRowHandle;

            if (rowhandle > 0)
            {
                DataRow row1 = view.GetDataRow(rowhandle);
                DataRow row2 = view.GetDataRow(rowhandle - 1);

                if (row1.Table.Columns.Contains("pOrder"))
                {
                    var order1 = row1["pOrder"];
                    var order2 = row2["pOrder"];

                    row1["pOrder"] = order2;
                    row2["pOrder"] = order1;

                    view.FocusedRowHandle = rowhandle - 1;
                }
            }
        }

        /// <summary>
        /// Mirrors MoveRowUp: swaps pOrder with the next row and moves focus down.
        /// </summary>
        private void MoveRowDown(GridControl gridcontrol)
        {
            var view = (GridView)gridcontrol.FocusedView;
            view.GridControl.Focus();
            int rowhandle = view.FocusedRowHandle;

            // The last data row cannot move down, nor can a group row or the new-item row.
            if (rowhandle >= 0 && rowhandle < view.DataRowCount - 1)
            {
                DataRow row1 = view.GetDataRow(rowhandle);
                DataRow row2 = view.GetDataRow(rowhandle + 1);

                if (row1.Table.Columns.Contains("pOrder"))
                {
                    var order1 = row1["pOrder"];
                    var order2 = row2["pOrder"];

                    row1["pOrder"] = order2;
                    row2["pOrder"] = order1;

                    view.FocusedRowHandle = rowhandle + 1;
                }
            }
        }

        /// <summary>
        /// ZoomView shows the focused view full size, and NormalView in ContextMenuZoomOut returns
        /// it to normal.
        /// </summary>
        private void ContextMenuZoomIn(object sender, EventArgs e)
        {
            this.GridControl1.FocusedView.ZoomView();
        }

        private void ContextMenuZoomOut(object sender, EventArgs e)
        {
            this.GridControl1.FocusedView.NormalView();
        }

        /// <summary>
        /// Creates the grid and its main view, sets their look and default options, and wires the
        /// grid-level and main-view handlers. Detail handlers are wired in GridLoadOption and when
        /// rows are expanded. InitMainView later overrides some of these options.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            GridControl1 = new GridControl();
            GridView1 = new GridView();
            ((System.ComponentModel.ISupportInitialize)GridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).BeginInit();
            SuspendLayout();
            //
            // GridControl1
            //
            GridControl1.Dock = DockStyle.Fill;
            GridControl1.MainView = GridView1;
            GridControl1.EmbeddedNavigator.Appearance.Font = new Font("Tahoma", 9.75f, FontStyle.Regular, GraphicsUnit.Point, System.Convert.ToByte(0));
            GridControl1.EmbeddedNavigator.Appearance.ForeColor = Color.Blue;
            GridControl1.EmbeddedNavigator.Appearance.Options.UseFont = true;
            GridControl1.EmbeddedNavigator.Appearance.Options.UseForeColor = true;
            GridControl1.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, System.Convert.ToByte(0));
            GridControl1.Location = new Point(0, 0);
            GridControl1.LookAndFeel.SkinName = "Blue";
            GridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            GridControl1.Name = "GridControl1";

            GridControl1.Size = new Size(975, 712);
            GridControl1.TabIndex = 0;
            GridControl1.UseEmbeddedNavigator = true;
            GridControl1.ViewCollection.AddRange(new BaseView[] { GridView1 });
            GridControl1.ViewRegistered += GridControl1_ViewRegistered;
            GridControl1.ProcessGridKey += GridControl1_ProcessGridKey;
            GridControl1.FocusedViewChanged += GridControl1_FocusedViewChanged;
            GridControl1.DragDrop += GridControl1_DragDrop;
            GridControl1.DragOver += GridControl1_DragOver;
            GridControl1.KeyPress += GridControl1_KeyPress;
            GridControl1.KeyUp += GridControl1_KeyUp;
            GridControl1.MouseClick += GridControl1_MouseClick;
            //
            // GridView1
            //
            GridView1.GridControl = GridControl1;
            GridView1.Name = "GridView1";
            GridView1.HorzScrollVisibility = ScrollVisibility.Always;
            GridView1.OptionsBehavior.AllowPixelScrolling = DefaultBoolean.True;
            GridView1.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
            GridView1.OptionsBehavior.SummariesIgnoreNullValues = true;
            GridView1.OptionsCustomization.AllowRowSizing = true;
            GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            GridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            GridView1.OptionsDetail.EnableDetailToolTip = true;
            GridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            GridView1.OptionsMenu.ShowGroupSummaryEditorItem = true;
            GridView1.OptionsNavigation.AutoFocusNewRow = true;
            GridView1.OptionsPrint.AutoWidth = false;
            GridView1.OptionsPrint.PrintPreview = true;
            GridView1.OptionsSelection.MultiSelect = true;
            GridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            GridView1.OptionsView.ColumnAutoWidth = false;
            GridView1.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
            GridView1.OptionsView.RowAutoHeight = true;
            GridView1.OptionsView.ShowAutoFilterRow = true;
            GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            GridView1.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.ShowAlways;
            GridView1.OptionsView.ShowFooter = true;
            GridView1.RowClick += new RowClickEventHandler(GridView1_RowClick);
            GridView1.CustomDrawColumnHeader += new ColumnHeaderCustomDrawEventHandler(GridView1_CustomDrawColumnHeader);
            GridView1.CustomDrawFooter += new RowObjectCustomDrawEventHandler(GridView1_CustomDrawFooter);
            GridView1.RowCellStyle += new RowCellStyleEventHandler(GridView1_RowCellStyle);
            GridView1.RowStyle += new RowStyleEventHandler(GridView1_RowStyle);
            GridView1.MasterRowExpanded += new CustomMasterRowEventHandler(GridView1_MasterRowExpanded);
            GridView1.ShowingPopupEditForm += new ShowingPopupEditFormEventHandler(GridView1_ShowingPopupEditForm);
            GridView1.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(GridView1_CustomRowCellEditForEditing);
            GridView1.PopupMenuShowing += new PopupMenuShowingEventHandler(GridView1_PopupMenuShowing);
            GridView1.InitNewRow += new InitNewRowEventHandler(GridView1_InitNewRow);
            GridView1.HiddenEditor += new System.EventHandler(GridView1_HiddenEditor);
            GridView1.ShownEditor += new System.EventHandler(GridView1_ShownEditor);
            GridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(GridView1_FocusedRowChanged);
            GridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(GridView1_CellValueChanged);
            GridView1.InvalidRowException += new InvalidRowExceptionEventHandler(GridView1_InvalidRowException);
            GridView1.ValidateRow += new ValidateRowEventHandler(GridView1_ValidateRow);
            GridView1.RowUpdated += new RowObjectEventHandler(GridView1_RowUpdated);
            GridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(GridView1_CustomColumnDisplayText);
            //
            // GridExtPL
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(GridControl1);
            LookAndFeel.SkinName = "Blue";
            LookAndFeel.UseDefaultLookAndFeel = false;
            Name = "GridExtPL";
            Size = new Size(975, 712);
            Load += GridExtPL_Load;
            ((System.ComponentModel.ISupportInitialize)GridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)GridView1).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the shared editors, PL, the Dataset, the main table and DetailView, and unhooks
        /// the navigator handler. It then clears the fields before the components and the base
        /// control are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.TimeEdit != null)
            {
                this.TimeEdit.Dispose();
            }

            if (this.CalcEdit != null)
            {
                this.CalcEdit.Dispose();
            }

            if (this.MemoEdit != null)
            {
                this.MemoEdit.Dispose();
            }

            GridControl1.EmbeddedNavigator.ButtonClick -= new NavigatorButtonClickEventHandler(GridControl1_EmbeddedNavigator_ButtonClick);
            if (PL != null)
            {
                PL.Dispose();
            }

            if (Dataset != null)
            {
                Dataset.Dispose();
            }

            if (PLMetaDataTable != null)
            {
                PLMetaDataTable.Dispose();
            }

            if (DetailView != null)
            {
                DetailView.Dispose();
            }

            PL = null;
            Dataset = null;
            PLMetaDataTable = null;
            DetailView = null;
            GridView1 = null;
            GridControl1 = null;

            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
