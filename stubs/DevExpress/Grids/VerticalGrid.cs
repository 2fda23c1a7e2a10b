// Stand-in for DevExpress XtraVerticalGrid (not served here): a grid of one record (VGridControl) and a
// property grid, written from this project's callers. Each visible editor row is shown as a caption
// beside an editor made from the row's RowEdit (a text editor when none); edits are written into the
// focused record and raise CellValueChanged.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public enum LayoutViewStyle { BandsView, SingleRecordView, MultiRecordView }

    public class VGridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool AutoFocusNewRecord { get; set; }
        public bool UseEnterAsTab { get; set; }
    }
    public class VGridOptionsView
    {
        public bool AutoScaleBands { get; set; }
        public bool ShowButtons { get; set; } = true;
        public bool ShowRootCategories { get; set; } = true;
    }

    /// <summary>The appearances of a vertical grid's parts.</summary>
    public class VGridAppearanceCollection : IEnumerable<AppearanceObject>
    {
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public IEnumerator<AppearanceObject> GetEnumerator() { return new[] { RecordValue, RowHeaderPanel, Category, FocusedRow }.AsEnumerable().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The rows of a vertical grid, found by name.</summary>
    public class VGridRows : IEnumerable<BaseRow>, IEnumerable
    {
        readonly List<BaseRow> list = new List<BaseRow>();
        readonly VGridControlBase owner;
        public VGridRows(VGridControlBase owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public BaseRow this[int index] { get { return list[index]; } }
        public BaseRow this[string name] { get { return list.FirstOrDefault(r => r.Name == name); } }
        public void Add(BaseRow row) { row.Grid = owner; list.Add(row); owner.OnRowsChanged(); }
        public void AddRange(BaseRow[] rows) { foreach (var r in rows) { r.Grid = owner; list.Add(r); } owner.OnRowsChanged(); }
        public void Remove(BaseRow row) { list.Remove(row); owner.OnRowsChanged(); }
        public void Clear() { list.Clear(); owner.OnRowsChanged(); }
        public IEnumerator<BaseRow> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>Common part of the vertical grid and the property grid.</summary>
    public class VGridControlBase : UserControl, ISupportInitialize
    {
        readonly TableLayoutPanel table;
        readonly Dictionary<BaseEdit, EditorRow> editors = new Dictionary<BaseEdit, EditorRow>();
        int updateLock;
        bool filling;

        public VGridControlBase()
        {
            Rows = new VGridRows(this);
            LookAndFeel = new UserLookAndFeel(this);
            table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60));
            Controls.Add(table);
            Size = new Size(300, 200);
        }

        public VGridRows Rows { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public VGridOptionsBehavior OptionsBehavior { get; } = new VGridOptionsBehavior();
        public VGridOptionsView OptionsView { get; } = new VGridOptionsView();
        public VGridAppearanceCollection Appearance { get; } = new VGridAppearanceCollection();
        /// <summary>
        /// LayoutStyle is only stored here, and this stub always shows the focused record alone,
        /// whereas DevExpress shows several records side by side in BandsView and MultiRecordView.
        /// </summary>
        public LayoutViewStyle LayoutStyle { get; set; } = LayoutViewStyle.BandsView;
        /// <summary>
        /// Setting FocusedRecord does not reload the editors in this stub. They keep the previous
        /// record's values until the rows change or LayoutChanged is called, yet later edits are
        /// written to the newly focused record. In DevExpress the grid shows the newly focused
        /// record at once.
        /// </summary>
        public int FocusedRecord { get; set; }
        public int FocusedRecordCellIndex { get; set; }
        /// <summary>The editor that has the focus, or null.</summary>
        public BaseEdit ActiveEditor { get; private set; }

        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler ShownEditor;

        #region records
        internal virtual IList Records() { return null; }
        internal object Record(int index) { var l = Records(); return l != null && index >= 0 && index < l.Count ? l[index] : null; }

        internal object GetCellValue(BaseRow row, int recordIndex)
        {
            object r = Record(recordIndex);
            string field = row?.Properties.FieldName;
            if (r == null || string.IsNullOrEmpty(field)) return null;
            if (r is DataRowView drv) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            return TypeDescriptor.GetProperties(r)[field]?.GetValue(r);
        }

        internal void SetCellValue(BaseRow row, int recordIndex, object value)
        {
            object r = Record(recordIndex);
            string field = row?.Properties.FieldName;
            if (r == null || string.IsNullOrEmpty(field)) return;
            if (r is DataRowView drv)
            {
                if (!drv.Row.Table.Columns.Contains(field)) return;
                object v = value ?? DBNull.Value;
                if (v is string s && drv.Row.Table.Columns[field].DataType != typeof(string) && s.Length == 0) v = DBNull.Value;
                // A value the column can't hold is refused: the record keeps its value, the editor its text.
                try { drv.Row[field] = v; } catch (ArgumentException) { return; }
            }
            else
            {
                var p = TypeDescriptor.GetProperties(r)[field];
                if (p == null || p.IsReadOnly) return;
                p.SetValue(r, value);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(row, recordIndex, value));
        }
        #endregion

        #region display
        internal void OnRowsChanged() { if (updateLock == 0) FillEditors(); }
        public void BeginUpdate() { updateLock++; }
        public void EndUpdate() { if (updateLock > 0 && --updateLock == 0) FillEditors(); }
        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas DevExpress controls hold back
        /// layout updates between them. Here each row added or changed during initialization
        /// rebuilds all editors at once.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void LayoutChanged() { FillEditors(); }

        /// <summary>One caption/editor pair per visible editor row.</summary>
        internal void FillEditors()
        {
            filling = true;
            table.SuspendLayout();
            try
            {
                foreach (Control c in table.Controls.Cast<Control>().ToList()) c.Dispose();
                table.Controls.Clear();
                table.RowStyles.Clear();
                editors.Clear();
                ActiveEditor = null;
                int i = 0;
                // Rows are flat in this stub: a CategoryRow is only a bold caption line, and the
                // rows after it are not nested under it. In DevExpress a category holds its rows
                // in ChildRows and can be collapsed.
                foreach (var row in Rows)
                {
                    if (!row.Visible) continue;
                    if (row is CategoryRow)
                    {
                        if (!OptionsView.ShowRootCategories) continue;
                        var l = new Label { Text = row.Properties.Caption, Font = new Font(Font, FontStyle.Bold), AutoSize = true };
                        table.Controls.Add(l, 0, i);
                        table.SetColumnSpan(l, 2);
                        i++;
                        continue;
                    }
                    var label = new Label { Text = row.Properties.Caption, AutoSize = true, Anchor = AnchorStyles.Left };
                    if (!row.Appearance.BackColor.IsEmpty) label.BackColor = row.Appearance.BackColor;
                    RepositoryItem item = row.Properties.RowEdit;
                    BaseEdit edit = item?.CreateEditor() ?? new TextEdit();
                    edit.Dock = DockStyle.Fill;
                    if (!ReferenceEquals(Appearance.RecordValue.Font, Control.DefaultFont)) edit.Font = Appearance.RecordValue.Font;
                    edit.Enabled = row.Enabled && OptionsBehavior.Editable && !row.Properties.ReadOnly;
                    object value = GetCellValue(row, FocusedRecord);
                    edit.EditValue = value;
                    edit.ToolTip = row.Properties.ToolTip;
                    editors[edit] = (EditorRow)row;
                    edit.EditValueChanged += OnEditValueChanged;
                    edit.Enter += (s, e) => { ActiveEditor = (BaseEdit)s; ShownEditor?.Invoke(this, EventArgs.Empty); };
                    edit.Leave += (s, e) => ActiveEditor = null;
                    edit.KeyUp += (s, e) => OnKeyUp(e);
                    edit.KeyDown += (s, e) => OnKeyDown(e);
                    table.Controls.Add(label, 0, i);
                    table.Controls.Add(edit, 1, i);
                    i++;
                }
                table.RowCount = i + 1;
                for (int r = 0; r < i; r++) table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            }
            finally { table.ResumeLayout(); filling = false; }
        }

        void OnEditValueChanged(object sender, EventArgs e)
        {
            if (filling || !(sender is BaseEdit edit) || !editors.TryGetValue(edit, out var row)) return;
            SetCellValue(row, FocusedRecord, edit.EditValue);
        }
        #endregion
    }

    /// <summary>Shows the fields of the focused record of its data source as rows.</summary>
    public class VGridControl : VGridControlBase
    {
        object dataSource;
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (Rows.Count == 0 && value != null) RetrieveFields(); else FillEditors();
            }
        }
        public string DataMember { get; set; } = "";

        internal override IList Records()
        {
            object src = dataSource;
            if (src is DataSet ds) src = !string.IsNullOrEmpty(DataMember) && ds.Tables.Contains(DataMember) ? ds.Tables[DataMember] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (src is DataTable dt) return dt.DefaultView;
            if (src is IListSource ls) return ls.GetList();
            return src as IList;
        }

        /// <summary>Creates one editor row per field, named "row" + field name ("@" written as "_").</summary>
        public void RetrieveFields()
        {
            BeginUpdate();
            try
            {
                Rows.Clear();
                IList records = Records();
                IEnumerable<string> fields = records is DataView dv ? dv.Table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)
                    : records != null && records.Count > 0 ? TypeDescriptor.GetProperties(records[0]).Cast<PropertyDescriptor>().Select(p => p.Name) : Enumerable.Empty<string>();
                foreach (var f in fields)
                {
                    var row = new EditorRow(f) { Name = ("row" + f).Replace("@", "_") };
                    row.Properties.Caption = f;
                    Rows.Add(row);
                }
            }
            finally { EndUpdate(); }
        }
    }

    /// <summary>Shows the properties of SelectedObject as rows.</summary>
    public class PropertyGridControl : VGridControlBase
    {
        object selected;
        /// <summary>
        /// Setting SelectedObject here only redraws the current rows, so no rows appear until
        /// RetrieveFields is called. The DevExpress property grid builds its rows from the object
        /// itself.
        /// </summary>
        public object SelectedObject { get { return selected; } set { selected = value; FillEditors(); } }
        internal override IList Records() { return selected == null ? null : new[] { selected }; }
        /// <summary>
        /// Rows are created flat in descriptor order with no category rows, whereas the DevExpress
        /// property grid groups properties under their Category attribute.
        /// </summary>
        public void RetrieveFields()
        {
            BeginUpdate();
            Rows.Clear();
            if (selected != null)
                foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(selected))
                    if (p.IsBrowsable) { var r = new EditorRow(p.Name) { Name = "row" + p.Name }; r.Properties.Caption = p.DisplayName; Rows.Add(r); }
            EndUpdate();
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        internal BaseRow Row;
        string caption;
        RepositoryItem rowEdit;
        public string FieldName { get; set; } = "";
        public string Caption { get { return string.IsNullOrEmpty(caption) ? FieldName : caption; } set { caption = value; Row?.Changed(); } }
        public string ToolTip { get; set; } = "";
        public bool ReadOnly { get; set; }
        public Padding Padding { get; set; }
        public object Value { get { return Row?.Grid?.GetCellValue(Row, Row.Grid.FocusedRecord); } set { Row?.Grid?.SetCellValue(Row, Row.Grid.FocusedRecord, value); } }
        public RepositoryItem RowEdit { get { return rowEdit; } set { rowEdit = value; Row?.Changed(); } }
    }

    public class VGridOptionsRow
    {
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public abstract class BaseRow
    {
        bool visible = true, enabled = true;
        protected BaseRow() { Properties = new RowProperties { Row = this }; }
        public string Name { get; set; } = "";
        public RowProperties Properties { get; private set; }
        public VGridOptionsRow OptionsRow { get; } = new VGridOptionsRow();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public object Tag { get; set; }
        public VGridControlBase Grid { get; internal set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        internal void Changed() { Grid?.OnRowsChanged(); }
    }

    public class EditorRow : BaseRow
    {
        public EditorRow() { }
        public EditorRow(string fieldName) { Properties.FieldName = fieldName; }
    }

    public class CategoryRow : BaseRow
    {
        public CategoryRow() { }
        public CategoryRow(string caption) { Properties.Caption = caption; }
    }
}

namespace DevExpress.XtraVerticalGrid.Events
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(BaseRow row, int recordIndex, object value) { Row = row; RecordIndex = recordIndex; Value = value; }
        public BaseRow Row { get; private set; }
        public int RecordIndex { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

}
