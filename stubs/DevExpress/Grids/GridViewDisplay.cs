// Stand-in for DevExpress XtraGrid (not served here): how a column view is shown. A DataGridView over
// the view's rows with the view's visible columns, a footer with the column summaries and a
// "new row" bar. Cells are edited with an editor made from the column's repository item, placed over
// the cell in the GridControl (as the project's handlers expect: editor.Parent is the GridControl,
// editor.Tag the repository item). User actions raise the view's and the GridControl's events.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid.Views.Base
{
    internal class GridViewDisplay : Panel
    {
        readonly ColumnView view;
        readonly DataGridView grid;
        readonly Panel footer;
        readonly LinkLabel newRowBar;
        bool binding, closing, wasCurrent;
        int pendingUpdate = GridControl.InvalidRowHandle;
        BaseEdit inplace;
        int inplaceRow, inplaceCol;
        object inplaceOld;

        public GridViewDisplay(ColumnView view)
        {
            this.view = view;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToDeleteRows = false,
                SelectionMode = DataGridViewSelectionMode.RowHeaderSelect, BackgroundColor = SystemColors.Window,
                EditMode = DataGridViewEditMode.EditProgrammatically, ReadOnly = true, AllowUserToAddRows = false
            };
            footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false, BackColor = SystemColors.Control };
            // The new item row is a link bar docked above or below the grid, not a row inside it
            // as in XtraGrid, where the new item row is a grid row with its own cells that takes
            // input directly; here a click adds a row through AddNewRow and opens the first
            // editable cell.
            newRowBar = new LinkLabel { Dock = DockStyle.Top, Height = 20, Visible = false, Text = "Click here to add a new row", TextAlign = ContentAlignment.MiddleLeft };
            newRowBar.Click += (s, e) => AddRowAndEdit();
            Controls.Add(grid);
            Controls.Add(footer);
            Controls.Add(newRowBar);
            Wire();
        }

        GridView GridView { get { return view as GridView; } }
        GridControl Owner { get { return view.GridControl; } }
        internal CurrencyManager CurrencyManager { get { return grid.DataSource == null || grid.BindingContext == null ? null : grid.BindingContext[grid.DataSource] as CurrencyManager; } }
        public new void Focus() { grid.Focus(); }

        static GridColumn Col(DataGridViewColumn c) { return c?.Tag as GridColumn; }
        GridColumn ColAt(int index) { return index >= 0 && index < grid.Columns.Count ? Col(grid.Columns[index]) : null; }
        int Handle(int rowIndex) { return rowIndex < 0 ? GridControl.InvalidRowHandle : rowIndex >= view.RowCount ? GridControl.NewItemRowHandle : rowIndex; }

        /// <summary>Binds the grid to the view's rows and applies the view's options and columns.</summary>
        public void Bind()
        {
            CloseEditor(false);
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

        string appliedOptions;

        /// <summary>The option values the display follows; options are plain properties, so a change is
        /// picked up when the grid next paints.</summary>
        string OptionsSignature()
        {
            var b = view.OptionsBehavior; var o = view.OptionsView;
            return string.Join("|", b.Editable, b.ReadOnly, b.AllowAddRows, o.NewItemRowPosition, view.OptionsSelection.MultiSelect, o.ShowIndicator,
                o.ShowColumnHeaders, o.ColumnAutoWidth, o.RowAutoHeight, view.OptionsCustomization.AllowRowSizing, view.HorzScrollVisibility, o.ShowFooter,
                view.Columns.Count(c => c.SummaryItem.SummaryType != DevExpress.Data.SummaryItemType.None), view.EditRules?.AllowNew);
        }

        void ApplyOptions()
        {
            appliedOptions = OptionsSignature();
            var b = view.OptionsBehavior;
            bool editable = b.Editable && !b.ReadOnly;
            var position = view.OptionsView.NewItemRowPosition;
            newRowBar.Visible = editable && b.AllowAddRows != DefaultBoolean.False && position != NewItemRowPosition.None
                && view.EditRules is System.ComponentModel.IBindingList bl && bl.AllowNew;
            newRowBar.Dock = position == NewItemRowPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
            grid.MultiSelect = view.OptionsSelection.MultiSelect;
            grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
            grid.ColumnHeadersVisible = view.OptionsView.ShowColumnHeaders;
            grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            grid.AutoSizeRowsMode = view.OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.DisplayedCells : DataGridViewAutoSizeRowsMode.None;
            grid.AllowUserToResizeRows = view.OptionsCustomization.AllowRowSizing;
            grid.ScrollBars = view.HorzScrollVisibility == ScrollVisibility.Never ? ScrollBars.Vertical : ScrollBars.Both;
            var rowFont = view.Appearance.Row.Font;
            if (!ReferenceEquals(rowFont, Control.DefaultFont))
            {
                grid.DefaultCellStyle.Font = rowFont;
                // rows high enough for the font (DataGridView keeps its fixed row height otherwise)
                if (rowFont.Height + 6 > grid.RowTemplate.Height) { grid.RowTemplate.Height = rowFont.Height + 6; foreach (DataGridViewRow r in grid.Rows) r.Height = grid.RowTemplate.Height; }
            }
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
                // Cells are drawn as plain text, or as a DataGridView check box for bool fields
                // without a ColumnEdit. The column's repository item is only used for the open
                // editor, unlike XtraGrid, which also paints cells that are not being edited with
                // the column's repository item.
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

        public int TopRow
        {
            get { return grid.FirstDisplayedScrollingRowIndex; }
            set { if (value >= 0 && value < grid.Rows.Count) { try { grid.FirstDisplayedScrollingRowIndex = value; } catch (InvalidOperationException) { } } }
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

        #region in-place editors
        bool CanEdit(int rowIndex, int colIndex)
        {
            var b = view.OptionsBehavior;
            if (!b.Editable || b.ReadOnly || rowIndex < 0 || colIndex < 0 || rowIndex >= grid.Rows.Count) return false;
            var c = ColAt(colIndex);
            if (c == null || c.ReadOnly) return false;
            var table = view.SourceTable;
            if (table != null && table.Columns.Contains(c.FieldName) && table.Columns[c.FieldName].ReadOnly) return false;
            bool isNew = view.GetRow(rowIndex) is DataRowView drv && drv.IsNew;
            if (!isNew && view.EditRules is System.ComponentModel.IBindingList bl && !bl.AllowEdit) return false;
            view.SyncEditRules();
            return true;
        }

        /// <summary>Opens the editor of the focused cell (typed: a first character to put in it).</summary>
        public void ShowEditor(string typed)
        {
            if (inplace != null || grid.CurrentCell == null) return;
            int r = grid.CurrentCell.RowIndex, ci = grid.CurrentCell.ColumnIndex;
            if (!CanEdit(r, ci)) return;
            var c = ColAt(ci);
            int h = Handle(r);
            RepositoryItem item = GridView != null ? GridView.RaiseCustomRowCellEdit(h, c, true)
                : view is LayoutView lv ? lv.RaiseCustomRowCellEdit(h, c) : c.ColumnEdit;
            BaseEdit edit = item?.CreateEditor() ?? new TextEdit();
            Control host = (Control)Owner ?? this;
            var rect = grid.GetCellDisplayRectangle(ci, r, false);
            var p = host.PointToClient(grid.PointToScreen(rect.Location));
            inplaceOld = view.GetRowCellValue(h, c);
            edit.EditValue = inplaceOld;
            edit.Bounds = new Rectangle(p.X, p.Y, Math.Max(rect.Width, 40), Math.Max(rect.Height, edit.Height));
            inplace = edit; inplaceRow = r; inplaceCol = ci;
            view.ActiveEditor = edit;
            host.Controls.Add(edit);
            edit.BringToFront();
            edit.Focus();
            if (typed != null && edit is TextEdit te && (edit.GetType() == typeof(TextEdit) || edit is MemoEdit)) { te.Text = typed; te.SelectionStart = typed.Length; }
            else if (edit is TextEdit te2) te2.SelectAll();
            edit.KeyDown += (s, e) =>
            {
                if ((e.Control || e.Alt || (e.KeyCode >= Keys.F1 && e.KeyCode <= Keys.F24)) && Owner != null && Owner.RaiseProcessGridKey(e)) { e.SuppressKeyPress = true; return; }
                if (e.KeyCode == Keys.Enter && !(edit is MemoEdit)) { e.Handled = true; if (CloseEditor(true)) grid.Focus(); }
                else if (e.KeyCode == Keys.Escape) { e.Handled = true; CloseEditor(false); grid.Focus(); }
                else if (e.KeyCode == Keys.Tab) { e.Handled = true; if (CloseEditor(true)) { grid.Focus(); MoveColumn(e.Shift ? -1 : 1); } }
            };
            edit.Leave += (s, e) => CloseEditor(true);
            view.RaiseShownEditor();
        }

        void MoveColumn(int delta)
        {
            if (grid.CurrentCell == null) return;
            int ci = grid.CurrentCell.ColumnIndex + delta;
            if (ci >= 0 && ci < grid.Columns.Count) { try { grid.CurrentCell = grid.Rows[grid.CurrentCell.RowIndex].Cells[ci]; } catch (InvalidOperationException) { } }
        }

        /// <summary>Closes the open editor; when post is set its value (after ValidatingEditor) goes into the row.
        /// False when the value was rejected and the editor stays open.</summary>
        public bool CloseEditor(bool post)
        {
            if (inplace == null || closing) return true;
            closing = true;
            var edit = inplace;
            try
            {
                if (post)
                {
                    object value = edit.EditValue;
                    if (!Equals(value, inplaceOld) && !(IsEmpty(value) && IsEmpty(inplaceOld)))
                    {
                        if (!view.RaiseValidatingEditor(ref value, out string error) || !WriteCell(inplaceRow, inplaceCol, value, out error))
                        {
                            if (inplaceRow < grid.Rows.Count) grid.Rows[inplaceRow].ErrorText = string.IsNullOrEmpty(error) ? "Invalid value" : error;
                            BeginInvoke(new Action(() => { if (inplace == edit) edit.Focus(); }));
                            return false;
                        }
                        if (inplaceRow < grid.Rows.Count) grid.Rows[inplaceRow].ErrorText = "";
                    }
                }
                inplace = null;
                view.ActiveEditor = null;
                edit.Parent?.Controls.Remove(edit);
                BeginInvoke(new Action(edit.Dispose));
                view.RaiseHiddenEditor();
                return true;
            }
            finally { closing = false; }
        }

        static bool IsEmpty(object v) { return v == null || v == DBNull.Value || (v is string s && s.Length == 0); }

        /// <summary>Writes a value (converted to the field's type) into a row and raises CellValueChanged.</summary>
        bool WriteCell(int rowIndex, int colIndex, object value, out string error)
        {
            error = null;
            var c = ColAt(colIndex);
            if (c == null) return false;
            var table = view.SourceTable;
            Type type = table != null && table.Columns.Contains(c.FieldName) ? table.Columns[c.FieldName].DataType : null;
            if (type != null)
            {
                try { value = ConvertTo(value, type); }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException) { error = ex.Message; return false; }
            }
            try { view.SetRowCellValue(Handle(rowIndex), c, value); }
            catch (Exception ex) when (ex is ArgumentException || ex is DataException) { error = ex.Message; return false; }
            footer.Invalidate();
            return true;
        }

        static object ConvertTo(object value, Type type)
        {
            if (IsEmpty(value)) return type == typeof(string) && value is string ? value : DBNull.Value;
            if (type.IsInstanceOfType(value)) return value;
            if (type == typeof(Guid)) return value is Guid ? value : new Guid(value.ToString());
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.CurrentCulture);
        }

        void ToggleCheck(int rowIndex, int colIndex)
        {
            if (!CanEdit(rowIndex, colIndex)) return;
            var c = ColAt(colIndex);
            object v = view.GetRowCellValue(Handle(rowIndex), c);
            WriteCell(rowIndex, colIndex, !(v is bool b && b), out _);
        }

        /// <summary>The "new row" bar: adds a row (InitNewRow) and opens the first editable cell.</summary>
        void AddRowAndEdit()
        {
            if (!CloseEditor(true)) return;
            view.AddNewRow();
            int h = view.FocusedRowHandle;
            if (h < 0 || h >= grid.Rows.Count) return;
            for (int ci = 0; ci < grid.Columns.Count; ci++)
                if (CanEdit(h, ci) && !(grid.Columns[ci] is DataGridViewCheckBoxColumn))
                {
                    try { grid.CurrentCell = grid.Rows[h].Cells[ci]; } catch (InvalidOperationException) { return; }
                    ShowEditor(null);
                    return;
                }
        }
        #endregion

        /// <summary>A click on a cell raises RowClick (Clicks 2 for a double click); unless a handler set
        /// Handled, a click on the focused cell opens its editor (a check box cell toggles).</summary>
        void OnCellClick(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            var r = e.ColumnIndex >= 0 ? grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false) : grid.GetRowDisplayRectangle(e.RowIndex, false);
            var oe = ToOwner(new MouseEventArgs(e.Button, e.Clicks, e.X + r.X, e.Y + r.Y, e.Delta));
            if (GridView != null)
            {
                var rc = new RowClickEventArgs(oe, Handle(e.RowIndex)) { HitInfo = HitTest(oe.Location) };
                GridView.RaiseRowClick(rc);
                if (rc.Handled || IsDisposed || view.display != this) return;
            }
            if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.Clicks > 1) return;
            if (grid.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn) { ToggleCheck(e.RowIndex, e.ColumnIndex); return; }
            var mode = view.OptionsBehavior.EditorShowMode;
            if (wasCurrent || mode == EditorShowMode.MouseDown || mode == EditorShowMode.MouseUp || mode == EditorShowMode.Click) ShowEditor(null);
        }

        void Wire()
        {
            grid.CurrentCellChanged += (s, e) =>
            {
                if (binding || grid.CurrentCell == null) return;
                view.SetFocusedRow(Handle(grid.CurrentCell.RowIndex), false);
                view.SetFocusedColumnFromDisplay(ColAt(grid.CurrentCell.ColumnIndex));
            };
            grid.RowValidating += (s, e) =>
            {
                if (binding || e.RowIndex >= view.RowCount) return;
                var drv = view.GetRow(e.RowIndex) as DataRowView;
                bool dirty = grid.IsCurrentRowDirty || (drv != null && (drv.IsEdit || drv.IsNew) && ColumnView.RowChanged(drv));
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
            grid.CellFormatting += OnCellFormatting;
            grid.CellPainting += OnCellPainting;
            grid.DataError += (s, e) =>
            {
                e.ThrowException = false;
                if (e.RowIndex >= 0 && e.RowIndex < grid.Rows.Count) grid.Rows[e.RowIndex].ErrorText = e.Exception?.Message ?? "";
            };
            grid.CellMouseDown += (s, e) =>
            {
                wasCurrent = grid.CurrentCell != null && grid.CurrentCell.RowIndex == e.RowIndex && grid.CurrentCell.ColumnIndex == e.ColumnIndex;
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    try { grid.CurrentCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex]; } catch (InvalidOperationException) { }
                }
            };
            grid.CellMouseClick += (s, e) => OnCellClick(e);
            grid.CellMouseDoubleClick += (s, e) => OnCellClick(e);
            grid.MouseClick += (s, e) =>
            {
                // A click on a master row's indicator opens or closes its detail, as the real grid's expand button
                // does (Mono raises no row-header events, only the grid's MouseClick).
                var ht = grid.HitTest(e.X, e.Y);
                if (e.Button != MouseButtons.Left || ht.Type != DataGridViewHitTestType.RowHeader || ht.RowIndex < 0 || ht.RowIndex >= view.RowCount || view.GetRelationCount(ht.RowIndex) == 0) return;
                if (view.GetMasterRowExpanded(ht.RowIndex)) view.CollapseMasterRow(ht.RowIndex); else view.ExpandMasterRow(ht.RowIndex);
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
                if (e.Handled) return;
                if (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Enter && grid.CurrentCell != null)) { e.Handled = true; ShowEditor(null); }
                else if (e.KeyCode == Keys.Space && grid.CurrentCell != null && grid.Columns[grid.CurrentCell.ColumnIndex] is DataGridViewCheckBoxColumn) { e.Handled = true; ToggleCheck(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex); }
            };
            grid.KeyUp += (s, e) => { view.RaiseKeyUp(e); Owner?.ForwardKeyUp(e); };
            grid.KeyPress += (s, e) =>
            {
                view.RaiseKeyPress(e);
                Owner?.ForwardKeyPress(e);
                if (!e.Handled && !char.IsControl(e.KeyChar) && grid.CurrentCell != null && !(grid.Columns[grid.CurrentCell.ColumnIndex] is DataGridViewCheckBoxColumn))
                {
                    e.Handled = true;
                    ShowEditor(e.KeyChar.ToString());
                }
            };
            grid.Scroll += (s, e) => CloseEditor(true);
            grid.ColumnWidthChanged += (s, e) => CloseEditor(true);
            grid.Enter += (s, e) => { Owner?.SetFocusedView(view); view.RaiseGotFocus(); };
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
            grid.Paint += (s, e) => { if (!binding && appliedOptions != OptionsSignature()) BeginInvokeSafe(() => { if (!binding) ApplyOptions(); }); };
            footer.Paint += OnFooterPaint;
            footer.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowViewMenu(ToOwnerFromFooter(e.Location)); };
        }

        Point ToOwnerFromFooter(Point p) { var owner = (Control)Owner ?? this; return owner.PointToClient(footer.PointToScreen(p)); }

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
                string text = view.RaiseCustomColumnDisplayText(h, c, value, ColumnView.CellText(c, value));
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
            using (var cache = new GraphicsCache(e.Graphics))
            {
                var app = new AppearanceObject();
                app.Assign(c.AppearanceHeader);
                app.Font = e.CellStyle.Font ?? grid.Font;
                var args = new ColumnHeaderCustomDrawEventArgs(cache, c, new GridColumnInfoArgs(cache, e.CellBounds, c), app);
                if (gv.RaiseCustomDrawColumnHeader(args)) e.Handled = true;
            }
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
