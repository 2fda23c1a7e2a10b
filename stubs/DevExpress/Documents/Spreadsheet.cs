// Stand-in for DevExpress Spreadsheet (not served here): a plain workbook model written from this project's
// callers (WBookExt). A workbook is a list of sheets of cells holding values and formula text; defined names
// map to cell ranges. There is no calculation engine: formulas are kept as text beside the last stored value.
// LoadDocument/SaveDocument use a small XML format of its own for every DocumentFormat:
//   <Workbook><Worksheet Name="Sheet1" Protected="true">
//     <Cell Ref="B2" Type="s|n|b|d" Value="..." Formula="..." Locked="false"/>
//     <Merge Ref="B2:D2"/> <DefinedName Name="EntryFormCD" Ref="B2"/>
//   </Worksheet></Workbook>
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace DevExpress.Spreadsheet
{
    public enum DocumentFormat { Undefined, OpenXml, Xlsx = OpenXml, Xls, Csv, Text }

    /// <summary>A cell's value: empty, text, number, boolean or date.</summary>
    public sealed class CellValue
    {
        public static readonly CellValue Empty = new CellValue(null);
        readonly object value;
        CellValue(object value) { this.value = value; }

        public bool IsEmpty { get { return value == null; } }
        public bool IsText { get { return value is string; } }
        public bool IsNumeric { get { return value is double; } }
        public bool IsBoolean { get { return value is bool; } }
        public bool IsDateTime { get { return value is DateTime; } }
        public string TextValue { get { return value as string; } }
        public double NumericValue { get { return value is double ? (double)value : 0d; } }
        public bool BooleanValue { get { return value is bool && (bool)value; } }
        public DateTime DateTimeValue { get { return value is DateTime ? (DateTime)value : DateTime.MinValue; } }

        public static CellValue FromObject(object value)
        {
            if (value == null || value is DBNull) return Empty;
            if (value is CellValue) return (CellValue)value;
            if (value is string || value is bool || value is DateTime) return new CellValue(value);
            if (value is Guid) return new CellValue(value.ToString());
            if (value is IConvertible) return new CellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            return new CellValue(value.ToString());
        }
        public static implicit operator CellValue(string value) { return FromObject(value); }
        public static implicit operator CellValue(double value) { return new CellValue(value); }
        public static implicit operator CellValue(int value) { return new CellValue((double)value); }
        public static implicit operator CellValue(bool value) { return new CellValue(value); }
        public static implicit operator CellValue(DateTime value) { return new CellValue(value); }

        internal object RawValue { get { return value; } }
        public override string ToString()
        {
            if (value is double) return ((double)value).ToString(CultureInfo.CurrentCulture);
            if (value is DateTime) return ((DateTime)value).ToString(CultureInfo.CurrentCulture);
            return value == null ? string.Empty : value.ToString();
        }
        public override bool Equals(object obj) { var o = obj as CellValue; return o != null && Equals(o.value, value); }
        public override int GetHashCode() { return value == null ? 0 : value.GetHashCode(); }

        /// <summary>What a typed-in text becomes: a number when it reads as one, else text.</summary>
        internal static CellValue FromEditorText(string text)
        {
            double d;
            if (string.IsNullOrEmpty(text)) return Empty;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return new CellValue(d);
            return new CellValue(text);
        }
    }

    public class Protection
    {
        readonly Cell cell;
        bool locked = true, hidden;
        internal Protection(Cell cell) { this.cell = cell; }
        public bool Locked { get { return locked; } set { locked = value; cell.Attach(); } }
        public bool Hidden { get { return hidden; } set { hidden = value; cell.Attach(); } }
    }

    /// <summary>A rectangle of cells on one sheet (row and column indexes from 0).</summary>
    public class CellRange : IEnumerable<Cell>
    {
        internal CellRange(Worksheet sheet, int top, int left, int bottom, int right)
        {
            Worksheet = sheet;
            TopRowIndex = Math.Min(top, bottom); BottomRowIndex = Math.Max(top, bottom);
            LeftColumnIndex = Math.Min(left, right); RightColumnIndex = Math.Max(left, right);
        }
        public Worksheet Worksheet { get; private set; }
        public int TopRowIndex { get; private set; }
        public int BottomRowIndex { get; private set; }
        public int LeftColumnIndex { get; private set; }
        public int RightColumnIndex { get; private set; }
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }

        /// <summary>The cells of the range that hold something (value, formula, protection), row by row.</summary>
        public IEnumerable<Cell> ExistingCells
        {
            get { return Worksheet.ExistingCellsIn(this); }
        }
        /// <summary>The value of the top-left cell; setting it sets every cell of the range.</summary>
        public virtual CellValue Value
        {
            get { return Worksheet.GetCell(TopRowIndex, LeftColumnIndex).Value; }
            set { foreach (var c in this) c.Value = value; }
        }
        public bool IsIntersecting(CellRange other)
        {
            return other != null && other.Worksheet == Worksheet
                && other.TopRowIndex <= BottomRowIndex && other.BottomRowIndex >= TopRowIndex
                && other.LeftColumnIndex <= RightColumnIndex && other.RightColumnIndex >= LeftColumnIndex;
        }
        public string GetReferenceA1()
        {
            string a = RangeRef.Format(TopRowIndex, LeftColumnIndex);
            return RowCount == 1 && ColumnCount == 1 ? a : a + ":" + RangeRef.Format(BottomRowIndex, RightColumnIndex);
        }
        public IEnumerator<Cell> GetEnumerator()
        {
            for (int r = TopRowIndex; r <= BottomRowIndex; r++)
                for (int c = LeftColumnIndex; c <= RightColumnIndex; c++)
                    yield return Worksheet.GetCell(r, c);
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public override bool Equals(object obj)
        {
            var o = obj as CellRange;
            return o != null && o.Worksheet == Worksheet && o.TopRowIndex == TopRowIndex && o.BottomRowIndex == BottomRowIndex
                && o.LeftColumnIndex == LeftColumnIndex && o.RightColumnIndex == RightColumnIndex;
        }
        public override int GetHashCode() { return (TopRowIndex * 397) ^ (LeftColumnIndex * 31) ^ (BottomRowIndex * 7) ^ RightColumnIndex; }
        public override string ToString() { return GetReferenceA1(); }
    }

    public class Cell : CellRange
    {
        CellValue value = CellValue.Empty;
        string formula;
        internal bool Attached;
        internal Cell(Worksheet sheet, int row, int column) : base(sheet, row, column, row, column)
        {
            Protection = new Protection(this);
        }
        public int RowIndex { get { return TopRowIndex; } }
        public int ColumnIndex { get { return LeftColumnIndex; } }
        public Protection Protection { get; private set; }
        public override CellValue Value
        {
            get { return value; }
            set { this.value = value ?? CellValue.Empty; Attach(); Worksheet.Workbook.OnCellChanged(this); }
        }
        /// <summary>Formula text (no calculation here): kept and handed back.</summary>
        public string Formula
        {
            get { return formula; }
            set { formula = value; Attach(); Worksheet.Workbook.OnCellChanged(this); }
        }
        /// <summary>
        /// There are no number formats in this stub, so DisplayText is the value's ToString in the
        /// current culture, while DevExpress gives the text as the cell's number format shows it.
        /// </summary>
        public string DisplayText { get { return value.ToString(); } }
        public bool IsMerged { get { return GetMergedRanges().Count > 0; } }
        public IList<CellRange> GetMergedRanges()
        {
            return Worksheet.MergedRanges.Where(m => m.IsIntersecting(this)).ToList();
        }
        internal void Attach() { if (!Attached) Worksheet.AttachCell(this); }
    }

    public class DefinedName
    {
        internal DefinedName(string name, CellRange range) { Name = name; Range = range; }
        public string Name { get; private set; }
        public CellRange Range { get; set; }
        public string RefersTo { get { return "=" + Range.Worksheet.Name + "!" + Range.GetReferenceA1(); } }
    }

    public class DefinedNameCollection : IEnumerable<DefinedName>
    {
        readonly Worksheet sheet;
        readonly List<DefinedName> items = new List<DefinedName>();
        internal DefinedNameCollection(Worksheet sheet) { this.sheet = sheet; }
        public int Count { get { return items.Count; } }
        public DefinedName this[int index] { get { return items[index]; } }
        /// <summary>The name (case-insensitive), or null when the sheet has no such name.</summary>
        public DefinedName GetDefinedName(string name)
        {
            return items.FirstOrDefault(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase));
        }
        public DefinedName Add(string name, string reference)
        {
            var d = new DefinedName(name, sheet.Range[reference]);
            items.RemoveAll(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            items.Add(d);
            return d;
        }
        public bool Remove(string name) { return items.RemoveAll(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)) > 0; }
        public IEnumerator<DefinedName> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class WorksheetView
    {
        bool showHeadings = true;
        readonly Worksheet sheet;
        internal WorksheetView(Worksheet sheet) { this.sheet = sheet; }
        public bool ShowHeadings { get { return showHeadings; } set { showHeadings = value; sheet.Workbook.OnViewChanged(sheet); } }
    }

    /// <summary>Cell access by row/column index or by A1 reference.</summary>
    public class CellCollection
    {
        readonly Worksheet sheet;
        internal CellCollection(Worksheet sheet) { this.sheet = sheet; }
        public Cell this[int rowIndex, int columnIndex] { get { return sheet.GetCell(rowIndex, columnIndex); } }
        public Cell this[string reference] { get { var r = sheet.Range[reference]; return sheet.GetCell(r.TopRowIndex, r.LeftColumnIndex); } }
    }

    public class RangeProvider
    {
        readonly Worksheet sheet;
        internal RangeProvider(Worksheet sheet) { this.sheet = sheet; }
        /// <summary>"B2" or "B2:D5".</summary>
        public CellRange this[string reference]
        {
            get
            {
                var parts = reference.Split(':');
                int r1, c1, r2, c2;
                RangeRef.Parse(parts[0], out r1, out c1);
                if (parts.Length > 1) RangeRef.Parse(parts[1], out r2, out c2); else { r2 = r1; c2 = c1; }
                if (r1 == r2 && c1 == c2) return sheet.GetCell(r1, c1);
                return new CellRange(sheet, r1, c1, r2, c2);
            }
        }
        public CellRange FromLTRB(int leftColumnIndex, int topRowIndex, int rightColumnIndex, int bottomRowIndex)
        {
            return new CellRange(sheet, topRowIndex, leftColumnIndex, bottomRowIndex, rightColumnIndex);
        }
    }

    public class Worksheet
    {
        readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();
        CellRange selection;
        bool isProtected;
        string password;
        internal readonly List<CellRange> MergedRanges = new List<CellRange>();

        internal Worksheet(Workbook workbook, string name)
        {
            Workbook = workbook;
            Name = name;
            DefinedNames = new DefinedNameCollection(this);
            ActiveView = new WorksheetView(this);
            Cells = new CellCollection(this);
            Range = new RangeProvider(this);
        }
        public Workbook Workbook { get; private set; }
        public string Name { get; set; }
        public int Index { get { return Workbook.Worksheets.IndexOf(this); } }
        public DefinedNameCollection DefinedNames { get; private set; }
        public WorksheetView ActiveView { get; private set; }
        public CellCollection Cells { get; private set; }
        public RangeProvider Range { get; private set; }
        public Cell this[int rowIndex, int columnIndex] { get { return GetCell(rowIndex, columnIndex); } }
        public CellRange this[string reference] { get { return Range[reference]; } }

        public bool IsProtected { get { return isProtected; } }
        public void Protect(string password) { this.password = password; isProtected = true; Workbook.OnViewChanged(this); }
        public bool Unprotect(string password)
        {
            if (isProtected && !string.IsNullOrEmpty(this.password) && this.password != password) return false;
            isProtected = false; this.password = null; Workbook.OnViewChanged(this);
            return true;
        }

        /// <summary>The selected range; the active cell is its top-left cell.</summary>
        public CellRange Selection
        {
            get { return selection ?? (selection = GetCell(0, 0)); }
            set { selection = value; Workbook.OnSelectionSet(this); }
        }
        public CellRange SelectedCell { get { return Selection; } set { Selection = value; } }
        public Cell ActiveCell { get { return GetCell(Selection.TopRowIndex, Selection.LeftColumnIndex); } }

        /// <summary>The smallest range holding every existing cell (A1 when the sheet is empty).</summary>
        public CellRange GetUsedRange()
        {
            if (cells.Count == 0) return GetCell(0, 0);
            var all = cells.Values;
            return new CellRange(this, all.Min(c => c.RowIndex), all.Min(c => c.ColumnIndex), all.Max(c => c.RowIndex), all.Max(c => c.ColumnIndex));
        }
        public void MergeCells(CellRange range) { MergedRanges.Add(range); Workbook.OnViewChanged(this); }
        public void ScrollTo(int rowIndex, int columnIndex) { Workbook.OnScroll(this, rowIndex, columnIndex); }
        public void ScrollToRow(int rowIndex) { Workbook.OnScroll(this, rowIndex, -1); }

        internal Cell GetCell(int row, int column)
        {
            Cell c;
            return cells.TryGetValue(Key(row, column), out c) ? c : new Cell(this, row, column);
        }
        internal void AttachCell(Cell cell)
        {
            Cell existing;
            if (cells.TryGetValue(Key(cell.RowIndex, cell.ColumnIndex), out existing) && existing != cell) return;
            cells[Key(cell.RowIndex, cell.ColumnIndex)] = cell;
            cell.Attached = true;
        }
        internal IEnumerable<Cell> ExistingCellsIn(CellRange r)
        {
            return cells.Values.Where(c => c.RowIndex >= r.TopRowIndex && c.RowIndex <= r.BottomRowIndex
                                         && c.ColumnIndex >= r.LeftColumnIndex && c.ColumnIndex <= r.RightColumnIndex)
                               .OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex);
        }
        internal IEnumerable<Cell> AllCells { get { return cells.Values; } }
        static long Key(int row, int column) { return ((long)row << 20) | (uint)column; }

        internal XElement ToXml()
        {
            var x = new XElement("Worksheet", new XAttribute("Name", Name));
            if (isProtected) x.Add(new XAttribute("Protected", "true"));
            if (!string.IsNullOrEmpty(password)) x.Add(new XAttribute("Password", password));
            foreach (var c in cells.Values.OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex))
            {
                var cx = new XElement("Cell", new XAttribute("Ref", c.GetReferenceA1()));
                object v = c.Value.RawValue;
                if (v != null)
                {
                    cx.Add(new XAttribute("Type", v is double ? "n" : v is bool ? "b" : v is DateTime ? "d" : "s"));
                    cx.Add(new XAttribute("Value", v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture)
                        : v is DateTime ? ((DateTime)v).ToString("o", CultureInfo.InvariantCulture) : v is bool ? ((bool)v ? "true" : "false") : (string)v));
                }
                if (c.Formula != null) cx.Add(new XAttribute("Formula", c.Formula));
                if (!c.Protection.Locked) cx.Add(new XAttribute("Locked", "false"));
                if (c.Protection.Hidden) cx.Add(new XAttribute("Hidden", "true"));
                x.Add(cx);
            }
            foreach (var m in MergedRanges) x.Add(new XElement("Merge", new XAttribute("Ref", m.GetReferenceA1())));
            foreach (var d in DefinedNames) x.Add(new XElement("DefinedName", new XAttribute("Name", d.Name), new XAttribute("Ref", d.Range.GetReferenceA1())));
            if (ActiveView.ShowHeadings == false) x.Add(new XAttribute("ShowHeadings", "false"));
            return x;
        }
        internal void FromXml(XElement x)
        {
            isProtected = (string)x.Attribute("Protected") == "true";
            password = (string)x.Attribute("Password");
            foreach (var cx in x.Elements("Cell"))
            {
                var c = Cells[(string)cx.Attribute("Ref")];
                string type = (string)cx.Attribute("Type"), v = (string)cx.Attribute("Value");
                if (v != null)
                    c.Value = type == "n" ? CellValue.FromObject(double.Parse(v, CultureInfo.InvariantCulture))
                            : type == "b" ? CellValue.FromObject(v == "true")
                            : type == "d" ? CellValue.FromObject(DateTime.Parse(v, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind))
                            : CellValue.FromObject(v);
                if (cx.Attribute("Formula") != null) c.Formula = (string)cx.Attribute("Formula");
                if ((string)cx.Attribute("Locked") == "false") c.Protection.Locked = false;
                if ((string)cx.Attribute("Hidden") == "true") c.Protection.Hidden = true;
                c.Attach();
            }
            foreach (var m in x.Elements("Merge")) MergedRanges.Add(Range[(string)m.Attribute("Ref")]);
            foreach (var d in x.Elements("DefinedName")) DefinedNames.Add((string)d.Attribute("Name"), (string)d.Attribute("Ref"));
            if ((string)x.Attribute("ShowHeadings") == "false") ActiveView.ShowHeadings = false;
        }
    }

    public class WorksheetCollection : IEnumerable<Worksheet>
    {
        readonly Workbook book;
        internal readonly List<Worksheet> Items = new List<Worksheet>();
        Worksheet active;
        internal WorksheetCollection(Workbook book) { this.book = book; }
        public int Count { get { return Items.Count; } }
        public Worksheet this[int index] { get { return Items[index]; } }
        public Worksheet this[string name] { get { return Items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); } }
        public int IndexOf(Worksheet sheet) { return Items.IndexOf(sheet); }
        public Worksheet ActiveWorksheet
        {
            get { return active ?? (Items.Count > 0 ? Items[0] : null); }
            set { var old = ActiveWorksheet; active = value; if (old != value) book.OnActiveSheetChanged(old, value); }
        }
        public Worksheet Add() { return Add("Sheet" + (Items.Count + 1)); }
        public Worksheet Add(string name) { var s = new Worksheet(book, name); Items.Add(s); book.OnStructureChanged(); return s; }
        public void Remove(Worksheet sheet) { Items.Remove(sheet); if (active == sheet) active = null; book.OnStructureChanged(); }
        internal void Reset() { Items.Clear(); active = null; }
        public IEnumerator<Worksheet> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public interface IWorkbook
    {
        WorksheetCollection Worksheets { get; }
        bool Modified { get; set; }
        void CreateNewDocument();
        bool LoadDocument(byte[] buffer, DocumentFormat format);
        bool LoadDocument(Stream stream, DocumentFormat format);
        bool LoadDocument(string fileName);
        byte[] SaveDocument(DocumentFormat format);
        void SaveDocument(Stream stream, DocumentFormat format);
        void SaveDocument(string fileName);
    }

    /// <summary>The workbook: sheets, the modified flag and loading/saving in the stand-in's XML format.</summary>
    public class Workbook : IWorkbook
    {
        int loading;
        public Workbook()
        {
            Worksheets = new WorksheetCollection(this);
            Worksheets.Add("Sheet1");
            Modified = false;
        }
        public WorksheetCollection Worksheets { get; private set; }
        public bool Modified { get; set; }

        // Notifications for the control that shows this workbook (SpreadsheetControl).
        internal event Action<Cell> CellChanged;
        internal event Action<Worksheet> ViewChanged, SelectionSet;
        internal event Action<Worksheet, int, int> Scrolled;
        internal event Action<Worksheet, Worksheet> ActiveSheetChanged;
        internal event Action StructureChanged;

        /// <summary>
        /// Only value and formula edits set Modified in this stub; merging, protection, defined
        /// names and adding or removing sheets leave it unchanged, whereas DevExpress marks the
        /// document modified on those edits too.
        /// </summary>
        internal void OnCellChanged(Cell c) { if (loading > 0) return; Modified = true; CellChanged?.Invoke(c); }
        internal void OnViewChanged(Worksheet s) { if (loading == 0) ViewChanged?.Invoke(s); }
        internal void OnSelectionSet(Worksheet s) { if (loading == 0) SelectionSet?.Invoke(s); }
        internal void OnScroll(Worksheet s, int row, int col) { Scrolled?.Invoke(s, row, col); }
        internal void OnActiveSheetChanged(Worksheet o, Worksheet n) { if (loading == 0) ActiveSheetChanged?.Invoke(o, n); }
        internal void OnStructureChanged() { if (loading == 0) StructureChanged?.Invoke(); }

        public void CreateNewDocument()
        {
            loading++;
            try { Worksheets.Reset(); Worksheets.Add("Sheet1"); }
            finally { loading--; }
            Modified = false;
            StructureChanged?.Invoke();
        }
        public bool LoadDocument(byte[] buffer, DocumentFormat format)
        {
            using (var ms = new MemoryStream(buffer)) return LoadDocument(ms, format);
        }
        /// <summary>
        /// The file is always read as this stub's XML, whatever its extension, unlike DevExpress,
        /// which picks the format from the file name.
        /// </summary>
        public bool LoadDocument(string fileName) { using (var fs = File.OpenRead(fileName)) return LoadDocument(fs, DocumentFormat.OpenXml); }
        public bool LoadDocument(Stream stream, DocumentFormat format)
        {
            var root = XDocument.Load(stream).Root;
            loading++;
            try
            {
                Worksheets.Reset();
                foreach (var sx in root.Elements("Worksheet"))
                {
                    var s = Worksheets.Add((string)sx.Attribute("Name") ?? "Sheet" + (Worksheets.Count + 1));
                    s.FromXml(sx);
                }
                if (Worksheets.Count == 0) Worksheets.Add("Sheet1");
                var active = (string)root.Attribute("ActiveSheet");
                if (active != null && Worksheets[active] != null) Worksheets.ActiveWorksheet = Worksheets[active];
            }
            finally { loading--; }
            Modified = false;
            StructureChanged?.Invoke();
            return true;
        }
        public byte[] SaveDocument(DocumentFormat format)
        {
            using (var ms = new MemoryStream()) { SaveDocument(ms, format); return ms.ToArray(); }
        }
        /// <summary>
        /// The file is always written as this stub's XML, whatever its extension, unlike
        /// DevExpress, which picks the format from the file name.
        /// </summary>
        public void SaveDocument(string fileName) { File.WriteAllBytes(fileName, SaveDocument(DocumentFormat.OpenXml)); }
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            var root = new XElement("Workbook", new XAttribute("ActiveSheet", Worksheets.ActiveWorksheet.Name));
            foreach (var s in Worksheets) root.Add(s.ToXml());
            new XDocument(root).Save(stream);
        }
    }

    /// <summary>A1 references: column letters and a 1-based row number.</summary>
    internal static class RangeRef
    {
        public static string Format(int row, int column)
        {
            var sb = new StringBuilder();
            int c = column + 1;
            while (c > 0) { int m = (c - 1) % 26; sb.Insert(0, (char)('A' + m)); c = (c - 1) / 26; }
            return sb.ToString() + (row + 1).ToString(CultureInfo.InvariantCulture);
        }
        public static string ColumnName(int column) { var s = Format(0, column); return s.Substring(0, s.Length - 1); }
        public static void Parse(string reference, out int row, out int column)
        {
            string s = reference.Trim().Replace("$", "").ToUpperInvariant();
            int i = 0, c = 0;
            while (i < s.Length && char.IsLetter(s[i])) { c = c * 26 + (s[i] - 'A' + 1); i++; }
            if (i == 0 || i == s.Length) throw new ArgumentException("Invalid cell reference: " + reference);
            column = c - 1;
            row = int.Parse(s.Substring(i), CultureInfo.InvariantCulture) - 1;
        }
    }
}

namespace DevExpress.Spreadsheet.Functions
{
    /// <summary>A user function a workbook can hold; the stand-in never calculates, it only keeps them.</summary>
    public interface ICustomFunction
    {
        /// <summary>
        /// Only Name is declared in this stub; the DevExpress interface also declares the
        /// parameter, return type and evaluation members a function needs.
        /// </summary>
        string Name { get; }
    }
}
