// Stand-in for DevExpress XtraGrid (not served here): how a column view is shown. A DataGridView over
// the view's rows with the view's visible columns, plus a footer with the column summaries. User
// actions on it raise the view's and the GridControl's events, as the project's handlers expect.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    internal class GridViewDisplay : Panel
    {
        readonly ColumnView view;
        readonly DataGridView grid;
        readonly Panel footer;
        bool binding;
        int pendingUpdate = GridControl.InvalidRowHandle;

        public GridViewDisplay(ColumnView view)
        {
            this.view = view;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect, BackgroundColor = SystemColors.Window,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2
            };
            footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false, BackColor = SystemColors.Control };
            Controls.Add(grid);
            Controls.Add(footer);
            Wire();
        }

        GridView GridView { get { return view as GridView; } }
        GridControl Owner { get { return view.GridControl; } }
        internal CurrencyManager CurrencyManager { get { return grid.DataSource == null || grid.BindingContext == null ? null : grid.BindingContext[grid.DataSource] as CurrencyManager; } }
        public bool IsCurrentCellInEditMode { get { return grid.IsCurrentCellInEditMode; } }
        public new void EndEdit() { grid.EndEdit(); }
        public void CancelEdit() { grid.CancelEdit(); grid.EndEdit(); }
        public void BeginEdit(bool selectAll) { grid.BeginEdit(selectAll); }
        public new void Focus() { grid.Focus(); }
        public void ClearSelection() { grid.ClearSelection(); }
        public void SelectAll() { grid.SelectAll(); }

        static GridColumn Col(DataGridViewColumn c) { return c?.Tag as GridColumn; }
        GridColumn ColAt(int index) { return index >= 0 && index < grid.Columns.Count ? Col(grid.Columns[index]) : null; }
        int Handle(int rowIndex) { return rowIndex < 0 ? GridControl.InvalidRowHandle : rowIndex >= view.RowCount ? GridControl.NewItemRowHandle : rowIndex; }

        /// <summary>Binds the grid to the view's rows and applies the view's options and columns.</summary>
        public void Bind()
        {
            binding = true;
            view.suppressEvents = true;
            try
            {
                ApplyOptions();
                if (!ReferenceEquals(grid.DataSource, view.Rows)) grid.DataSource = view.Rows;
                RebuildColumnsCore();
                MoveTo(view.FocusedRowHandle);
            }
            finally { view.suppressEvents = false; binding = false; }
        }

        void ApplyOptions()
        {
            var b = view.OptionsBehavior;
            bool editable = b.Editable && !b.ReadOnly;
            bool allowNew = b.AllowAddRows != DefaultBoolean.False && (view.OptionsView.NewItemRowPosition != NewItemRowPosition.None || b.AllowAddRows == DefaultBoolean.True);
            grid.ReadOnly = !editable;
            grid.AllowUserToAddRows = editable && allowNew && view.Rows is System.ComponentModel.IBindingList bl && bl.AllowNew;
            grid.MultiSelect = view.OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
            grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = view.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
            grid.AllowUserToResizeRows = view.OptionsCustomization.AllowRowSizing;
            grid.ScrollBars = view.HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
            footer.Visible = view.OptionsView.ShowFooter && view.Columns.Any(c => c.SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.None);
        }

        public void RebuildColumns()
        {
            if (binding) return;
            binding = true;
            view.suppressEvents = true;
            try { ApplyOptions(); RebuildColumnsCore(); MoveTo(view.FocusedRowHandle); }
            finally { view.suppressEvents = false; binding = false; }
        }

        void RebuildColumnsCore()
        {
            grid.Columns.Clear();
            var table = view.SourceTable;
            foreach (var c in view.VisibleColumns)
            {
                Type type = c.ColumnType;
                DataGridViewColumn dc;
                if (type == typeof(bool) && c.ColumnEdit == null) dc = new DataGridViewCheckBoxColumn();
                else dc = new DataGridViewTextBoxColumn();
                dc.DataPropertyName = c.FieldName;
                dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
                dc.HeaderText = c.Caption;
                dc.Width = Math.Max(5, c.Width);
                dc.ReadOnly = c.ReadOnly || (table != null && table.Columns.Contains(c.FieldName) && table.Columns[c.FieldName].ReadOnly);
                dc.ToolTipText = c.ToolTip ?? "";
                dc.SortMode = DataGridViewColumnSortMode.Automatic;
                dc.Tag = c;
                if (!c.AppearanceCell.BackColor.IsEmpty) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                if (!c.AppearanceCell.ForeColor.IsEmpty) dc.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                grid.Columns.Add(dc);
            }
            footer.Invalidate();
        }

        public void MoveTo(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= grid.Rows.Count || grid.Columns.Count == 0) return;
            var col = view.FocusedColumn;
            int ci = 0;
            for (int i = 0; i < grid.Columns.Count; i++) if (Col(grid.Columns[i]) == col) ci = i;
            bool old = binding;
            binding = true;
            try { if (grid.Rows[rowHandle].Cells[ci].Visible) grid.CurrentCell = grid.Rows[rowHandle].Cells[ci]; }
            catch (InvalidOperationException) { }
            finally { binding = old; }
        }

        public void InvalidateRow(int rowHandle) { if (rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.InvalidateRow(rowHandle); footer.Invalidate(); }
        public new void Refresh() { grid.Refresh(); footer.Invalidate(); }

        public void SelectRow(int rowHandle, bool select) { if (rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.Rows[rowHandle].Selected = select; }

        public int[] SelectedRowHandles()
        {
            var set = new SortedSet<int>();
            foreach (DataGridViewRow r in grid.SelectedRows) if (r.Index < view.RowCount) set.Add(r.Index);
            foreach (DataGridViewCell c in grid.SelectedCells) if (c.RowIndex >= 0 && c.RowIndex < view.RowCount) set.Add(c.RowIndex);
            if (set.Count == 0 && view.IsValidRowHandle(view.FocusedRowHandle)) set.Add(view.FocusedRowHandle);
            return set.ToArray();
        }

        Point ToOwner(Point p)
        {
            var owner = (Control)Owner ?? this;
            return owner.PointToClient(grid.PointToScreen(p));
        }
        MouseEventArgs ToOwner(MouseEventArgs e) { var p = ToOwner(e.Location); return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta); }

        /// <summary>Hit info of a point in GridControl coordinates.</summary>
        public GridHitInfo HitTest(Point ownerPoint)
        {
            var owner = (Control)Owner ?? this;
            var screen = owner.PointToScreen(ownerPoint);
            var hi = new GridHitInfo();
            if (footer.Visible && footer.RectangleToScreen(footer.ClientRectangle).Contains(screen))
            {
                var fp = footer.PointToClient(screen);
                var c = FooterColumnAt(fp.X, out Rectangle r);
                hi.Column = c;
                hi.HitTest = c != null && c.SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.None ? GridHitTest.FooterCell : GridHitTest.Footer;
                if (hi.HitTest == GridHitTest.FooterCell) hi.FooterCell = new GridFooterCellInfoArgs(c, c.SummaryItem, r);
                return hi;
            }
            var p = grid.PointToClient(screen);
            if (!grid.ClientRectangle.Contains(p)) return hi;
            var ht = grid.HitTest(p.X, p.Y);
            switch (ht.Type)
            {
                case DataGridViewHitTestType.Cell:
                    hi.HitTest = GridHitTest.RowCell; hi.RowHandle = Handle(ht.RowIndex); hi.Column = ColAt(ht.ColumnIndex); break;
                case DataGridViewHitTestType.ColumnHeader:
                    hi.HitTest = GridHitTest.Column; hi.Column = ColAt(ht.ColumnIndex); break;
                case DataGridViewHitTestType.RowHeader:
                    hi.HitTest = GridHitTest.RowIndicator; hi.RowHandle = Handle(ht.RowIndex); break;
                case DataGridViewHitTestType.TopLeftHeader:
                    hi.HitTest = GridHitTest.ColumnPanel; break;
                case DataGridViewHitTestType.HorizontalScrollBar: hi.HitTest = GridHitTest.HScrollBar; break;
                case DataGridViewHitTestType.VerticalScrollBar: hi.HitTest = GridHitTest.VScrollBar; break;
                default: hi.HitTest = GridHitTest.EmptyRow; break;
            }
            return hi;
        }

        GridColumn FooterColumnAt(int x, out Rectangle bounds)
        {
            bounds = Rectangle.Empty;
            foreach (DataGridViewColumn dc in grid.Columns)
            {
                var r = grid.GetColumnDisplayRectangle(dc.Index, false);
                if (r.Width > 0 && x >= r.Left && x < r.Right) { bounds = new Rectangle(r.Left, 0, r.Width, footer.Height); return Col(dc); }
            }
            return null;
        }

        void Wire()
        {
            grid.CurrentCellChanged += (s, e) =>
            {
                if (binding || grid.CurrentCell == null) return;
                view.SetFocusedRow(Handle(grid.CurrentCell.RowIndex), false);
                view.SetFocusedColumnFromDisplay(ColAt(grid.CurrentCell.ColumnIndex));
            };
            grid.CellValueChanged += (s, e) =>
            {
                if (binding || e.RowIndex < 0) return;
                var c = ColAt(e.ColumnIndex);
                if (c != null) view.RaiseCellValueChanged(Handle(e.RowIndex), c, grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                footer.Invalidate();
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (binding || grid.CurrentCell == null || !grid.IsCurrentCellDirty) return;
                var c = ColAt(grid.CurrentCell.ColumnIndex);
                if (c != null) view.RaiseCellValueChanging(Handle(grid.CurrentCell.RowIndex), c, grid.CurrentCell.EditedFormattedValue);
            };
            grid.CellBeginEdit += (s, e) =>
            {
                if (!view.RaiseShowingEditor()) { e.Cancel = true; return; }
                var c = ColAt(e.ColumnIndex);
                if (c != null && GridView != null) GridView.RaiseCustomRowCellEdit(Handle(e.RowIndex), c, true);
            };
            grid.EditingControlShowing += (s, e) => view.RaiseShownEditor();
            grid.CellEndEdit += (s, e) => view.RaiseHiddenEditor();
            grid.CellValidating += (s, e) =>
            {
                if (binding || !grid.IsCurrentCellInEditMode || !grid.IsCurrentCellDirty) return;
                object value = e.FormattedValue;
                if (!view.RaiseValidatingEditor(ref value, out string error)) { e.Cancel = true; grid.Rows[e.RowIndex].ErrorText = error ?? "Invalid value"; }
                else grid.Rows[e.RowIndex].ErrorText = "";
            };
            grid.RowValidating += (s, e) =>
            {
                if (binding || e.RowIndex >= view.RowCount) return;
                var drv = view.GetRow(e.RowIndex) as DataRowView;
                bool dirty = grid.IsCurrentRowDirty || (drv != null && (drv.IsEdit || drv.IsNew) && RowChanged(drv));
                if (!dirty) return;
                if (!view.ValidateRowCore(e.RowIndex)) { e.Cancel = true; return; }
                pendingUpdate = e.RowIndex;
            };
            grid.RowValidated += (s, e) =>
            {
                if (pendingUpdate == GridControl.InvalidRowHandle) return;
                int h = pendingUpdate;
                pendingUpdate = GridControl.InvalidRowHandle;
                object row = view.GetRow(h);
                BeginInvokeSafe(() => view.RaiseRowUpdated(h, row));
            };
            grid.DefaultValuesNeeded += (s, e) => view.RaiseInitNewRow(e.Row.Index);
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.DataError += (s, e) =>
            {
                e.ThrowException = false;
                if (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count) grid.Rows[e.RowIndex].ErrorText = e.Exception?.Message ?? "";
            };
            grid.CellMouseDown += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    try { grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex]; } catch (InvalidOperationException) { }
                }
            };
            grid.CellMouseClick += (s, e) =>
            {
                if (e.RowIndex < 0 || GridView == null) return;
                var oe = ToOwner(new MouseEventArgs(e.Button, e.Clicks, e.X + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X, e.Y + grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Y, e.Delta));
                var rc = new RowClickEventArgs(oe, Handle(e.RowIndex)) { HitInfo = HitTest(oe.Location) };
                GridView.RaiseRowClick(rc);
                if (e.ColumnIndex >= 0) GridView.RaiseRowCellClick(new RowCellClickEventArgs(oe, Handle(e.RowIndex), ColAt(e.ColumnIndex)));
            };
            grid.RowHeaderMouseDoubleClick += (s, e) =>
            {
                var gv = GridView;
                if (gv == null || e.RowIndex >= view.RowCount || gv.GetRelationCount(e.RowIndex) == 0) return;
                if (gv.GetMasterRowExpanded(e.RowIndex)) gv.CollapseMasterRow(e.RowIndex); else gv.ExpandMasterRow(e.RowIndex);
            };
            grid.MouseDown += (s, e) => { view.RaiseMouseDown(ToOwner(e)); Owner?.ForwardMouseDown(ToOwner(e)); };
            grid.MouseMove += (s, e) => view.RaiseMouseMove(ToOwner(e));
            grid.MouseUp += (s, e) =>
            {
                var oe = ToOwner(e);
                view.RaiseMouseUp(oe);
                Owner?.ForwardMouseUp(oe);
                if (e.Button == MouseButtons.Right) ShowViewMenu(oe.Location);
            };
            grid.MouseClick += (s, e) => { view.RaiseClick(); Owner?.ForwardMouseClick(ToOwner(e)); };
            grid.DoubleClick += (s, e) => { view.RaiseDoubleClick(); Owner?.ForwardDoubleClick(e); };
            grid.KeyDown += (s, e) =>
            {
                if (Owner != null && Owner.RaiseProcessGridKey(e)) { e.SuppressKeyPress = true; return; }
                view.RaiseKeyDown(e);
                Owner?.ForwardKeyDown(e);
            };
            grid.KeyUp += (s, e) => { view.RaiseKeyUp(e); Owner?.ForwardKeyUp(e); };
            grid.KeyPress += (s, e) => { view.RaiseKeyPress(e); Owner?.ForwardKeyPress(e); };
            grid.Enter += (s, e) => { Owner?.SetFocusedView(view); view.RaiseGotFocus(); };
            grid.Leave += (s, e) => view.RaiseLostFocus();
            grid.AllowDrop = true;
            grid.DragDrop += (s, e) => Owner?.ForwardDragDrop(e);
            grid.DragOver += (s, e) => Owner?.ForwardDragOver(e);
            grid.DragEnter += (s, e) => Owner?.ForwardDragEnter(e);
            grid.ColumnWidthChanged += (s, e) => { if (!binding && Col(e.Column) != null) Col(e.Column).Width = e.Column.Width; footer.Invalidate(); };
            grid.ColumnDisplayIndexChanged += (s, e) =>
            {
                if (binding) return;
                foreach (DataGridViewColumn dc in grid.Columns) if (Col(dc) != null) Col(dc).VisibleIndexNoRebuild(dc.DisplayIndex);
            };
            grid.Scroll += (s, e) => footer.Invalidate();
            footer.Paint += OnFooterPaint;
            footer.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowViewMenu(ToOwnerFromFooter(e.Location)); };
        }

        Point ToOwnerFromFooter(Point p) { var owner = (Control)Owner ?? this; return owner.PointToClient(footer.PointToScreen(p)); }

        static bool RowChanged(DataRowView drv)
        {
            if (drv.IsNew) return true;
            var row = drv.Row;
            if (!row.HasVersion(DataRowVersion.Proposed)) return false;
            foreach (DataColumn c in row.Table.Columns)
                if (!Equals(row[c, DataRowVersion.Proposed], row.HasVersion(DataRowVersion.Current) ? row[c, DataRowVersion.Current] : null)) return true;
            return false;
        }

        void BeginInvokeSafe(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }

        /// <summary>Right click: PopupMenuShowing with a menu for what was clicked; shown when a handler filled it.</summary>
        void ShowViewMenu(Point ownerPoint)
        {
            var gv = GridView;
            if (gv == null) return;
            var hi = (GridHitInfo)gv.CalcHitInfo(ownerPoint);
            GridMenuType type;
            switch (hi.HitTest)
            {
                case GridHitTest.Column: case GridHitTest.ColumnPanel: type = GridMenuType.Column; break;
                case GridHitTest.RowCell: case GridHitTest.RowIndicator: case GridHitTest.Row: type = GridMenuType.Row; break;
                case GridHitTest.Footer: case GridHitTest.FooterCell: case GridHitTest.RowFooter: type = GridMenuType.Summary; break;
                default: type = GridMenuType.User; break;
            }
            var e = new PopupMenuShowingEventArgs(type, new GridViewMenu(gv), hi, ownerPoint);
            gv.RaisePopupMenuShowing(e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.Show(ownerPoint);
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var c = ColAt(e.ColumnIndex);
            if (c == null) return;
            int h = Handle(e.RowIndex);
            object value = e.Value;
            if (!(grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
            {
                string text;
                RepositoryItem edit = c.ColumnEdit;
                if (edit is RepositoryItemLookUpEditBase) text = edit.GetDisplayText(value);
                else if (c.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(c.DisplayFormat.FormatString)) text = c.DisplayFormat.GetDisplayText(value);
                else if (edit != null && edit.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(edit.DisplayFormat.FormatString)) text = edit.DisplayFormat.GetDisplayText(value);
                else text = value == null || value == DBNull.Value ? "" : Convert.ToString(value);
                text = view.RaiseCustomColumnDisplayText(h, c, value, text);
                e.Value = text;
                e.FormattingApplied = true;
            }
            var gv = GridView;
            if (gv != null && gv.HasStyleHandlers)
            {
                var app = new AppearanceObject();
                var baseFont = app.Font;
                gv.RaiseRowStyle(new RowStyleEventArgs(h, app));
                gv.RaiseRowCellStyle(new RowCellStyleEventArgs(h, c, value, app));
                if (!app.BackColor.IsEmpty) e.CellStyle.BackColor = app.BackColor;
                if (!app.ForeColor.IsEmpty) e.CellStyle.ForeColor = app.ForeColor;
                if (!ReferenceEquals(app.Font, baseFont)) e.CellStyle.Font = app.Font;
            }
        }

        void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            var gv = GridView;
            if (gv == null || e.RowIndex != -1 || e.ColumnIndex < 0) return;
            var c = ColAt(e.ColumnIndex);
            if (c == null) return;
            var cache = new GraphicsCache(e.Graphics);
            var app = new AppearanceObject();
            app.Assign(c.AppearanceHeader);
            app.Font = e.CellStyle.Font ?? grid.Font;
            var args = new ColumnHeaderCustomDrawEventArgs(cache, c, new GridColumnInfoArgs(cache, e.CellBounds, c), app);
            if (gv.RaiseCustomDrawColumnHeader(args)) e.Handled = true;
        }

        void OnFooterPaint(object sender, PaintEventArgs e)
        {
            var gv = GridView;
            using (var cache = new GraphicsCache(e.Graphics))
            {
                if (gv != null && gv.RaiseCustomDrawFooter(new RowObjectCustomDrawEventArgs(cache, GridControl.InvalidRowHandle, footer.ClientRectangle, new AppearanceObject()))) return;
                foreach (DataGridViewColumn dc in grid.Columns)
                {
                    var c = Col(dc);
                    if (c == null || c.SummaryItem.SummaryType == DevExpress.Data.SummaryItemType.None) continue;
                    var r = grid.GetColumnDisplayRectangle(dc.Index, false);
                    if (r.Width <= 0) continue;
                    c.SummaryItem.View = view;
                    string text = c.SummaryItem.GetDisplayText(c.SummaryItem.SummaryValue);
                    TextRenderer.DrawText(e.Graphics, text, grid.Font, new Rectangle(r.Left, 0, r.Width, footer.Height), SystemColors.ControlText, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
