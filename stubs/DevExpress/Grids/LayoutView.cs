// Stand-in for DevExpress XtraGrid layout (card) view (not served here): a column view with a card
// template, written from this project's callers. It is shown like the grid view, one record a row,
// with the detail of the focused card open below it (as a grid view's expanded master row).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.Events;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewCardOptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
    }

    /// <summary>The template card: how one record is laid out.</summary>
    public class LayoutViewCard : Component, ISupportInitialize
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string CustomizationFormText { get; set; } = "";
        public GroupElementLocation ExpandButtonLocation { get; set; }
        public LayoutViewCardOptionsItemText OptionsItemText { get; } = new LayoutViewCardOptionsItemText();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutView : ColumnView
    {
        public LayoutView() { }
        public LayoutView(GridControl ownerGrid) { GridControl = ownerGrid; }
        public Size CardMinSize { get; set; }
        public LayoutViewCard TemplateCard { get; set; }
        public event LayoutViewCustomRowCellEditEventHandler CustomRowCellEdit;

        internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column)
        {
            var e = new LayoutViewCustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        public override BaseHitInfo CalcHitInfo(Point pt) { return new LayoutViewHitInfo { View = this, HitPoint = pt }; }

        #region detail of the focused card
        /// <summary>A card's detail opens even when it has no rows yet, so rows can be added to it.</summary>
        internal override bool CanExpandMasterRow(int rowHandle, int relationIndex, int childCount) { return true; }

        /// <summary>Keeps the detail levels of the focused card open (and only those); a card being added
        /// has none yet. Waits while the view is loading or locked for an update.</summary>
        void ShowFocusedCardDetail()
        {
            if (updateLock > 0 || IsLoading || GridControl == null) return;
            int h = FocusedRowHandle;
            bool saved = GetRow(h) is System.Data.DataRowView drv && !drv.IsNew;
            int count = saved ? GetRelationCount(h) : 0;
            if (count > 0 && Enumerable.Range(0, count).All(i => GetMasterRowExpandedEx(h, i))) return;
            CollapseAllDetails();
            for (int i = 0; i < count; i++) ExpandMasterRow(h, i);
        }

        internal override void OnFocusedRowChanged() { ShowFocusedCardDetail(); }
        public override void LayoutChanged() { base.LayoutChanged(); ShowFocusedCardDetail(); }
        #endregion

        internal override ColumnView CreateClone()
        {
            var v = new LayoutView { CardMinSize = CardMinSize, TemplateCard = TemplateCard };
            v.AssignFrom(this);
            return v;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout.ViewInfo
{
    public class LayoutViewHitInfo : BaseHitInfo { }
}

namespace DevExpress.XtraGrid.Views.Layout.Events
{
    public class LayoutViewCustomRowCellEditEventArgs : EventArgs
    {
        public LayoutViewCustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void LayoutViewCustomRowCellEditEventHandler(object sender, LayoutViewCustomRowCellEditEventArgs e);
}
