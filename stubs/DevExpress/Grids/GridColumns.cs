// Stand-in for DevExpress XtraGrid (not served here): grid columns, their options, sort info and
// summary items, written from this project's callers. A column names a field of the bound rows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }

    /// <summary>A summary computed over the rows of a view (footer or group).</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        { SummaryType = summaryType; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; } = "";
        public object Tag { get; set; }
        internal ColumnView View { get; set; }

        /// <summary>The summary over all rows of the owning view (null when none applies).</summary>
        public object SummaryValue { get { return View == null ? null : View.CalcSummary(this, View.AllRowHandles()); } }
        public string GetDisplayText(object value)
        {
            if (value == null) return "";
            try { return string.IsNullOrEmpty(DisplayFormat) ? value.ToString() : string.Format(DisplayFormat, value); }
            catch (FormatException) { return value.ToString(); }
        }
    }

    /// <summary>The footer summary of a grid column.</summary>
    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) : base(summaryType, fieldName, displayFormat) { }
    }

    /// <summary>A group summary of a view; Value holds the result for the group it was asked for.</summary>
    public class GridGroupSummaryItem : GridSummaryItem
    {
        public object Value { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    /// <summary>One column of a view: the field it shows and how.</summary>
    public class GridColumn
    {
        int visibleIndex = -1;
        string fieldName = "";
        string caption;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn();
            AppearanceCell = new AppearanceObject();
            AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            SummaryItem = new GridColumnSummaryItem();
        }

        ColumnView view;
        public ColumnView View { get { return view; } internal set { view = value; SummaryItem.View = value; } }
        public string Name { get; set; } = "";
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; if (SummaryItem != null && string.IsNullOrEmpty(SummaryItem.FieldName)) SummaryItem.FieldName = fieldName; } }
        public string Caption { get { return string.IsNullOrEmpty(caption) ? FieldName : caption; } set { caption = value; Changed(); } }
        public string ToolTip { get; set; } = "";
        public object Tag { get; set; }
        public int Width { get; set; } = 75;
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public RepositoryItem ColumnEdit { get; set; }
        public string ColumnEditName { get; set; } = "";
        public GridColumnSummaryItem SummaryItem { get; private set; }
        public int GroupIndex { get; set; } = -1;
        public int SortIndex { get; set; } = -1;
        public ColumnSortOrder SortOrder { get; set; } = ColumnSortOrder.None;
        public ColumnSortMode SortMode { get; set; } = ColumnSortMode.Default;

        /// <summary>Position among the visible columns; -1 hides the column.</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value < 0 ? -1 : value; Changed(); }
        }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (!value) visibleIndex = -1;
                else visibleIndex = View == null ? 0 : View.Columns.Where(c => c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max();
                Changed();
            }
        }

        /// <summary>Sets the position after the user dragged a header (the display is already in that order).</summary>
        internal void VisibleIndexNoRebuild(int index) { if (visibleIndex >= 0) visibleIndex = index; }

        /// <summary>True when the column cannot be edited.</summary>
        public bool ReadOnly { get { return OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit; } }

        /// <summary>Index in the view's column collection.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        /// <summary>The type of the bound field (typeof(object) when unknown).</summary>
        public Type ColumnType
        {
            get
            {
                // Only a DataTable source gives a real type in this stub, through the view's
                // source table; any other source gives typeof(object), where DevExpress reports
                // the bound field's type for list sources too.
                var table = View == null ? null : View.SourceTable;
                if (table != null && table.Columns.Contains(FieldName)) return table.Columns[FieldName].DataType;
                return typeof(object);
            }
        }

        public void BestFit() { if (View != null) Width = View.CalcColumnBestWidth(this); }

        void Changed() { View?.OnColumnsChanged(); }
        public override string ToString() { return Caption; }
    }

    /// <summary>The columns of a view, found by field name.</summary>
    public class GridColumnCollection : IEnumerable<GridColumn>, IEnumerable
    {
        readonly List<GridColumn> list = new List<GridColumn>();
        readonly ColumnView view;
        public GridColumnCollection(ColumnView view) { this.view = view; }

        public int Count { get { return list.Count; } }
        public GridColumn this[int index] { get { return list[index]; } }
        /// <summary>The column bound to fieldName (or named so); null when none.</summary>
        public GridColumn this[string fieldName]
        {
            get { return list.FirstOrDefault(c => c.FieldName == fieldName) ?? list.FirstOrDefault(c => c.Name == fieldName); }
        }
        public GridColumn ColumnByFieldName(string fieldName) { return list.FirstOrDefault(c => c.FieldName == fieldName); }

        public GridColumn AddField(string fieldName)
        {
            var c = new GridColumn { FieldName = fieldName, Name = "col" + fieldName };
            Add(c);
            c.Visible = true;
            return c;
        }
        public GridColumn Add() { var c = new GridColumn(); Add(c); return c; }
        public void Add(GridColumn column)
        {
            column.View = view;
            list.Add(column);
            view.OnColumnsChanged();
        }
        public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
        public void Remove(GridColumn column) { if (list.Remove(column)) { column.View = null; view.OnColumnsChanged(); } }
        public void Clear() { foreach (var c in list) c.View = null; list.Clear(); view.OnColumnsChanged(); }
        public bool Contains(GridColumn column) { return list.Contains(column); }
        public int IndexOf(GridColumn column) { return list.IndexOf(column); }
        public IEnumerator<GridColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    /// <summary>The sorted (and grouped) columns of a view, in order.</summary>
    public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
    {
        readonly List<GridColumnSortInfo> list = new List<GridColumnSortInfo>();
        readonly ColumnView view;
        public GridColumnSortInfoCollection(ColumnView view) { this.view = view; }
        public int Count { get { return list.Count; } }
        public GridColumnSortInfo this[int index] { get { return list[index]; } }
        public int GroupCount { get; private set; }

        /// <summary>Replaces the sort list; the first groupCount entries are the grouped columns.</summary>
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos, int groupCount)
        {
            list.Clear();
            GroupCount = groupCount;
            int i = 0;
            foreach (var c in view.Columns) { if (!sortInfos.Any(s => s.Column == c)) { c.SortIndex = -1; c.SortOrder = ColumnSortOrder.None; } }
            foreach (var s in sortInfos)
            {
                if (s.Column == null) continue;
                list.Add(s);
                s.Column.SortOrder = s.SortOrder;
                s.Column.SortIndex = s.SortOrder == ColumnSortOrder.None ? -1 : i++;
            }
            view.OnSortChanged();
        }
        public void ClearAndAddRange(GridColumnSortInfo[] sortInfos) { ClearAndAddRange(sortInfos, 0); }
        public void Clear() { ClearAndAddRange(new GridColumnSortInfo[0], 0); }
        public IEnumerator<GridColumnSortInfo> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
