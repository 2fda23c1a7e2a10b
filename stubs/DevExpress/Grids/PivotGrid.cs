// Stand-in for DevExpress XtraPivotGrid and Data.PivotGrid (not served here): the pivot engine is not
// rebuilt. The control holds its fields and data source, hands back what it was given and shows the
// source rows in a plain read-only table; layouts are plain XML of its fields. Written from this
// project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data.PivotGrid;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraPivotGrid.Customization;

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Count, Sum, Min, Max, Average, StdDev, StdDevp, Var, Varp, Custom }

    /// <summary>Data saved by PivotGridControl.SavePivotGridToFile, read back as a table.</summary>
    public class PivotFileDataSource : IListSource
    {
        public PivotFileDataSource(string fileName)
        {
            FileName = fileName;
            var ds = new DataSet();
            ds.ReadXml(fileName, XmlReadMode.ReadSchema);
            Table = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
        public string FileName { get; private set; }
        public DataTable Table { get; private set; }
        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return Table.DefaultView; }
    }
}

namespace DevExpress.XtraPivotGrid.Customization
{
    public enum CustomizationFormStyle { Simple, Excel2007 }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotRowTotalsLocation { Near, Far, Tree }
    public enum PivotShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowOnlyInEditor }
    public enum PivotGridBestFitMode { Default, None, FieldValue, FieldHeader, Cell }
    public enum FieldFilterPopupMode { Default, Classic, Excel }
    public enum PivotGridMenuType { Header, HeaderArea, FieldValue, HeaderSummaries, Cell }

    public class PivotGridOptionsView
    {
        public PivotRowTotalsLocation RowTotalsLocation { get; set; } = PivotRowTotalsLocation.Far;
        public bool ShowRowTotals { get; set; } = true;
        public bool ShowColumnTotals { get; set; } = true;
        public bool ShowRowGrandTotals { get; set; } = true;
        public bool ShowColumnGrandTotals { get; set; } = true;
        public PivotShowButtonModeEnum ShowButtonMode { get; set; }
        public void ShowAllTotals() { ShowRowTotals = ShowColumnTotals = ShowRowGrandTotals = ShowColumnGrandTotals = true; }
        public void HideAllTotals() { ShowRowTotals = ShowColumnTotals = ShowRowGrandTotals = ShowColumnGrandTotals = false; }
    }
    public class PivotGridOptionsBehavior
    {
        public PivotGridBestFitMode BestFitMode { get; set; }
        public bool CopyToClipboardWithFieldValues { get; set; }
    }
    public class PivotGridOptionsFilterPopup { public FieldFilterPopupMode FieldFilterPopupMode { get; set; } }
    public class PivotGridOptionsPrint
    {
        public bool MergeRowFieldValues { get; set; } = true;
        public bool UsePrintAppearance { get; set; }
    }
    public class PivotGridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } }
    public class PivotGridOptionsCustomization { public CustomizationFormStyle CustomizationFormStyle { get; set; } }

    public class PivotGridField
    {
        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        string caption;
        public string Caption { get { return string.IsNullOrEmpty(caption) ? FieldName : caption; } set { caption = value; } }
        public PivotArea Area { get; set; } = PivotArea.FilterArea;
        public int AreaIndex { get; set; } = -1;
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 100;
        public PivotSummaryType SummaryType { get; set; } = PivotSummaryType.Sum;
        public FormatInfo ValueFormat { get; } = new FormatInfo();
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo TotalValueFormat { get; } = new FormatInfo();
        public FormatInfo TotalCellFormat { get; } = new FormatInfo();
        public object Tag { get; set; }
    }

    public class PivotGridFieldCollection : IEnumerable<PivotGridField>, IEnumerable
    {
        readonly List<PivotGridField> list = new List<PivotGridField>();
        public int Count { get { return list.Count; } }
        public PivotGridField this[int index] { get { return list[index]; } }
        public PivotGridField this[string fieldName] { get { return list.FirstOrDefault(f => f.FieldName == fieldName) ?? list.FirstOrDefault(f => f.Name == fieldName); } }
        public PivotGridField Add(string fieldName, PivotArea area) { var f = new PivotGridField(fieldName, area) { Name = "field" + fieldName }; list.Add(f); return f; }
        public void Add(PivotGridField field) { list.Add(field); }
        public void AddRange(PivotGridField[] fields) { list.AddRange(fields); }
        public void Remove(PivotGridField field) { list.Remove(field); }
        public void Clear() { list.Clear(); }
        public IEnumerator<PivotGridField> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class CustomizationFormShowingEventArgs : EventArgs
    {
        public CustomizationFormShowingEventArgs(Form form, Control parent) { CustomizationForm = form; ParentControl = parent; }
        public Form CustomizationForm { get; private set; }
        public Control ParentControl { get; set; }
        public bool Handled { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void CustomizationFormShowingEventHandler(object sender, CustomizationFormShowingEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(PivotGridMenuType menuType, DXPopupMenu menu, PivotArea area, Point point) { MenuType = menuType; Menu = menu; Area = area; Point = point; }
        public PivotGridMenuType MenuType { get; private set; }
        public DXPopupMenu Menu { get; private set; }
        public PivotArea Area { get; private set; }
        public PivotGridField Field { get; internal set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PivotGridMenuItemClickEventArgs : EventArgs
    {
        public PivotGridMenuItemClickEventArgs(PivotGridMenuType menuType, DXMenuItem item) { MenuType = menuType; Item = item; }
        public PivotGridMenuType MenuType { get; private set; }
        public DXMenuItem Item { get; private set; }
        public PivotArea Area { get; internal set; }
    }
    public delegate void PivotGridMenuItemClickEventHandler(object sender, PivotGridMenuItemClickEventArgs e);

    public class PivotGridControl : UserControl, ISupportInitialize
    {
        readonly DataGridView grid;
        object dataSource;
        int updateLock;

        public PivotGridControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
            grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, BackgroundColor = SystemColors.Window };
            Controls.Add(grid);
            Size = new Size(400, 300);
            grid.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowMenu(PointToClient(grid.PointToScreen(e.Location))); };
        }

        public UserLookAndFeel LookAndFeel { get; private set; }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsFilterPopup OptionsFilterPopup { get; } = new PivotGridOptionsFilterPopup();
        public PivotGridOptionsPrint OptionsPrint { get; } = new PivotGridOptionsPrint();
        public PivotGridOptionsSelection OptionsSelection { get; } = new PivotGridOptionsSelection();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public object DataSource { get { return dataSource; } set { dataSource = value; ShowData(); } }

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event PivotGridMenuItemClickEventHandler MenuItemClick;
        public event CustomizationFormShowingEventHandler ShowingCustomizationForm;

        public void BeginUpdate() { updateLock++; }
        public void EndUpdate() { if (updateLock > 0 && --updateLock == 0) ShowData(); }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The source rows as given (there is no pivot engine).</summary>
        void ShowData()
        {
            if (updateLock > 0) return;
            object src = dataSource;
            if (src is DataSet ds) src = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            grid.DataSource = src;
            foreach (DataGridViewColumn c in grid.Columns)
            {
                var f = Fields[c.DataPropertyName];
                if (f == null) continue;
                c.HeaderText = f.Caption;
                c.Width = Math.Max(5, f.Width);
                if (!string.IsNullOrEmpty(f.CellFormat.FormatString)) c.DefaultCellStyle.Format = f.CellFormat.FormatString;
            }
        }

        DataTable SourceTable()
        {
            if (dataSource is DataTable t) return t;
            if (dataSource is DataView v) return v.ToTable();
            if (dataSource is DataSet ds && ds.Tables.Count > 0) return ds.Tables[0];
            if (dataSource is PivotFileDataSource f) return f.Table;
            return null;
        }

        void ShowMenu(Point pt)
        {
            var menu = new DXPopupMenu();
            // This stub always raises PopupMenuShowing with the HeaderArea menu type and the
            // FilterArea area, wherever the right click lands, and it leaves Field null. The menu
            // starts empty, so nothing shows unless a handler adds items. DevExpress takes the
            // menu type and area from the clicked element and fills the menu with its own default
            // items.
            var e = new PopupMenuShowingEventArgs(PivotGridMenuType.HeaderArea, menu, PivotArea.FilterArea, pt);
            PopupMenuShowing?.Invoke(this, e);
            if (!e.Allow || menu.Items.Count == 0) return;
            foreach (DXMenuItem item in menu.Items)
            {
                var captured = item;
                item.Click += (s, a) => MenuItemClick?.Invoke(this, new PivotGridMenuItemClickEventArgs(e.MenuType, captured) { Area = e.Area });
            }
            menu.ShowPopup(this, pt);
        }

        /// <summary>Lists the fields with check boxes for their visibility.</summary>
        public void FieldsCustomization()
        {
            // The stub's field list only toggles each field's Visible flag. DevExpress's
            // customization form also lets the user drag fields between the row, column, filter
            // and data areas.
            var form = new Form { Text = "Field List", Size = new Size(260, 360), FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent };
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var f in Fields) list.Items.Add(f.Caption, f.Visible);
            list.ItemCheck += (s, e) => { Fields[e.Index].Visible = e.NewValue == CheckState.Checked; };
            form.Controls.Add(list);
            var e2 = new CustomizationFormShowingEventArgs(form, this);
            ShowingCustomizationForm?.Invoke(this, e2);
            if (e2.Cancel || e2.Handled) { form.Dispose(); return; }
            form.FormClosed += (s, e) => form.Dispose();
            form.Show(FindForm());
        }

        #region layout, files, export
        XDocument LayoutXml()
        {
            return new XDocument(new XElement("PivotGrid",
                Fields.Select(f => new XElement("Field", new XAttribute("FieldName", f.FieldName), new XAttribute("Caption", f.Caption ?? ""), new XAttribute("Area", f.Area),
                    new XAttribute("AreaIndex", f.AreaIndex), new XAttribute("Visible", f.Visible), new XAttribute("Width", f.Width), new XAttribute("SummaryType", f.SummaryType)))));
        }
        void ApplyLayout(XDocument doc)
        {
            if (doc.Root == null) return;
            foreach (var x in doc.Root.Elements("Field"))
            {
                string name = (string)x.Attribute("FieldName") ?? "";
                var f = Fields[name] ?? Fields.Add(name, PivotArea.FilterArea);
                f.Caption = (string)x.Attribute("Caption") ?? f.Caption;
                if (Enum.TryParse((string)x.Attribute("Area"), out PivotArea area)) f.Area = area;
                f.AreaIndex = (int?)x.Attribute("AreaIndex") ?? f.AreaIndex;
                f.Visible = (bool?)x.Attribute("Visible") ?? f.Visible;
                f.Width = (int?)x.Attribute("Width") ?? f.Width;
                if (Enum.TryParse((string)x.Attribute("SummaryType"), out PivotSummaryType st)) f.SummaryType = st;
            }
            ShowData();
        }
        public void SaveLayoutToStream(Stream stream) { LayoutXml().Save(stream); }
        public void RestoreLayoutFromStream(Stream stream) { ApplyLayout(XDocument.Load(stream)); }

        /// <summary>Writes the source data (with its schema) so PivotFileDataSource can read it back.</summary>
        public void SavePivotGridToFile(string path, bool compress)
        {
            // The compress argument is ignored in this stub, and the file is the plain source
            // table written as DataSet XML with its schema. DevExpress's SavePivotGridToFile
            // writes its own pivot data file, compressed when compress is true.
            var table = SourceTable()?.Copy() ?? new DataTable("Pivot");
            if (string.IsNullOrEmpty(table.TableName)) table.TableName = "Pivot";
            var ds = new DataSet("PivotGrid");
            ds.Tables.Add(table);
            ds.WriteXml(path, XmlWriteMode.WriteSchema);
        }

        List<string[]> ExportTable()
        {
            var rows = new List<string[]>();
            var cols = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            rows.Add(cols.Select(c => c.HeaderText).ToArray());
            foreach (DataGridViewRow r in grid.Rows) rows.Add(cols.Select(c => Convert.ToString(r.Cells[c.Index].FormattedValue)).ToArray());
            return rows;
        }
        public void ExportToXlsx(string filePath) { DevExpress.XtraGrid.GridExport.WriteSpreadsheetXml(filePath, ExportTable(), "Pivot"); }
        /// <summary>The PDF engine is not part of the stand-in: nothing is written.</summary>
        public void ExportToPdf(string filePath) { }
        /// <summary>The printing engine is not part of the stand-in: the preview is plain.</summary>
        public void ShowPrintPreview() { DevExpress.XtraPrinting.PrintingSystemBase.ShowPreview(Name, ExportTable()); }
        #endregion
    }
}
