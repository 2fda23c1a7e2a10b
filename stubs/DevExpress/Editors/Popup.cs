// Stand-in for DevExpress XtraEditors.Popup (not served here): the drop-down windows of the popup
// editors, as borderless WinForms forms shown under the editor.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Drop-down window of a popup editor. A chosen value is handed back through ClosePopup.</summary>
    public class PopupBaseForm : Form
    {
        bool closing;
        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Padding = new Padding(1);
            BackColor = SystemColors.ControlDark;
        }
        public PopupBaseEdit OwnerEdit { get; private set; }
        public RepositoryItemPopupBase Properties { get { return OwnerEdit?.Properties; } }
        internal virtual Size DefaultPopupSize { get { return new Size(200, 160); } }
        /// <summary>Value picked in the window, handed to the editor when it closes with accept.</summary>
        public object ResultValue { get; protected set; }
        public bool HasResult { get; protected set; }

        /// <summary>Adds the window's own buttons (OK, Close, ...).</summary>
        protected internal virtual void SetupButtons() { }
        /// <summary>Shows the editor's current value in the window.</summary>
        protected internal virtual void LoadValue() { }

        internal void ResetResult() { ResultValue = null; HasResult = false; closing = false; }
        protected void Accept(object value)
        {
            ResultValue = value; HasResult = true;
            ClosePopup(true);
        }
        protected void ClosePopup(bool accept)
        {
            if (closing) return;
            closing = true;
            OwnerEdit?.ClosePopup(accept);
        }
        protected override void OnDeactivate(EventArgs e) { base.OnDeactivate(e); if (Visible) BeginInvoke((Action)(() => { if (Visible) ClosePopup(false); })); }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Escape) { ClosePopup(false); e.Handled = true; }
        }
    }

    /// <summary>List of a combo box's items.</summary>
    public class PopupListBoxForm : PopupBaseForm
    {
        protected readonly ListBox ListBox = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, BorderStyle = BorderStyle.None };
        readonly IList items;
        readonly bool byValue;
        public PopupListBoxForm(PopupBaseEdit ownerEdit, IList items) : this(ownerEdit, items, false) { }
        public PopupListBoxForm(PopupBaseEdit ownerEdit, IList items, bool byValue) : base(ownerEdit)
        {
            this.items = items; this.byValue = byValue;
            ListBox.MouseClick += (s, e) => Choose();
            ListBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { Choose(); e.Handled = true; } };
            Controls.Add(ListBox);
        }
        internal override Size DefaultPopupSize { get { return new Size(120, Math.Max(1, Math.Min(ListBox.Items.Count, 7)) * ListBox.ItemHeight + 4); } }
        protected internal override void LoadValue()
        {
            ListBox.Items.Clear();
            foreach (object o in items) ListBox.Items.Add(o);
            object v = OwnerEdit.EditValue;
            for (int i = 0; i < items.Count; i++)
                if (byValue ? Equals(((ImageComboBoxItem)items[i]).Value, v) : Equals(items[i], v)) { ListBox.SelectedIndex = i; break; }
        }
        void Choose()
        {
            if (ListBox.SelectedIndex < 0) return;
            object item = items[ListBox.SelectedIndex];
            Accept(byValue ? ((ImageComboBoxItem)item).Value : item);
        }
    }

    /// <summary>Rows of a lookup editor's DataSource in a grid, with a search box; a click or Enter
    /// picks the row's ValueMember.</summary>
    public class PopupLookUpGridForm : PopupBaseForm
    {
        protected readonly DataGridView Grid;
        protected readonly TextBox SearchBox;
        protected readonly FlowLayoutPanel ButtonsPanel;
        readonly BindingSource binding = new BindingSource();

        public PopupLookUpGridForm(LookUpEditBase ownerEdit) : base(ownerEdit)
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = true, BorderStyle = BorderStyle.None,
                BackgroundColor = SystemColors.Window,
            };
            SearchBox = new TextBox { Dock = DockStyle.Top };
            ButtonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft, BackColor = SystemColors.Control };
            Controls.Add(Grid);
            Controls.Add(SearchBox);
            Controls.Add(ButtonsPanel);
            SearchBox.TextChanged += (s, e) => ApplySearch(SearchBox.Text);
            SearchBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Down) { Grid.Focus(); e.Handled = true; }
                else if (e.KeyCode == Keys.Enter) { Choose(); e.Handled = true; }
            };
            Grid.CellClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            Grid.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { Choose(); e.Handled = true; } };
            Grid.DataBindingComplete += (s, e) => SetupColumns();
        }
        public new LookUpEditBase OwnerEdit { get { return (LookUpEditBase)base.OwnerEdit; } }
        public new RepositoryItemLookUpEditBase Properties { get { return OwnerEdit.Properties; } }
        internal override Size DefaultPopupSize { get { return new Size(360, 240); } }

        protected internal override void LoadValue()
        {
            binding.DataSource = Properties.DataSource;
            Grid.DataSource = binding;
            object row = Properties.GetRowByKeyValue(OwnerEdit.EditValue);
            int i = row == null ? -1 : binding.IndexOf(row);
            if (i >= 0 && i < Grid.Rows.Count) { Grid.ClearSelection(); Grid.Rows[i].Selected = true; Grid.CurrentCell = FirstVisibleCell(Grid.Rows[i]); }
        }
        static DataGridViewCell FirstVisibleCell(DataGridViewRow r) { foreach (DataGridViewCell c in r.Cells) if (c.Visible) return c; return null; }

        /// <summary>Which columns show, with what caption and width: Properties.Columns for a
        /// LookUpEdit, every field otherwise.</summary>
        protected virtual void SetupColumns()
        {
            // Only Visible, Caption and a Width over 20 are taken from each LookUpColumnInfo.
            // Other column settings the library honours, such as format string and alignment, have
            // no effect on this grid.
            if (Properties is RepositoryItemLookUpEdit l && l.Columns.Count > 0)
            {
                foreach (DataGridViewColumn gc in Grid.Columns)
                {
                    LookUpColumnInfo ci = l.Columns[gc.DataPropertyName];
                    gc.Visible = ci != null && ci.Visible;
                    if (ci != null) { gc.HeaderText = ci.Caption; if (ci.Width > 20) gc.Width = ci.Width; }
                }
            }
        }

        /// <summary>Puts text in the search box (as typed in the editor).</summary>
        public void SetSearchText(string text) { SearchBox.Text = text; SearchBox.Focus(); SearchBox.SelectionStart = SearchBox.Text.Length; }

        /// <summary>
        /// The library's LookUpEdit drop-down has no search box of its own. This one filters only
        /// when the BindingSource supports filtering, as over a DataTable or DataView; over a plain
        /// list, typed text changes nothing. A filter string the source rejects is dropped rather
        /// than thrown.
        /// </summary>
        protected virtual void ApplySearch(string text)
        {
            if (!binding.SupportsFiltering) return;
            if (string.IsNullOrEmpty(text)) { binding.RemoveFilter(); return; }
            var sb = new StringBuilder();
            string esc = text.Replace("'", "''").Replace("[", "[[]").Replace("%", "[%]").Replace("*", "[*]");
            foreach (DataGridViewColumn c in Grid.Columns)
            {
                if (!c.Visible || string.IsNullOrEmpty(c.DataPropertyName)) continue;
                if (sb.Length > 0) sb.Append(" OR ");
                sb.Append("Convert([").Append(c.DataPropertyName.Replace("]", "\\]")).Append("], 'System.String') LIKE '%").Append(esc).Append("%'");
            }
            try { binding.Filter = sb.ToString(); } catch (Exception ex) when (ex is EvaluateException || ex is SyntaxErrorException) { binding.RemoveFilter(); }
        }

        protected void Choose()
        {
            DataGridViewRow r = Grid.CurrentRow;
            if (r == null || r.DataBoundItem == null) return;
            Accept(RepositoryItemLookUpEditBase.GetRowValue(r.DataBoundItem, Properties.ValueMember));
        }
    }
}
