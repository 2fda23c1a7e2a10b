// Stand-in for DevExpress XtraGrid (not served here): the GridView (rows and columns, master-detail
// levels), its event args, hit info and menu, written from this project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
    public enum GridEditingMode { Default, Inplace, EditForm, EditFormInplace, EditFormInplaceHideCurrentRow }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    #region event args
    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, object cellValue, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; CellValue = cellValue; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
        public GridHitInfo HitInfo { get; internal set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem) { RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, GridColumnInfoArgs info, AppearanceObject appearance)
        { Cache = cache; Column = column; Info = info; Appearance = appearance; }
        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public GridColumn Column { get; private set; }
        public GridColumnInfoArgs Info { get; private set; }
        public Rectangle Bounds { get { return Info.Bounds; } }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

    public class ShowingPopupEditFormEventArgs : EventArgs
    {
        public ShowingPopupEditFormEventArgs(Form editForm, int rowHandle) { EditForm = editForm; RowHandle = rowHandle; }
        public Form EditForm { get; private set; }
        public int RowHandle { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void ShowingPopupEditFormEventHandler(object sender, ShowingPopupEditFormEventArgs e);

    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

    public class MasterRowCanExpandEventArgs : CustomMasterRowEventArgs
    {
        public MasterRowCanExpandEventArgs(int rowHandle, int relationIndex, bool allow) : base(rowHandle, relationIndex) { Allow = allow; }
        public bool Allow { get; set; }
    }
    public delegate void MasterRowCanExpandEventHandler(object sender, MasterRowCanExpandEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point)
        { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = point; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
    #endregion

    /// <summary>The rows-and-columns view; a detail opens under an expanded master row (ColumnViewDetails.cs).</summary>
    public class GridView : ColumnView
    {
        public GridView() { }
        public GridView(GridControl ownerGrid) { GridControl = ownerGrid; }

        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();
        public ColumnViewOptionsMenu OptionsMenu { get; } = new ColumnViewOptionsMenu();
        public ColumnViewOptionsEditForm OptionsEditForm { get; } = new ColumnViewOptionsEditForm();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public int DetailHeight { get; set; } = 350;

        #region events
        public event RowStyleEventHandler RowStyle;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowClickEventHandler RowClick;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawFooter;
        public event ShowingPopupEditFormEventHandler ShowingPopupEditForm;
        public event CustomMasterRowEventHandler MasterRowExpanded;
        public event MasterRowCanExpandEventHandler MasterRowExpanding;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        internal void RaiseRowStyle(RowStyleEventArgs e) { RowStyle?.Invoke(this, e); }
        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }
        internal bool HasStyleHandlers { get { return RowStyle != null || RowCellStyle != null; } }
        internal void RaiseRowClick(RowClickEventArgs e) { RowClick?.Invoke(this, e); }
        internal RepositoryItem RaiseCustomRowCellEdit(int rowHandle, GridColumn column, bool forEditing)
        {
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
            CustomRowCellEdit?.Invoke(this, e);
            if (forEditing) CustomRowCellEditForEditing?.Invoke(this, e);
            return e.RepositoryItem;
        }
        internal bool RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { if (CustomDrawColumnHeader == null) return false; CustomDrawColumnHeader(this, e); return e.Handled; }
        internal bool RaiseCustomDrawFooter(RowObjectCustomDrawEventArgs e) { if (CustomDrawFooter == null) return false; CustomDrawFooter(this, e); return e.Handled; }
        internal void RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { PopupMenuShowing?.Invoke(this, e); }
        #endregion

        public override BaseHitInfo CalcHitInfo(Point pt)
        {
            var hi = display == null ? new GridHitInfo() : display.HitTest(pt);
            hi.View = this;
            hi.HitPoint = pt;
            return hi;
        }
        public new GridHitInfo CalcHitInfo(int x, int y) { return (GridHitInfo)CalcHitInfo(new Point(x, y)); }

        #region master-detail (the mechanism is ColumnView's)
        /// <summary>An empty detail opens only with AllowExpandEmptyDetails; MasterRowExpanding may refuse it.</summary>
        internal override bool CanExpandMasterRow(int rowHandle, int relationIndex, int childCount)
        {
            if (childCount == 0 && !OptionsDetail.AllowExpandEmptyDetails) return false;
            var can = new MasterRowCanExpandEventArgs(rowHandle, relationIndex, true);
            MasterRowExpanding?.Invoke(this, can);
            if (!can.Allow) return false;
            if (OptionsDetail.AllowOnlyOneMasterRowExpanded) CollapseAllDetails();
            return true;
        }
        internal override void OnMasterRowExpanded(int rowHandle, int relationIndex) { MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex)); }

        /// <summary>A new view of the same kind with this view's columns and options (no event handlers).</summary>
        internal override ColumnView CreateClone()
        {
            var v = new GridView();
            v.AssignFrom(this);
            ColumnView.CopyProps(OptionsDetail, v.OptionsDetail);
            ColumnView.CopyProps(OptionsMenu, v.OptionsMenu);
            ColumnView.CopyProps(OptionsEditForm, v.OptionsEditForm);
            v.FocusRectStyle = FocusRectStyle;
            v.DetailHeight = DetailHeight;
            return v;
        }
        #endregion

        #region summaries and groups
        /// <summary>The group summary of a group row (groups are not built by the stand-in: the entry is empty).</summary>
        public DictionaryEntry GetRowSummaryItem(int rowHandle, GridColumn column) { return new DictionaryEntry(); }
        #endregion

        /// <summary>Edits the focused row in a dialog of label/text box pairs for the visible columns.</summary>
        public void ShowPopupEditForm()
        {
            int h = FocusedRowHandle;
            var row = GetRow(h);
            if (row == null) return;
            using (var form = new GridEditForm(this, h))
            {
                var e = new ShowingPopupEditFormEventArgs(form, h);
                ShowingPopupEditForm?.Invoke(this, e);
                if (!e.Allow) return;
                if (form.ShowDialog(GridControl?.FindForm()) == DialogResult.OK) UpdateCurrentRow();
                else CancelUpdateCurrentRow();
                display?.Refresh();
            }
        }

        internal class GridEditForm : Form
        {
            public GridEditForm(GridView view, int rowHandle)
            {
                Text = string.IsNullOrEmpty(view.ViewCaption) ? "Edit" : view.ViewCaption;
                StartPosition = FormStartPosition.CenterParent;
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
                table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                object row = view.GetRow(rowHandle);
                foreach (var c in view.VisibleColumns)
                {
                    // Every column gets a plain TextBox in this stub, whatever its ColumnEdit; the
                    // DevExpress edit form uses each column's own editor.
                    var box = new TextBox { Dock = DockStyle.Fill, ReadOnly = c.ReadOnly || view.OptionsBehavior.ReadOnly || !view.OptionsBehavior.Editable };
                    var props = TypeDescriptor.GetProperties(row);
                    if (props[c.FieldName] != null) box.DataBindings.Add("Text", row, c.FieldName, true, DataSourceUpdateMode.OnValidation, "", c.DisplayFormat.FormatString);
                    table.Controls.Add(new Label { Text = c.Caption, AutoSize = true, Anchor = AnchorStyles.Left });
                    table.Controls.Add(box);
                }
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Text = "Update", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel); buttons.Controls.Add(ok);
                AcceptButton = ok; CancelButton = cancel;
                Controls.Add(table); Controls.Add(buttons);
                Size = new Size(480, Math.Min(600, 80 + 28 * view.VisibleColumns.Count));
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest
    {
        None, ColumnButton, ColumnEdge, ColumnFilterButton, ColumnPanel, Column, RowCell, RowIndicator, RowGroupButton, Row,
        RowPreview, RowDetail, RowDetailIndicator, EmptyRow, GroupPanel, GroupPanelColumn, Footer, FooterCell, RowFooter, RowEdge,
        MasterTabPageHeader, VScrollBar, HScrollBar, FilterPanel, ViewCaption
    }

    /// <summary>The summary cell of a footer under the point.</summary>
    public class GridFooterCellInfoArgs
    {
        public GridFooterCellInfoArgs(GridColumn column, GridSummaryItem summaryItem, Rectangle bounds) { Column = column; SummaryItem = summaryItem; Bounds = bounds; }
        public GridColumn Column { get; private set; }
        public GridSummaryItem SummaryItem { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public class GridHitInfo : BaseHitInfo
    {
        public GridHitTest HitTest { get; set; } = GridHitTest.None;
        public GridFooterCellInfoArgs FooterCell { get; set; }
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    /// <summary>What a column header paints: caption, caption bounds and inner elements (sort glyph ...).</summary>
    public class GridColumnInfoArgs : ObjectInfoArgs
    {
        public GridColumnInfoArgs(GraphicsCache cache, Rectangle bounds, GridColumn column) : base(cache, bounds)
        {
            Column = column;
            Caption = column?.Caption ?? "";
            CaptionRect = Rectangle.Inflate(bounds, -4, -2);
        }
        public GridColumn Column { get; private set; }
        public string Caption { get; set; }
        public Rectangle CaptionRect { get; set; }
        public DrawElementInfoCollection InnerElements { get; } = new DrawElementInfoCollection();
    }
}

namespace DevExpress.XtraGrid.Menu
{
    using DevExpress.XtraGrid.Views.Grid;

    /// <summary>The context menu of a grid view, shown over the view's grid control.</summary>
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; private set; }

        /// <summary>Shows the items at a point given in the view's GridControl coordinates.</summary>
        public void Show(Point pt) { ShowPopup(View?.GridControl, pt); }
    }
}
