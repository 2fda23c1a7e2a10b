// Stand-in for DevExpress XtraEditors grid lookups (not served here): GridLookUpEdit and
// SearchLookUpEdit drop down a GridControl showing Properties.View over Properties.DataSource
// (the search lookup with a search box); a clicked row (or Enter) sets EditValue to its
// ValueMember. The View is shared by the repository item and the editors made from it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public enum GridLookUpSearchMode { AutoFilter, AutoComplete, AutoSearch }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        GridView view;
        public new GridLookUpSearchMode SearchMode { get; set; }
        public RepositoryItemGridLookUpEditBase() { view = new GridView(); }
        /// <summary>The grid view shown in the drop-down.</summary>
        public GridView View { get { return view; } }
        public BaseView PopupView { get { return view; } set { if (value is GridView g) view = g; } }
        /// <summary>Makes the view's columns from the data source's fields.</summary>
        public void PopulateViewColumns()
        {
            view.Columns.Clear();
            if (DataSource != null) view.PopulateColumns(DataSource);
        }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemGridLookUpEditBase g) { view = g.view; SearchMode = g.SearchMode; }
        }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public bool ShowClearButton { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors
{
    public class GridLookUpEditBase : LookUpEditBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEditBase Properties { get { return base.Properties as RepositoryItemGridLookUpEditBase; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupGridLookUpEditForm(this); }
    }

    public class GridLookUpEdit : GridLookUpEditBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemGridLookUpEdit Properties { get { return base.Properties as RepositoryItemGridLookUpEdit; } }
    }

    public class SearchLookUpEdit : GridLookUpEditBase
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSearchLookUpEdit Properties { get { return base.Properties as RepositoryItemSearchLookUpEdit; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupSearchLookUpEditForm(this); }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Drop-down of a grid lookup: a GridControl with the item's View over its DataSource.</summary>
    public class PopupGridLookUpEditForm : PopupBaseForm
    {
        protected readonly GridControl Grid;
        protected readonly FlowLayoutPanel ButtonsPanel;
        public PopupGridLookUpEditForm(GridLookUpEditBase ownerEdit) : base(ownerEdit)
        {
            Grid = new GridControl { Dock = DockStyle.Fill };
            ButtonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, BackColor = SystemColors.Control };
            Controls.Add(Grid);
            Controls.Add(ButtonsPanel);
            // The popup is made before QueryPopUp/Popup run, so their handlers find View.GridControl set.
            AttachView();
        }
        public new GridLookUpEditBase OwnerEdit { get { return (GridLookUpEditBase)base.OwnerEdit; } }

        /// <summary>A button a subclass puts on the form goes into the button row under the grid.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Button b && ButtonsPanel != null) { b.AutoSize = true; b.Parent = ButtonsPanel; }
        }
        public new RepositoryItemGridLookUpEditBase Properties { get { return OwnerEdit.Properties; } }
        internal override Size DefaultPopupSize { get { return new Size(420, 260); } }
        GridView attached;

        void AttachView()
        {
            GridView view = Properties.View;
            if (attached == view) return;
            if (attached != null) { attached.RowClick -= OnRowClick; attached.KeyDown -= OnViewKeyDown; }
            attached = view;
            Grid.MainView = view;
            view.RowClick += OnRowClick;
            view.KeyDown += OnViewKeyDown;
        }

        protected internal override void LoadValue()
        {
            AttachView();
            Grid.DataSource = Properties.DataSource;
            GridView view = Properties.View;
            if (view.Columns.Count == 0 && Properties.DataSource != null) view.PopulateColumns(Properties.DataSource);
            object key = OwnerEdit.EditValue;
            for (int h = 0; h < view.RowCount; h++)
            {
                object v = RepositoryItemLookUpEditBase.GetRowValue(view.GetRow(h), Properties.ValueMember);
                if (key != null && (Equals(v, key) || (v != null && v.ToString() == key.ToString()))) { view.FocusedRowHandle = h; break; }
            }
        }

        void OnRowClick(object sender, RowClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left && attached.IsValidRowHandle(e.RowHandle)) { e.Handled = true; Choose(e.RowHandle); }
        }
        void OnViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && attached.IsValidRowHandle(attached.FocusedRowHandle)) { Choose(attached.FocusedRowHandle); e.Handled = true; }
        }
        protected void Choose(int rowHandle)
        {
            Accept(RepositoryItemLookUpEditBase.GetRowValue(attached.GetRow(rowHandle), Properties.ValueMember));
        }
        protected void ChooseFocused() { if (attached.IsValidRowHandle(attached.FocusedRowHandle)) Choose(attached.FocusedRowHandle); }

        protected override void Dispose(bool disposing)
        {
            if (disposing && attached != null) { attached.RowClick -= OnRowClick; attached.KeyDown -= OnViewKeyDown; }
            base.Dispose(disposing);
        }
    }

    /// <summary>Drop-down of a SearchLookUpEdit: the grid plus a search box filtering its visible columns.</summary>
    public class PopupSearchLookUpEditForm : PopupGridLookUpEditForm
    {
        protected readonly TextBox SearchBox = new TextBox { Dock = DockStyle.Top };
        string baseFilter;
        public PopupSearchLookUpEditForm(SearchLookUpEdit ownerEdit) : base(ownerEdit)
        {
            Controls.Add(SearchBox);
            SearchBox.TextChanged += (s, e) => ApplySearch(SearchBox.Text);
            SearchBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter) { ChooseFocused(); e.Handled = true; }
                else if (e.KeyCode == Keys.Down) { Grid.Focus(); e.Handled = true; }
            };
        }
        public new SearchLookUpEdit OwnerEdit { get { return (SearchLookUpEdit)base.OwnerEdit; } }

        /// <summary>Adds the Clear and Close buttons under the grid.</summary>
        protected internal override void SetupButtons()
        {
            if (close != null) return;
            close = new Button { Text = "Close", AutoSize = true };
            close.Click += (s, e) => ClosePopup(false);
            ButtonsPanel.Controls.Add(close);
            ButtonsPanel.Controls.SetChildIndex(close, 0);
            if (OwnerEdit.Properties.ShowClearButton)
            {
                var clear = new Button { Text = "Clear", AutoSize = true };
                clear.Click += (s, e) => Accept(null);
                ButtonsPanel.Controls.Add(clear);
                ButtonsPanel.Controls.SetChildIndex(clear, 1);
            }
        }
        Button close;

        /// <summary>
        /// The library's SearchLookUpEdit applies typed text through the view's find panel and
        /// leaves ActiveFilterString alone. Here the text becomes a LIKE test on every visible
        /// column, converted to string, joined with OR. That test is ANDed with the filter that was
        /// active when typing began, and the result is written into ActiveFilterString itself.
        /// Clearing the text puts the saved filter back and forgets it, so a filter set by other
        /// code during a search is overwritten at the next keystroke.
        /// </summary>
        void ApplySearch(string text)
        {
            GridView view = Properties.View;
            if (baseFilter == null) baseFilter = view.ActiveFilterString ?? "";
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(text))
            {
                string esc = text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
                foreach (GridColumn c in view.VisibleColumns)
                {
                    if (string.IsNullOrEmpty(c.FieldName)) continue;
                    if (sb.Length > 0) sb.Append(" OR ");
                    sb.Append("Convert([").Append(c.FieldName.Replace("]", "\\]")).Append("], 'System.String') LIKE '%").Append(esc).Append("%'");
                }
            }
            string filter = sb.Length == 0 ? baseFilter : baseFilter.Length == 0 ? sb.ToString() : "(" + baseFilter + ") AND (" + sb + ")";
            view.ActiveFilterString = filter;
            if (string.IsNullOrEmpty(text)) baseFilter = null;
        }
        protected internal override void LoadValue() { SearchBox.Text = ""; base.LoadValue(); SearchBox.Focus(); }
    }
}
