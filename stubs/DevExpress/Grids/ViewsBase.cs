// Stand-in for DevExpress XtraGrid (not served here): the base views (BaseView, ColumnView), their
// option groups, event args and hit info, written from this project's callers. A column view keeps
// its rows in the bound list (a DataView for tables); row handles are indexes into that list. When
// the view is shown by a GridControl it paints through a DataGridView and raises its events when
// the user does the matching thing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ScrollVisibility { Never, Always, Auto }

    #region options
    public class ColumnViewOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; }
        public EditorShowMode EditorShowMode { get; set; } = EditorShowMode.Default;
        public GridEditingMode EditingMode { get; set; } = GridEditingMode.Default;
        public DefaultBoolean AllowPixelScrolling { get; set; } = DefaultBoolean.Default;
        public bool SummariesIgnoreNullValues { get; set; }
        public bool AllowRuntimeCustomization { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
    }
    public class ColumnViewOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public NewItemRowPosition NewItemRowPosition { get; set; } = NewItemRowPosition.None;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowChildrenInGroupPanel { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; } = ShowFilterPanelMode.Default;
        public bool AllowCellMerge { get; set; }
        public bool ShowFooter { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
    }
    public class ColumnViewOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; } = GridMultiSelectMode.RowSelect;
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public string CheckBoxSelectorField { get; set; } = "";
        public DefaultBoolean ShowCheckBoxSelectorInColumnHeader { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowCheckBoxSelectorInGroupRow { get; set; } = DefaultBoolean.Default;
        public bool ResetSelectionClickOutsideCheckboxSelector { get; set; }
    }
    public class ColumnViewOptionsFilter
    {
        public FilterEditorViewMode DefaultFilterEditorView { get; set; } = FilterEditorViewMode.Visual;
        public bool ShowAllTableValuesInFilterPopup { get; set; }
        public bool UseNewCustomFilterDialog { get; set; }
        public bool AllowFilterEditor { get; set; } = true;
    }
    public class ColumnViewOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintDetails { get; set; }
        public bool ExpandAllDetails { get; set; }
        public bool ExpandAllGroups { get; set; } = true;
        public bool PrintFilterInfo { get; set; }
        public bool PrintPreview { get; set; }
        public bool PrintSelectedRowsOnly { get; set; }
        public bool ShowPrintExportProgress { get; set; } = true;
        public bool UsePrintAppearance { get; set; }
    }
    public class ColumnViewOptionsDetail
    {
        public bool EnableDetailToolTip { get; set; }
        public bool AllowExpandEmptyDetails { get; set; }
        public bool AllowOnlyOneMasterRowExpanded { get; set; }
    }
    public class ColumnViewOptionsMenu
    {
        public bool ShowGroupSummaryEditorItem { get; set; }
    }
    public class ColumnViewOptionsCustomization
    {
        public bool AllowRowSizing { get; set; }
    }
    public class ColumnViewOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
    }
    public class ColumnViewOptionsEditForm
    {
        public DefaultBoolean ShowOnDoubleClick { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean ShowOnEnterKey { get; set; } = DefaultBoolean.Default;
    }
    public class ColumnViewOptionsFind
    {
        public FindMode FindMode { get; set; } = FindMode.Default;
    }
    public enum FindMode { Default, Always, FindClick }
    public class ViewPrintAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }
    public class ViewAppearances : IEnumerable<AppearanceObject>
    {
        public IEnumerator<AppearanceObject> GetEnumerator() { return new[] { Row, HeaderPanel, FocusedRow, FocusedCell, SelectedRow, EvenRow, OddRow, FooterPanel, ViewCaption }.AsEnumerable().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
    }
    #endregion

    #region event args
    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class RowObjectEventArgs : EventArgs
    {
        public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
        public int RowHandle { get; private set; }
        public object Row { get; private set; }
    }
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    public class ValidateRowEventArgs : RowObjectEventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

    public class InvalidRowExceptionEventArgs : RowObjectEventArgs
    {
        public InvalidRowExceptionEventArgs(int rowHandle, object row, string errorText, Exception exception) : base(rowHandle, row) { ErrorText = errorText; Exception = exception; }
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Error";
        public Exception Exception { get; private set; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
    }
    public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int listSourceRowIndex, GridColumn column, object value, string displayText, int groupRowHandle = 0)
        { ListSourceRowIndex = listSourceRowIndex; Column = column; Value = value; DisplayText = displayText; GroupRowHandle = groupRowHandle; }
        public int ListSourceRowIndex { get; private set; }
        public int GroupRowHandle { get; private set; }
        public bool IsForGroupRow { get { return GroupRowHandle < 0; } }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(DevExpress.Utils.Drawing.GraphicsCache cache, int rowHandle, Rectangle bounds, AppearanceObject appearance)
        { Cache = cache; RowHandle = rowHandle; Bounds = bounds; Appearance = appearance; }
        public DevExpress.Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache == null ? null : Cache.Graphics; } }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

    #endregion

    /// <summary>Any view of a GridControl.</summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        GridControl gridControl;
        internal int updateLock;

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value) return;
                gridControl = value;
                if (value != null && ParentView == null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
            }
        }
        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public string ViewCaption { get; set; } = "";
        public string LevelName { get; internal set; } = "";
        /// <summary>The master view of a detail (clone) view; null for the main view and templates.</summary>
        public BaseView ParentView { get; internal set; }
        public int SourceRowHandle { get; internal set; } = GridControl.InvalidRowHandle;
        public bool IsDetailView { get { return ParentView != null; } }
        public bool IsZoomedView { get { return gridControl != null && gridControl.ZoomedView == this; } }
        internal bool IsLoading { get; private set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
        public ViewPrintAppearances AppearancePrint { get; } = new ViewPrintAppearances();
        public ViewAppearances Appearance { get; } = new ViewAppearances();

        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;

        internal void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { MouseMove?.Invoke(this, e); }
        internal void RaiseClick() { Click?.Invoke(this, EventArgs.Empty); }
        internal void RaiseDoubleClick() { DoubleClick?.Invoke(this, EventArgs.Empty); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        internal void RaiseGotFocus() { GotFocus?.Invoke(this, EventArgs.Empty); }

        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; LayoutChanged(); }
        public virtual void BeginUpdate() { updateLock++; }
        public virtual void EndUpdate() { if (updateLock > 0) updateLock--; if (updateLock == 0) LayoutChanged(); }
        public void BeginDataUpdate() { BeginUpdate(); }
        public void EndDataUpdate() { EndUpdate(); }
        public virtual void LayoutChanged() { }
        public virtual void RefreshData() { }
        public virtual void CloseEditor() { }
        public virtual bool PostEditor() { CloseEditor(); return true; }
        public virtual bool UpdateCurrentRow() { return true; }
        public virtual void Focus() { }

        /// <summary>Hit info of a point given in GridControl client coordinates.</summary>
        public abstract BaseHitInfo CalcHitInfo(Point pt);
        public BaseHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>Shows this detail view alone in its grid control.</summary>
        public void ZoomView() { if (IsDetailView && gridControl != null) gridControl.Zoom(this); }
        /// <summary>Returns from a zoomed detail view to the master view.</summary>
        public void NormalView() { if (gridControl != null && gridControl.ZoomedView != null) gridControl.Zoom(null); }

        #region layout
        public void SaveLayoutToXml(string xmlFile) { using (var s = File.Create(xmlFile)) SaveLayoutToStream(s); }
        /// <summary>
        /// The options argument is ignored here, as in the other overloads that take one, so the
        /// whole layout is always saved or restored. DevExpress uses OptionsLayoutBase to choose
        /// which parts are stored.
        /// </summary>
        public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options) { SaveLayoutToXml(xmlFile); }
        public void RestoreLayoutFromXml(string xmlFile) { using (var s = File.OpenRead(xmlFile)) RestoreLayoutFromStream(s); }
        public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options) { RestoreLayoutFromXml(xmlFile); }
        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) { SaveLayoutToStream(stream); }
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) { RestoreLayoutFromStream(stream); }
        public void SaveLayoutToStream(Stream stream) { LayoutXml().Save(stream); }
        public void RestoreLayoutFromStream(Stream stream) { ApplyLayoutXml(XDocument.Load(stream)); }
        /// <summary>
        /// The XML written here has a layout of its own, a View element with Column children, not
        /// the DevExpress layout format. A layout file saved by DevExpress has no Column elements,
        /// so restoring it changes nothing.
        /// </summary>
        protected virtual XDocument LayoutXml() { return new XDocument(new XElement("View", new XAttribute("Name", Name ?? ""))); }
        protected virtual void ApplyLayoutXml(XDocument doc) { }
        #endregion

        #region printing and export
        /// <summary>The printing engine is not part of the stand-in: print does nothing; column views show a plain preview.</summary>
        public virtual void ShowPrintPreview() { }
        /// <summary>
        /// Print does nothing in this stub, unlike DevExpress, which sends the view to the printer.
        /// </summary>
        public virtual void Print() { }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && gridControl != null && ParentView == null) gridControl.ViewCollection.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>A view made of columns over the rows of a list: the base of GridView and LayoutView.</summary>
    public abstract partial class ColumnView : BaseView
    {
        object dataSource;
        IList rows = new ArrayList();
        int focusedRowHandle = GridControl.InvalidRowHandle;
        GridColumn focusedColumn;
        string activeFilterString = "";
        readonly HashSet<int> selected = new HashSet<int>();
        internal GridViewDisplay display;
        internal bool suppressEvents;

        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsView = new ColumnViewOptionsView();
            OptionsSelection = new ColumnViewOptionsSelection();
            OptionsFilter = new ColumnViewOptionsFilter();
            OptionsPrint = new ColumnViewOptionsPrint();
            OptionsCustomization = new ColumnViewOptionsCustomization();
            OptionsNavigation = new ColumnViewOptionsNavigation();
            OptionsFind = new ColumnViewOptionsFind();
        }

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }
        public ColumnViewOptionsView OptionsView { get; private set; }
        public ColumnViewOptionsSelection OptionsSelection { get; private set; }
        public ColumnViewOptionsFilter OptionsFilter { get; private set; }
        public ColumnViewOptionsPrint OptionsPrint { get; private set; }
        public ColumnViewOptionsCustomization OptionsCustomization { get; private set; }
        public ColumnViewOptionsNavigation OptionsNavigation { get; private set; }
        public ColumnViewOptionsFind OptionsFind { get; private set; }
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public object Images { get; set; }
        /// <summary>The editor open over a cell (made from the column's repository item), or null.</summary>
        public BaseEdit ActiveEditor { get; internal set; }

        #region events
        public event CellValueChangedEventHandler CellValueChanged;
        public event InitNewRowEventHandler InitNewRow;
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event InvalidRowExceptionEventHandler InvalidRowException;
        public event ValidateRowEventHandler ValidateRow;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event RowObjectEventHandler RowUpdated;

        protected internal void RaiseCellValueChanged(int rowHandle, GridColumn column, object value) { if (!suppressEvents) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value)); }
        protected internal void RaiseInitNewRow(int rowHandle) { InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle)); }
        protected internal void RaiseShownEditor() { ShownEditor?.Invoke(this, EventArgs.Empty); }
        protected internal void RaiseHiddenEditor() { HiddenEditor?.Invoke(this, EventArgs.Empty); }
        protected internal bool RaiseValidatingEditor(ref object value, out string errorText)
        {
            var e = new BaseContainerValidateEditorEventArgs(value);
            ValidatingEditor?.Invoke(this, e);
            value = e.Value; errorText = e.ErrorText;
            return e.Valid;
        }
        protected internal string RaiseCustomColumnDisplayText(int rowHandle, GridColumn column, object value, string text)
        {
            if (CustomColumnDisplayText == null) return text;
            var e = new CustomColumnDisplayTextEventArgs(GetDataSourceRowIndex(rowHandle), column, value, text);
            CustomColumnDisplayText(this, e);
            return e.DisplayText;
        }
        protected internal void RaiseFocusedRowChanged(int prev, int now) { if (!suppressEvents) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, now)); OnFocusedRowChanged(); } }
        internal virtual void OnFocusedRowChanged() { }
        protected internal void RaiseRowUpdated(int rowHandle, object row) { RowUpdated?.Invoke(this, new RowObjectEventArgs(rowHandle, row)); }

        /// <summary>Runs ValidateRow for a row and, when it fails, InvalidRowException. True when the row may be posted.</summary>
        protected internal bool ValidateRowCore(int rowHandle)
        {
            object row = GetRow(rowHandle);
            if (row == null) return true;
            var v = new ValidateRowEventArgs(rowHandle, row);
            Exception error = null;
            try { ValidateRow?.Invoke(this, v); }
            catch (Exception ex) { v.Valid = false; v.ErrorText = ex.Message; error = ex; }
            if (v.Valid) return true;
            var ie = new InvalidRowExceptionEventArgs(rowHandle, row, string.IsNullOrEmpty(v.ErrorText) ? "Invalid row" : v.ErrorText, error);
            InvalidRowException?.Invoke(this, ie);
            switch (ie.ExceptionMode)
            {
                case ExceptionMode.DisplayError:
                    // DisplayError shows only an OK box and returns false, so the row's changes
                    // stay pending and the focus stays on it. DevExpress instead asks whether to
                    // correct the value and cancels the row's changes when the user declines.
                    MessageBox.Show(ie.ErrorText, ie.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ExceptionMode.ThrowException:
                    throw error ?? new WarningException(ie.ErrorText);
                case ExceptionMode.Ignore:
                    CancelRowEdit(rowHandle);
                    return true;
            }
            return false;
        }
        #endregion

        #region data
        /// <summary>The list the view shows: a DataView for a table.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { SetDataSource(value); }
        }

        internal static object NormalizeSource(object source, string member)
        {
            if (source is DataSet ds)
            {
                if (!string.IsNullOrEmpty(member) && ds.Tables.Contains(member)) return ds.Tables[member].DefaultView;
                return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : null;
            }
            if (source is DataTable dt) return dt.DefaultView;
            if (source is IListSource ls && !(source is DataView)) return ls.GetList();
            return source;
        }

        internal virtual void SetDataSource(object source)
        {
            CloseDetailsForNewSource(source);
            source = NormalizeSource(source, null);
            if (ReferenceEquals(source, dataSource)) { RefreshData(); return; }
            dataSource = source;
            baseFilter = baseSort = null;
            if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns && source != null) PopulateColumnsCore(source);
            selected.Clear();
            RebuildRows();
            int prev = focusedRowHandle;
            focusedRowHandle = RowCount > 0 ? 0 : GridControl.InvalidRowHandle;
            display?.Bind();
            if (prev != focusedRowHandle) RaiseFocusedRowChanged(prev, focusedRowHandle);
        }

        /// <summary>The table behind the bound list, when it is one.</summary>
        internal DataTable SourceTable
        {
            get
            {
                if (dataSource is DataView dv) return dv.Table;
                if (dataSource is DataTable t) return t;
                return null;
            }
        }

        /// <summary>The rows in view order. A view of its own (a detail's child rows) is filtered and sorted in
        /// place; a shared one (a table's DefaultView) through a separate DataView, so other users of the
        /// table keep all rows.</summary>
        internal IList Rows { get { return rows; } }

        /// <summary>The list whose AllowNew/AllowEdit/AllowRemove rule editing: the one the code bound.</summary>
        internal IBindingList EditRules { get { return dataSource as IBindingList ?? rows as IBindingList; } }

        string baseFilter, baseSort;

        internal void RebuildRows()
        {
            IList list = dataSource as IList ?? (dataSource is IEnumerable en && !(dataSource is string) ? en.Cast<object>().ToList() : (IList)new ArrayList());
            // Sorting and filtering happen only when the bound list is a DataView. For any other
            // list, ActiveFilterString and the columns' sort settings are kept, but the rows stay
            // unfiltered and in list order, unlike DevExpress, which sorts and filters any list.
            if (dataSource is DataView dv)
            {
                string sort = SortExpression(dv.Table);
                string filter = activeFilterString ?? "";
                if (dv.GetType() != typeof(DataView))
                {
                    if (baseFilter == null) { baseFilter = dv.RowFilter ?? ""; baseSort = dv.Sort ?? ""; }
                    try { dv.RowFilter = Combine(baseFilter, filter); } catch (Exception) { dv.RowFilter = baseFilter; }
                    try { dv.Sort = sort.Length > 0 ? sort : baseSort; } catch (Exception) { }
                }
                else if (sort.Length > 0 || filter.Length > 0)
                {
                    var view = new DataView(dv.Table) { RowStateFilter = dv.RowStateFilter };
                    try { view.RowFilter = Combine(dv.RowFilter ?? "", filter); } catch (Exception) { view.RowFilter = dv.RowFilter; }
                    try { view.Sort = sort.Length > 0 ? sort : dv.Sort; } catch (Exception) { }
                    list = view;
                }
            }
            rows = list;
            SyncEditRules();
        }

        static string Combine(string a, string b) { return a.Length == 0 ? b : b.Length == 0 ? a : "(" + a + ") AND (" + b + ")"; }

        /// <summary>Copies the bound DataView's Allow* flags onto the separate sorted/filtered view.</summary>
        internal void SyncEditRules()
        {
            if (dataSource is DataView src && rows is DataView own && !ReferenceEquals(src, own))
            { own.AllowNew = src.AllowNew; own.AllowEdit = src.AllowEdit; own.AllowDelete = src.AllowDelete; }
        }

        string SortExpression(DataTable table)
        {
            var parts = new List<string>();
            // Grouped columns only become the leading sort keys, and ColumnView adds no group rows
            // to the list. DevExpress inserts group rows with negative handles.
            foreach (var c in Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex))
                if (table.Columns.Contains(c.FieldName)) parts.Add("[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
            foreach (var c in Columns.Where(c => c.GroupIndex < 0 && c.SortIndex >= 0 && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex))
                if (table.Columns.Contains(c.FieldName)) parts.Add("[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC"));
            return string.Join(", ", parts);
        }

        internal void OnSortChanged() { if (updateLock == 0) RefreshData(); }
        internal void OnColumnsChanged() { if (updateLock == 0 && !IsLoading) display?.RebuildColumns(); }

        public override void RefreshData()
        {
            // RefreshData keeps the focused index, not the focused record. After a new sort or
            // filter, the focus lands on whatever row now sits at that index, or on the last row,
            // while DevExpress keeps the focus on the same record where it is still shown.
            int keep = focusedRowHandle;
            RebuildRows();
            display?.Bind();
            if (keep >= RowCount) keep = RowCount - 1;
            if (keep >= 0 && keep != focusedRowHandle) SetFocusedRow(keep, false);
        }
        public override void LayoutChanged() { if (updateLock == 0) { RebuildRows(); display?.Bind(); } }
        public void Invalidate() { display?.Invalidate(); }

        /// <summary>Creates a column for every field of the bound list (or of the given source).</summary>
        public void PopulateColumns() { PopulateColumnsCore(dataSource); }
        public void PopulateColumns(object dataSource) { PopulateColumnsCore(NormalizeSource(dataSource, null)); }

        void PopulateColumnsCore(object source)
        {
            BeginUpdate();
            try
            {
                Columns.Clear();
                foreach (var name in FieldNames(source)) Columns.AddField(name);
            }
            finally { EndUpdate(); }
        }

        internal static IEnumerable<string> FieldNames(object source)
        {
            if (source is DataView dv) return dv.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
            if (source is ITypedList tl) return tl.GetItemProperties(null).Cast<PropertyDescriptor>().Select(p => p.Name);
            if (source is IList list && list.Count > 0 && list[0] != null) return TypeDescriptor.GetProperties(list[0]).Cast<PropertyDescriptor>().Select(p => p.Name);
            return Enumerable.Empty<string>();
        }

        /// <summary>The first row shown at the top of the display.</summary>
        public int TopRowIndex
        {
            get { return display == null ? 0 : Math.Max(0, display.TopRow); }
            set { if (display != null) display.TopRow = value; }
        }

        public int RowCount { get { return rows.Count; } }
        public int DataRowCount { get { return rows.Count; } }
        internal IEnumerable<int> AllRowHandles() { return Enumerable.Range(0, rows.Count); }
        public bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < rows.Count; }
        public virtual bool IsGroupRow(int rowHandle) { return false; }
        public int GetDataSourceRowIndex(int rowHandle)
        {
            var row = GetDataRow(rowHandle);
            if (row != null && row.Table != null) return row.Table.Rows.IndexOf(row);
            return rowHandle;
        }

        public object GetRow(int rowHandle) { return IsValidRowHandle(rowHandle) ? rows[rowHandle] : null; }
        /// <summary>True when a row view holds an unposted change (a new row, or a proposed value that differs).</summary>
        internal static bool RowChanged(DataRowView drv)
        {
            if (drv.IsNew) return true;
            var row = drv.Row;
            if (!row.HasVersion(DataRowVersion.Proposed)) return false;
            foreach (DataColumn c in row.Table.Columns)
                if (!Equals(row[c, DataRowVersion.Proposed], row.HasVersion(DataRowVersion.Current) ? row[c, DataRowVersion.Current] : null)) return true;
            return false;
        }

        public DataRow GetDataRow(int rowHandle) { return (GetRow(rowHandle) as DataRowView)?.Row; }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return column == null ? null : GetRowCellValue(rowHandle, column.FieldName); }
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            if (row is DataRowView drv) return drv.Row.Table.Columns.Contains(fieldName) ? drv[fieldName] : null;
            var p = TypeDescriptor.GetProperties(row)[fieldName];
            return p?.GetValue(row);
        }

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            if (column == null) return "";
            object value = GetRowCellValue(rowHandle, column);
            return RaiseCustomColumnDisplayText(rowHandle, column, value, CellText(column, value));
        }

        /// <summary>A value as a cell shows it: through a lookup's display member, else the column's or editor's format.</summary>
        internal static string CellText(GridColumn c, object value)
        {
            RepositoryItem edit = c.ColumnEdit;
            if (edit is RepositoryItemLookUpEditBase) return edit.GetDisplayText(value);
            if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString)) return c.DisplayFormat.GetDisplayText(value);
            if (edit != null && edit.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(edit.DisplayFormat.FormatString)) return edit.DisplayFormat.GetDisplayText(value);
            return value == null || value == DBNull.Value ? "" : Convert.ToString(value);
        }

        /// <summary>Writes a cell of the bound row and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (column == null) return;
            if (SetCellCore(rowHandle, column.FieldName, value)) RaiseCellValueChanged(rowHandle, column, value);
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value)
        {
            var column = Columns.ColumnByFieldName(fieldName);
            if (SetCellCore(rowHandle, fieldName, value) && column != null) RaiseCellValueChanged(rowHandle, column, value);
        }
        public void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        bool SetCellCore(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || string.IsNullOrEmpty(fieldName)) return false;
            SyncEditRules();
            if (row is DataRowView drv)
            {
                if (!drv.Row.Table.Columns.Contains(fieldName)) return false;
                drv[fieldName] = value ?? DBNull.Value;
            }
            else
            {
                var p = TypeDescriptor.GetProperties(row)[fieldName];
                if (p == null || p.IsReadOnly) return false;
                p.SetValue(row, value);
            }
            display?.InvalidateRow(rowHandle);
            return true;
        }
        #endregion

        #region focus and selection
        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRow(value, true); }
        }

        internal void SetFocusedRow(int value, bool moveDisplay)
        {
            if (value != GridControl.NewItemRowHandle && value != GridControl.AutoFilterRowHandle)
            {
                if (rows.Count == 0) value = GridControl.InvalidRowHandle;
                else if (value >= rows.Count) value = rows.Count - 1;
                else if (value < 0) value = 0;
            }
            int prev = focusedRowHandle;
            if (prev == value) return;
            // Leaving a row with pending edits posts it first (ValidateRow, RowUpdated); a rejected row keeps the focus.
            if (moveDisplay && GetRow(prev) is DataRowView pending && (pending.IsEdit || pending.IsNew) && RowChanged(pending))
            {
                if (!ValidateRowCore(prev)) return;
                var cm = display?.CurrencyManager;
                if (cm != null && cm.Position == prev) cm.EndCurrentEdit(); else pending.EndEdit();
                RaiseRowUpdated(prev, pending);
            }
            focusedRowHandle = value;
            if (moveDisplay) display?.MoveTo(value);
            RaiseFocusedRowChanged(prev, value);
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn ?? VisibleColumns.FirstOrDefault(); }
            set
            {
                var prev = focusedColumn;
                if (prev == value) return;
                focusedColumn = value;
                display?.MoveTo(focusedRowHandle);
                }
        }
        internal void SetFocusedColumnFromDisplay(GridColumn column)
        {
            if (column == null || column == focusedColumn) return;
            var prev = focusedColumn;
            focusedColumn = column;
        }

        /// <summary>The visible columns in display order.</summary>
        public List<GridColumn> VisibleColumns { get { return Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList(); } }

        public int[] GetSelectedRows()
        {
            if (display != null) return display.SelectedRowHandles();
            if (selected.Count > 0) return selected.OrderBy(i => i).ToArray();
            return IsValidRowHandle(focusedRowHandle) ? new[] { focusedRowHandle } : new int[0];
        }
        public void SelectRow(int rowHandle) { if (!IsValidRowHandle(rowHandle)) return; selected.Add(rowHandle); display?.SelectRow(rowHandle, true); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = focusedRowHandle + 1; }
        public void MovePrev() { FocusedRowHandle = focusedRowHandle - 1; }
        public override void Focus() { display?.Focus(); }
        #endregion

        #region editing
        public override void CloseEditor() { display?.CloseEditor(true); }
        public override bool PostEditor() { return display == null || display.CloseEditor(true); }
        public void HideEditor() { display?.CloseEditor(false); }
        public void ShowEditor() { display?.ShowEditor(null); }
        public void CancelUpdateCurrentRow() { CancelRowEdit(focusedRowHandle); }

        /// <summary>Posts the focused row's pending edit (after ValidateRow) and raises RowUpdated.</summary>
        public override bool UpdateCurrentRow()
        {
            CloseEditor();
            int h = focusedRowHandle;
            if (!(GetRow(h) is DataRowView drv) || !(drv.IsEdit || drv.IsNew)) return true;
            if (!ValidateRowCore(h)) return false;
            var cm = display?.CurrencyManager;
            if (cm != null) cm.EndCurrentEdit(); else drv.EndEdit();
            RaiseRowUpdated(h, drv);
            return true;
        }

        void CancelRowEdit(int rowHandle)
        {
            if (!(GetRow(rowHandle) is DataRowView drv)) return;
            var cm = display?.CurrencyManager;
            if (cm != null && cm.Position == rowHandle) cm.CancelCurrentEdit(); else drv.CancelEdit();
        }

        /// <summary>Adds a row to the bound list, focuses it and raises InitNewRow.</summary>
        public virtual void AddNewRow()
        {
            if (!(EditRules is IBindingList bl) || !bl.AllowNew) return;
            SyncEditRules();
            if (!UpdateCurrentRow()) return;
            int handle;
            var cm = display?.CurrencyManager;
            if (cm != null) { cm.AddNew(); handle = cm.Position; }
            else { object item = bl.AddNew(); handle = rows.IndexOf(item); }
            SetFocusedRow(handle, cm == null);
            RaiseInitNewRow(handle);
            display?.InvalidateRow(handle);
        }

        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            if (EditRules is IBindingList bl && !bl.AllowRemove) return;
            SyncEditRules();
            if (rows[rowHandle] is DataRowView drv) drv.Delete(); else rows.RemoveAt(rowHandle);
            selected.Clear();
            AfterRowsRemoved();
        }

        /// <summary>Deletes the selected rows (the focused row when none is selected).</summary>
        public void DeleteSelectedRows()
        {
            if (EditRules is IBindingList bl && !bl.AllowRemove) return;
            SyncEditRules();
            var handles = GetSelectedRows();
            if (handles.Length == 0 && IsValidRowHandle(focusedRowHandle)) handles = new[] { focusedRowHandle };
            var items = handles.Where(IsValidRowHandle).Select(h => rows[h]).ToList();
            foreach (var item in items) { if (item is DataRowView drv) drv.Delete(); else rows.Remove(item); }
            selected.Clear();
            AfterRowsRemoved();
        }

        void AfterRowsRemoved()
        {
            int prev = focusedRowHandle;
            if (focusedRowHandle >= rows.Count) focusedRowHandle = rows.Count - 1;
            if (rows.Count == 0) focusedRowHandle = GridControl.InvalidRowHandle;
            display?.Refresh();
            if (prev != focusedRowHandle) RaiseFocusedRowChanged(prev, focusedRowHandle);
        }
        #endregion

        #region filter
        /// <summary>The view's filter, in DataView RowFilter syntax ("Field = 'value'").</summary>
        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set
            {
                value = value ?? "";
                if (value == activeFilterString) return;
                activeFilterString = value;
                RefreshData();
            }
        }
        /// <summary>
        /// ActiveFilterEnabled is only stored: ActiveFilterString is applied whether it is true or
        /// false. In DevExpress, false turns the filter off without clearing it.
        /// </summary>
        public bool ActiveFilterEnabled { get; set; } = true;
        #endregion

        #region best fit, summaries, export
        public int CalcColumnBestWidth(GridColumn column)
        {
            if (column == null) return 0;
            var font = display?.Font ?? Control.DefaultFont;
            int width = TextRenderer.MeasureText(column.Caption ?? "", font).Width + 20;
            int n = Math.Min(RowCount, 500);
            for (int i = 0; i < n; i++) width = Math.Max(width, TextRenderer.MeasureText(GetRowCellDisplayText(i, column) ?? "", font).Width + 10);
            return width;
        }
        public void BestFitColumns() { BeginUpdate(); try { foreach (var c in VisibleColumns) c.Width = CalcColumnBestWidth(c); } finally { EndUpdate(); } }

        internal object CalcSummary(GridSummaryItem item, IEnumerable<int> handles)
        {
            if (item == null || item.SummaryType == SummaryItemType.None) return null;
            var values = handles.Select(h => GetRowCellValue(h, item.FieldName)).Where(v => v != null && v != DBNull.Value).ToList();
            if (item.SummaryType == SummaryItemType.Count) return values.Count;
            var nums = new List<decimal>();
            foreach (var v in values) { try { nums.Add(Convert.ToDecimal(v, CultureInfo.CurrentCulture)); } catch (Exception) { } }
            switch (item.SummaryType)
            {
                case SummaryItemType.Sum: return nums.Sum();
                case SummaryItemType.Average: return nums.Count == 0 ? (object)null : nums.Average();
                case SummaryItemType.Min: return nums.Count == 0 ? (object)null : nums.Min();
                case SummaryItemType.Max: return nums.Count == 0 ? (object)null : nums.Max();
            }
            return null;
        }

        /// <summary>The visible columns and rows as display text, for the export files.</summary>
        internal List<string[]> ExportTable()
        {
            var cols = VisibleColumns;
            var result = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            for (int i = 0; i < RowCount; i++) result.Add(cols.Select(c => GetRowCellDisplayText(i, c)).ToArray());
            return result;
        }

        /// <summary>Shows the visible columns and rows in a plain print preview.</summary>
        public override void ShowPrintPreview() { DevExpress.XtraPrinting.PrintingSystemBase.ShowPreview(string.IsNullOrEmpty(ViewCaption) ? Name : ViewCaption, ExportTable()); }
        public void ExportToCsv(string filePath) { GridExport.WriteCsv(filePath, ExportTable(), ","); }
        /// <summary>
        /// Only the Separator of the options is used here, so the other CsvExportOptions settings,
        /// such as the encoding, have no effect, whereas DevExpress applies them.
        /// </summary>
        public void ExportToCsv(string filePath, DevExpress.XtraPrinting.CsvExportOptions options) { GridExport.WriteCsv(filePath, ExportTable(), string.IsNullOrEmpty(options?.Separator) ? "," : options.Separator); }
        /// <summary>Writes the grid as a SpreadsheetML workbook (the spreadsheet engine is not rebuilt).</summary>
        public void ExportToXlsx(string filePath) { GridExport.WriteSpreadsheetXml(filePath, ExportTable(), string.IsNullOrEmpty(ViewCaption) ? "Sheet1" : ViewCaption); }
        /// <summary>
        /// XLS export writes the same SpreadsheetML file as ExportToXlsx, not the binary XLS format
        /// that DevExpress writes.
        /// </summary>
        public void ExportToXls(string filePath) { ExportToXlsx(filePath); }
        #endregion

        #region layout
        protected override XDocument LayoutXml()
        {
            var root = new XElement("View", new XAttribute("Name", Name ?? ""), new XAttribute("Type", GetType().Name), new XAttribute("Filter", activeFilterString ?? ""));
            foreach (var c in Columns)
                root.Add(new XElement("Column",
                    new XAttribute("FieldName", c.FieldName), new XAttribute("Name", c.Name ?? ""), new XAttribute("Caption", c.Caption ?? ""),
                    new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width),
                    new XAttribute("GroupIndex", c.GroupIndex), new XAttribute("SortIndex", c.SortIndex), new XAttribute("SortOrder", c.SortOrder)));
            return new XDocument(root);
        }

        /// <summary>Applies a saved column layout: the view gets the saved columns (added when missing,
        /// dropped when not saved) with their order, width, sorting and grouping.</summary>
        protected override void ApplyLayoutXml(XDocument doc)
        {
            var root = doc.Root;
            if (root == null) return;
            BeginUpdate();
            try
            {
                var saved = new HashSet<string>(root.Elements("Column").Select(x => (string)x.Attribute("FieldName") ?? ""));
                if (saved.Count > 0) foreach (var c in Columns.Where(c => !saved.Contains(c.FieldName)).ToList()) Columns.Remove(c);
                foreach (var x in root.Elements("Column"))
                {
                    string field = (string)x.Attribute("FieldName") ?? "";
                    var c = Columns.ColumnByFieldName(field);
                    if (c == null) { c = new GridColumn { FieldName = field }; Columns.Add(c); }
                    c.Name = (string)x.Attribute("Name") ?? c.Name;
                    c.Caption = (string)x.Attribute("Caption") ?? c.Caption;
                    c.VisibleIndex = (int?)x.Attribute("VisibleIndex") ?? c.VisibleIndex;
                    c.Width = (int?)x.Attribute("Width") ?? c.Width;
                    c.GroupIndex = (int?)x.Attribute("GroupIndex") ?? c.GroupIndex;
                    c.SortIndex = (int?)x.Attribute("SortIndex") ?? c.SortIndex;
                    if (Enum.TryParse((string)x.Attribute("SortOrder"), out ColumnSortOrder so)) c.SortOrder = so;
                }
                activeFilterString = (string)root.Attribute("Filter") ?? activeFilterString;
            }
            finally { EndUpdate(); }
        }
        #endregion

        /// <summary>A new view of the same kind with this view's columns and options (no event handlers).</summary>
        internal virtual ColumnView CreateClone() { var v = (ColumnView)Activator.CreateInstance(GetType()); v.AssignFrom(this); return v; }

        /// <summary>Copies columns and options onto a clone made for a detail level.</summary>
        internal virtual void AssignFrom(ColumnView template)
        {
            // A clone starts with no event handlers, so ValidateRow, CellValueChanged and the
            // other events of a detail view reach only handlers attached to the clone itself. In
            // DevExpress, handlers attached to the pattern view also run for its clones.
            Name = template.Name; Tag = template.Tag; ViewCaption = template.ViewCaption;
            HorzScrollVisibility = template.HorzScrollVisibility; VertScrollVisibility = template.VertScrollVisibility;
            CopyProps(template.OptionsBehavior, OptionsBehavior); CopyProps(template.OptionsView, OptionsView);
            CopyProps(template.OptionsSelection, OptionsSelection); CopyProps(template.OptionsFilter, OptionsFilter);
            CopyProps(template.OptionsPrint, OptionsPrint); CopyProps(template.OptionsCustomization, OptionsCustomization);
            CopyProps(template.OptionsNavigation, OptionsNavigation);
            BeginUpdate();
            foreach (var t in template.Columns)
            {
                var c = new GridColumn { FieldName = t.FieldName, Name = t.Name, Caption = t.Caption, ToolTip = t.ToolTip, Width = t.Width, ColumnEdit = t.ColumnEdit, ColumnEditName = t.ColumnEditName, Tag = t.Tag };
                Columns.Add(c);
                c.VisibleIndex = t.VisibleIndex; c.GroupIndex = t.GroupIndex; c.SortIndex = t.SortIndex; c.SortOrder = t.SortOrder; c.SortMode = t.SortMode;
                CopyProps(t.OptionsColumn, c.OptionsColumn);
                c.DisplayFormat.FormatType = t.DisplayFormat.FormatType; c.DisplayFormat.FormatString = t.DisplayFormat.FormatString;
                c.AppearanceCell.Assign(t.AppearanceCell);
                c.SummaryItem.SummaryType = t.SummaryItem.SummaryType; c.SummaryItem.DisplayFormat = t.SummaryItem.DisplayFormat; c.SummaryItem.FieldName = t.SummaryItem.FieldName;
            }
            activeFilterString = template.activeFilterString;
            EndUpdate();
        }

        internal static void CopyProps(object from, object to)
        {
            foreach (var p in from.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
                p.SetValue(to, p.GetValue(from));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && display != null) { display.Dispose(); display = null; }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    /// <summary>What lies under a point of a view.</summary>
    public class BaseHitInfo
    {
        public Point HitPoint { get; set; }
        public BaseView View { get; set; }
        public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
        public GridColumn Column { get; set; }
        public bool InRow { get { return RowHandle != GridControl.InvalidRowHandle; } }
    }
}
