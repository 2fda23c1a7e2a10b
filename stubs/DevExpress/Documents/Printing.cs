// Stand-in for DevExpress XtraPrinting (not served here): a plain printing system written from this project's
// callers (ReportPrintForm, XtraReport, grid CSV export options). There is no layout engine: a document is a
// title and a table of text (the report's data); the preview shows it as text, exports write it as plain text
// (PDF/TXT/RTF/HTML/MHT as text or simple HTML, CSV with its separator, XLSX in the spreadsheet stand-in's XML
// format), and printing sends the text lines to System.Drawing.Printing (or, with "Print to file", to a file).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraPrinting
{
    public enum PrintingSystemCommand
    {
        None, DocumentMap, Parameters, Find, Customize, Open, Save, Print, PrintDirect, PageSetup, EditPageHF, Scale,
        HandTool, Magnifier, ZoomOut, Zoom, ZoomIn, ShowFirstPage, ShowPrevPage, ShowNextPage, ShowLastPage, MultiplePages,
        FillBackground, Watermark, ExportFile, SendFile, ClosePreview, File, View, Background, PageLayout,
        PageLayoutFacing, PageLayoutContinuous, StopPageBuilding,
        ExportPdf, ExportHtm, ExportMht, ExportRtf, ExportDocx, ExportXls, ExportXlsx, ExportCsv, ExportTxt, ExportGraphic, ExportXps,
        SendPdf, SendMht, SendRtf, SendDocx, SendXls, SendXlsx, SendCsv, SendTxt, SendGraphic, SendXps,
    }
    public enum TextExportMode { Value, Text }

    public class CsvExportOptions
    {
        public CsvExportOptions() { Separator = ","; Encoding = Encoding.UTF8; }
        public string Separator { get; set; }
        public bool QuoteStringsWithSeparators { get; set; }
        public TextExportMode TextExportMode { get; set; }
        public Encoding Encoding { get; set; }
    }

    /// <summary>The document a printing system holds: a title and rows of text under column captions.</summary>
    public class PlainDocument
    {
        public string Title { get; set; }
        public List<string> Columns { get; } = new List<string>();
        public List<string[]> Rows { get; } = new List<string[]>();
        public bool IsEmpty { get { return string.IsNullOrEmpty(Title) && Columns.Count == 0 && Rows.Count == 0; } }

        public IEnumerable<string> TextLines()
        {
            if (!string.IsNullOrEmpty(Title)) { yield return Title; yield return string.Empty; }
            if (Columns.Count > 0) yield return string.Join("\t", Columns);
            foreach (var r in Rows) yield return string.Join("\t", r);
        }
        public string ToText() { return string.Join(Environment.NewLine, TextLines()); }
        public string ToCsv(CsvExportOptions o)
        {
            o = o ?? new CsvExportOptions();
            Func<string, string> q = s => (s ?? "").Contains(o.Separator) || (s ?? "").Contains("\"") || (s ?? "").Contains("\n")
                ? (o.QuoteStringsWithSeparators || (s ?? "").Contains("\"") ? "\"" + (s ?? "").Replace("\"", "\"\"") + "\"" : s) : s;
            var sb = new StringBuilder();
            if (Columns.Count > 0) sb.AppendLine(string.Join(o.Separator, Columns.Select(q)));
            foreach (var r in Rows) sb.AppendLine(string.Join(o.Separator, r.Select(q)));
            return sb.ToString();
        }
        public string ToHtml()
        {
            Func<string, string> e = System.Net.WebUtility.HtmlEncode;
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + e(Title ?? "") + "</title></head><body>");
            if (!string.IsNullOrEmpty(Title)) sb.Append("<h1>" + e(Title) + "</h1>");
            sb.Append("<table border=\"1\">");
            if (Columns.Count > 0) sb.Append("<tr>" + string.Concat(Columns.Select(c => "<th>" + e(c) + "</th>")) + "</tr>");
            foreach (var r in Rows) sb.Append("<tr>" + string.Concat(r.Select(c => "<td>" + e(c) + "</td>")) + "</tr>");
            return sb.Append("</table></body></html>").ToString();
        }
    }

    /// <summary>Holds a document, exports and prints it, and runs the preview commands.</summary>
    public class PrintingSystemBase : Component
    {
        PlainDocument document = new PlainDocument();
        internal Func<PlainDocument> DocumentSource;
        internal event EventHandler DocumentChanged;

        public PrintingSystemBase() { }
        public PrintingSystemBase(IContainer container) { if (container != null) container.Add(this); }

        /// <summary>The document (built from its source on first use).</summary>
        public PlainDocument Document
        {
            get { if (document.IsEmpty && DocumentSource != null) document = DocumentSource() ?? new PlainDocument(); return document; }
        }
        /// <summary>
        /// PageCount is only ever 0 or 1 here, since no pages are laid out; DevExpress counts the
        /// pages of the built document.
        /// </summary>
        public int PageCount { get { return Document.IsEmpty ? 0 : 1; } }
        /// <summary>Builds the document again from its source.</summary>
        public void CreateDocument()
        {
            document = DocumentSource == null ? new PlainDocument() : DocumentSource() ?? new PlainDocument();
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }
        public void ClearContent() { document = new PlainDocument(); DocumentChanged?.Invoke(this, EventArgs.Empty); }
        internal void SetDocument(PlainDocument doc) { document = doc ?? new PlainDocument(); DocumentChanged?.Invoke(this, EventArgs.Empty); }
        /// <summary>Shows a table (captions first) in a preview window: the print preview of the grid, tree and pivot.</summary>
        internal static void ShowPreview(string title, List<string[]> table)
        {
            var doc = new PlainDocument { Title = title };
            doc.Columns.AddRange(table[0]);
            doc.Rows.AddRange(table.Skip(1));
            var ps = new PrintingSystem();
            ps.SetDocument(doc);
            Control.PrintControl.PreviewForm(title + " - Preview", ps).Show();
        }

        /// <summary>
        /// Writes the text lines as UTF-8 plain text under the given path, not a PDF document as
        /// DevExpress produces.
        /// </summary>
        public void ExportToPdf(string path) { File.WriteAllText(path, Document.ToText(), Encoding.UTF8); }
        public void ExportToText(string path) { File.WriteAllText(path, Document.ToText(), Encoding.UTF8); }
        /// <summary>
        /// The RTF holds only the text lines, with backslashes and braces escaped and a paragraph
        /// per line; no table, font or formatting is written, unlike DevExpress, which exports the
        /// laid-out report.
        /// </summary>
        public void ExportToRtf(string path)
        {
            var sb = new StringBuilder(@"{\rtf1\ansi ");
            foreach (var l in Document.TextLines()) sb.Append(l.Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}")).Append(@"\par ");
            File.WriteAllText(path, sb.Append("}").ToString());
        }
        public void ExportToHtml(string path) { File.WriteAllText(path, Document.ToHtml(), Encoding.UTF8); }
        /// <summary>
        /// Writes the same HTML as ExportToHtml, not a MIME (MHT) archive as DevExpress does.
        /// </summary>
        public void ExportToMht(string path) { ExportToHtml(path); }
        public void ExportToCsv(string path) { ExportToCsv(path, new CsvExportOptions()); }
        public void ExportToCsv(string path, CsvExportOptions options) { File.WriteAllText(path, Document.ToCsv(options), (options ?? new CsvExportOptions()).Encoding); }
        /// <summary>
        /// Writes the workbook of ExportToXlsx rather than a binary XLS file.
        /// </summary>
        public void ExportToXls(string path) { ExportToXlsx(path); }
        /// <summary>Writes the table as a workbook in the spreadsheet stand-in's format.</summary>
        public void ExportToXlsx(string path)
        {
            var book = new DevExpress.Spreadsheet.Workbook();
            var sheet = book.Worksheets[0];
            int row = 0;
            if (Document.Columns.Count > 0) { for (int c = 0; c < Document.Columns.Count; c++) sheet[row, c].Value = Document.Columns[c]; row++; }
            foreach (var r in Document.Rows) { for (int c = 0; c < r.Length; c++) sheet[row, c].Value = r[c]; row++; }
            book.SaveDocument(path);
        }
        /// <summary>
        /// The image is one bitmap, 800 pixels wide, with a line of text every 20 pixels in the
        /// default font; DevExpress renders the report pages instead.
        /// </summary>
        public void ExportToImage(string path)
        {
            var lines = Document.TextLines().ToList();
            using (var bmp = new Bitmap(800, Math.Max(40, 20 * lines.Count + 20)))
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                for (int i = 0; i < lines.Count; i++) g.DrawString(lines[i], SystemFonts.DefaultFont, Brushes.Black, 10, 10 + 20 * i);
                bmp.Save(path);
            }
        }

        /// <summary>Prints the text lines on the default printer.</summary>
        public void Print() { using (var pd = CreatePrintDocument()) Send(pd); }
        public void Print(string printerName)
        {
            using (var pd = CreatePrintDocument()) { pd.PrinterSettings.PrinterName = printerName; Send(pd); }
        }
        /// <summary>Sends the document to its printer; with no printer there, tells the user so and prints nothing.</summary>
        static void Send(PrintDocument pd)
        {
            try { pd.Print(); }
            catch (InvalidPrinterException ex) { MessageBox.Show(ex.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
        }
        public void PrintDlg()
        {
            using (var pd = CreatePrintDocument())
            using (var dlg = new PrintDialog { Document = pd, UseEXDialog = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                if (!pd.PrinterSettings.PrintToFile) { Send(pd); return; }
                // "Print to file" (the choice where no printer is): the text lines go to a file the user names.
                using (var d = new SaveFileDialog { Title = "Print to file", Filter = "Printer files (*.prn)|*.prn", FileName = Document.Title ?? "Document" })
                    if (d.ShowDialog() == DialogResult.OK) ExportToText(d.FileName);
            }
        }
        /// <summary>
        /// Printing draws each text line in the default font down the margin area, starting a new
        /// page when the next line would pass the bottom margin; no columns, headers or report
        /// layout are printed as in DevExpress.
        /// </summary>
        PrintDocument CreatePrintDocument()
        {
            var lines = Document.TextLines().ToList();
            int next = 0;
            var pd = new PrintDocument { DocumentName = Document.Title ?? "Document" };
            pd.PrintPage += (s, e) =>
            {
                float y = e.MarginBounds.Top, h = SystemFonts.DefaultFont.GetHeight(e.Graphics);
                while (next < lines.Count && y + h <= e.MarginBounds.Bottom) { e.Graphics.DrawString(lines[next++], SystemFonts.DefaultFont, Brushes.Black, e.MarginBounds.Left, y); y += h; }
                e.HasMorePages = next < lines.Count;
            };
            return pd;
        }

        /// <summary>True for the commands this printing system carries out.</summary>
        public bool CanExecCommand(PrintingSystemCommand command) { return FileFilter(command) != null || command == PrintingSystemCommand.Print || command == PrintingSystemCommand.PrintDirect; }

        /// <summary>Runs a preview command: print, or export/send to a file the user picks.</summary>
        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.Print) { PrintDlg(); return; }
            if (command == PrintingSystemCommand.PrintDirect) { Print(); return; }
            string filter = FileFilter(command);
            if (filter == null) return;
            using (var d = new SaveFileDialog { Filter = filter, FileName = Document.Title ?? "Document" })
            {
                if (d.ShowDialog() != DialogResult.OK) return;
                Export(command, d.FileName);
            }
        }
        internal void Export(PrintingSystemCommand command, string path)
        {
            switch (command)
            {
                case PrintingSystemCommand.ExportPdf: case PrintingSystemCommand.SendPdf: ExportToPdf(path); break;
                case PrintingSystemCommand.ExportHtm: ExportToHtml(path); break;
                case PrintingSystemCommand.ExportMht: case PrintingSystemCommand.SendMht: ExportToMht(path); break;
                case PrintingSystemCommand.ExportRtf: case PrintingSystemCommand.SendRtf: ExportToRtf(path); break;
                case PrintingSystemCommand.ExportXls: case PrintingSystemCommand.SendXls: ExportToXls(path); break;
                case PrintingSystemCommand.ExportXlsx: case PrintingSystemCommand.SendXlsx: ExportToXlsx(path); break;
                case PrintingSystemCommand.ExportCsv: case PrintingSystemCommand.SendCsv: ExportToCsv(path); break;
                case PrintingSystemCommand.ExportGraphic: case PrintingSystemCommand.SendGraphic: ExportToImage(path); break;
                default: ExportToText(path); break;
            }
        }
        static string FileFilter(PrintingSystemCommand c)
        {
            switch (c)
            {
                case PrintingSystemCommand.ExportPdf: case PrintingSystemCommand.SendPdf: return "PDF (*.pdf)|*.pdf";
                case PrintingSystemCommand.ExportHtm: return "HTML (*.html)|*.html";
                case PrintingSystemCommand.ExportMht: case PrintingSystemCommand.SendMht: return "MHT (*.mht)|*.mht";
                case PrintingSystemCommand.ExportRtf: case PrintingSystemCommand.SendRtf: return "RTF (*.rtf)|*.rtf";
                case PrintingSystemCommand.ExportXls: case PrintingSystemCommand.SendXls: return "XLS (*.xls)|*.xls";
                case PrintingSystemCommand.ExportXlsx: case PrintingSystemCommand.SendXlsx: return "XLSX (*.xlsx)|*.xlsx";
                case PrintingSystemCommand.ExportCsv: case PrintingSystemCommand.SendCsv: return "CSV (*.csv)|*.csv";
                case PrintingSystemCommand.ExportTxt: case PrintingSystemCommand.SendTxt: return "Text (*.txt)|*.txt";
                case PrintingSystemCommand.ExportGraphic: case PrintingSystemCommand.SendGraphic: return "PNG (*.png)|*.png";
                case PrintingSystemCommand.Save: return "Text (*.txt)|*.txt";
                default: return null;
            }
        }
    }

    public class PrintingSystem : PrintingSystemBase
    {
        public PrintingSystem() { }
        public PrintingSystem(IContainer container) : base(container) { }
    }
}

namespace DevExpress.XtraPrinting.Control
{
    /// <summary>The preview: shows its printing system's document as text and runs commands on it.</summary>
    public class PrintControl : System.Windows.Forms.Panel
    {
        readonly TextBox view;
        PrintingSystemBase printingSystem;
        internal event EventHandler DocumentChanged;

        public PrintControl()
        {
            view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f), BackColor = SystemColors.Window };
            Controls.Add(view);
            LookAndFeel = new DevExpress.LookAndFeel.UserLookAndFeel(this);
        }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// IsMetric is stored only; nothing in this stub reads it, whereas DevExpress uses it to
        /// pick units in page setup.
        /// </summary>
        public bool IsMetric { get; set; }
        public PrintingSystemBase PrintingSystem
        {
            get { return printingSystem; }
            set
            {
                if (printingSystem != null) printingSystem.DocumentChanged -= OnDocumentChanged;
                printingSystem = value;
                if (printingSystem != null) printingSystem.DocumentChanged += OnDocumentChanged;
                OnDocumentChanged(this, EventArgs.Empty);
            }
        }
        internal string ShownText { get { return view.Text; } }
        void OnDocumentChanged(object sender, EventArgs e)
        {
            view.Text = printingSystem == null ? string.Empty : printingSystem.Document.ToText();
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }
        public bool HasDocument { get { return printingSystem != null && !printingSystem.Document.IsEmpty; } }
        /// <summary>A preview window: the document, with print, export and close on a bar.</summary>
        internal static Form PreviewForm(string title, PrintingSystemBase ps)
        {
            var f = new Form { Text = title, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterScreen };
            var pc = new PrintControl { Dock = DockStyle.Fill };
            var bar = new ToolStrip { Dock = DockStyle.Top };
            bar.Items.Add("Print", null, (s, e) => pc.ExecCommand(PrintingSystemCommand.Print));
            bar.Items.Add("Export to PDF", null, (s, e) => pc.ExecCommand(PrintingSystemCommand.ExportPdf));
            bar.Items.Add("Export to XLSX", null, (s, e) => pc.ExecCommand(PrintingSystemCommand.ExportXlsx));
            bar.Items.Add("Close", null, (s, e) => f.Close());
            f.Controls.Add(pc);
            f.Controls.Add(bar);
            pc.PrintingSystem = ps;
            return f;
        }
        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.ClosePreview) { var f = FindForm(); if (f != null) f.Close(); return; }
            if (printingSystem != null) printingSystem.ExecCommand(command);
        }
    }
}

namespace DevExpress.XtraPrinting.Native
{
    public static class DialogRunner
    {
        /// <summary>Shows a common dialog (owned by the active form when there is one).</summary>
        public static DialogResult ShowDialog(CommonDialog dialog)
        {
            var owner = Form.ActiveForm;
            return owner == null ? dialog.ShowDialog() : dialog.ShowDialog(owner);
        }
    }
}
