// Stand-in for DevExpress XtraGrid (not served here): the master-detail part of a column view, shared by
// the GridView (a detail under an expanded master row) and the LayoutView (the detail of the focused
// card), written from this project's callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>Detail levels come from the relations of the bound table; a detail view is a copy of the
    /// level's template (GridControl.LevelTree) made when a master row is expanded.</summary>
    public abstract partial class ColumnView
    {
        readonly Dictionary<Tuple<object, int>, ColumnView> details = new Dictionary<Tuple<object, int>, ColumnView>();

        DataRowView RowView(int rowHandle) { return GetRow(rowHandle) as DataRowView; }

        DataRelation GetRelation(int rowHandle, int relationIndex)
        {
            var drv = RowView(rowHandle);
            if (drv == null) return null;
            var rels = drv.Row.Table.ChildRelations;
            return relationIndex >= 0 && relationIndex < rels.Count ? rels[relationIndex] : null;
        }
        public int GetRelationCount(int rowHandle) { var drv = RowView(rowHandle); return drv == null ? 0 : drv.Row.Table.ChildRelations.Count; }
        public string GetRelationName(int rowHandle, int relationIndex) { return GetRelation(rowHandle, relationIndex)?.RelationName ?? ""; }

        /// <summary>The bound record of a row (the DataRow for table rows), which survives re-sorting.</summary>
        object KeyObj(int rowHandle) { var r = GetRow(rowHandle); return (r as DataRowView)?.Row ?? r; }
        Tuple<object, int> Key(int rowHandle, int relationIndex) { return Tuple.Create(KeyObj(rowHandle), relationIndex); }
        public BaseView GetDetailView(int rowHandle, int relationIndex) { details.TryGetValue(Key(rowHandle, relationIndex), out var v); return v; }
        public bool GetMasterRowExpanded(int rowHandle) { return details.Keys.Any(k => k.Item1 != null && ReferenceEquals(k.Item1, KeyObj(rowHandle))); }
        public bool GetMasterRowExpandedEx(int rowHandle, int relationIndex) { return details.ContainsKey(Key(rowHandle, relationIndex)); }
        public void ExpandMasterRow(int rowHandle) { ExpandMasterRow(rowHandle, 0); }

        /// <summary>Whether a master row may open a detail with that many child rows (the GridView asks its
        /// options and MasterRowExpanding); by default only a non-empty one.</summary>
        internal virtual bool CanExpandMasterRow(int rowHandle, int relationIndex, int childCount) { return childCount > 0; }
        internal virtual void OnMasterRowExpanded(int rowHandle, int relationIndex) { }

        /// <summary>Opens the detail of a master row: a copy of the level template bound to the child rows.</summary>
        public void ExpandMasterRow(int rowHandle, int relationIndex)
        {
            var rel = GetRelation(rowHandle, relationIndex);
            if (rel == null || GetMasterRowExpandedEx(rowHandle, relationIndex)) return;
            var drv = RowView(rowHandle);
            var childRows = drv.CreateChildView(rel);
            if (!CanExpandMasterRow(rowHandle, relationIndex, childRows.Count)) return;

            var template = GridControl?.FindLevelTemplate(this, rel.RelationName) as ColumnView;
            var detail = template == null ? new GridView() : template.CreateClone();
            detail.ParentView = this;
            detail.SourceRowHandle = rowHandle;
            detail.LevelName = rel.RelationName;
            if (string.IsNullOrEmpty(detail.Name)) detail.Name = rel.RelationName;
            detail.GridControl = GridControl;
            detail.SetDataSource(childRows);
            details[Key(rowHandle, relationIndex)] = detail;
            GridControl?.OnDetailViewRegistered(detail);
            OnMasterRowExpanded(rowHandle, relationIndex);
        }

        public void CollapseMasterRow(int rowHandle) { foreach (var k in details.Keys.Where(k => ReferenceEquals(k.Item1, KeyObj(rowHandle))).ToList()) Collapse(k); }
        public void CollapseMasterRow(int rowHandle, int relationIndex) { var k = Key(rowHandle, relationIndex); if (details.ContainsKey(k)) Collapse(k); }
        public void CollapseAllDetails() { foreach (var k in details.Keys.ToList()) Collapse(k); }

        void Collapse(Tuple<object, int> key)
        {
            var detail = details[key];
            detail.CollapseAllDetails();
            details.Remove(key);
            GridControl?.OnDetailViewRemoved(detail);
            detail.Dispose();
        }

        /// <summary>A new data source closes the open details first.</summary>
        void CloseDetailsForNewSource(object source)
        {
            if (details.Count > 0 && !ReferenceEquals(NormalizeSource(source, null), DataSource)) CollapseAllDetails();
        }
    }
}
