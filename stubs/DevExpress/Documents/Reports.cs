// Stand-in for DevExpress XtraReports (not served here): XtraReport holds bands, parameters, a data source and
// the path of a data-source schema (XSD) file, written from this project's callers (MetaXtraReport,
// RptNotification, CustomOpenHandler, ReportPrintForm). Its layout is a plain XML of what it holds:
//   <XtraReport Name="" Version="" DataMember="" DataSourceSchema="file.xsd">
//     <Parameters><Parameter Name="" Type="System.String" Value="" Description="" Visible="true"/></Parameters>
//     <Bands><Band Type="DetailBand" Name="" Height="100"/></Bands></XtraReport>
// Rendering stays plain: the document is the report's name and its data source's rows as text (see the
// XtraPrinting stand-in). The designer is a panel showing the layout, with the Open/Save/Close commands going
// through the registered ICommandHandlers first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.UI
{
    public class XRControl : Component
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public string Text { get; set; }
    }

    /// <summary>
    /// Bands here carry only a name and a height and hold no child controls, unlike DevExpress,
    /// where each band has a Controls collection of labels, tables and other report controls.
    /// </summary>
    public class Band : XRControl
    {
        public float HeightF { get; set; } = 100f;
        public int Height { get { return (int)HeightF; } set { HeightF = value; } }
    }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class DetailBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageHeaderBand : Band { }
    public class PageFooterBand : Band { }

    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands) { foreach (var b in bands) Add(b); }
        public Band this[string name] { get { return this.FirstOrDefault(b => b.Name == name); } }
    }

    public class XtraReport : XRControl, ISupportInitialize
    {
        PrintingSystem printingSystem;

        public XtraReport()
        {
            Bands = new BandCollection();
            Parameters = new ParameterCollection();
        }
        public BandCollection Bands { get; private set; }
        public ParameterCollection Parameters { get; private set; }
        public string Version { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        /// <summary>Path of an XSD file describing the data source (read with DataSet.ReadXmlSchema).</summary>
        public string DataSourceSchema { get; set; }

        /// <summary>The printing system whose document is this report's data (built on first use or by CreateDocument).</summary>
        public PrintingSystemBase PrintingSystem
        {
            get
            {
                if (printingSystem == null) printingSystem = new DevExpress.XtraPrinting.PrintingSystem { DocumentSource = BuildDocument };
                return printingSystem;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        #region layout
        /// <summary>Reads the layout from the stream's current position.</summary>
        public void LoadLayoutFromXml(Stream stream) { LoadLayoutFromXml(stream, false); }
        public void LoadLayoutFromXml(Stream stream, bool ignoreErrors)
        {
            try
            {
                ReadLayout(XDocument.Load(stream).Root);
            }
            catch (Exception) when (ignoreErrors) { }
        }
        public void LoadLayoutFromXml(string fileName) { using (var fs = File.OpenRead(fileName)) LoadLayoutFromXml(fs, false); }
        public void LoadLayout(string fileName) { LoadLayoutFromXml(fileName); }
        public void LoadLayout(Stream stream) { LoadLayoutFromXml(stream, false); }
        public void SaveLayoutToXml(Stream stream) { new XDocument(WriteLayout()).Save(stream); }
        public void SaveLayoutToXml(string fileName) { using (var fs = File.Create(fileName)) SaveLayoutToXml(fs); }
        public void SaveLayout(string fileName) { SaveLayoutToXml(fileName); }
        public void SaveLayout(Stream stream) { SaveLayoutToXml(stream); }

        public static XtraReport FromFile(string fileName)
        {
            var r = new XtraReport();
            r.LoadLayoutFromXml(fileName);
            return r;
        }

        /// <summary>
        /// The layout written here keeps only the name, version, data member, schema path,
        /// parameters, and each band's type, name and height, so a saved file holds none of the
        /// band controls, styles or scripts that a DevExpress layout stores.
        /// </summary>
        XElement WriteLayout()
        {
            var x = new XElement("XtraReport");
            if (Name != null) x.Add(new XAttribute("Name", Name));
            if (Version != null) x.Add(new XAttribute("Version", Version));
            if (DataMember != null) x.Add(new XAttribute("DataMember", DataMember));
            if (DataSourceSchema != null) x.Add(new XAttribute("DataSourceSchema", DataSourceSchema));
            var ps = new XElement("Parameters");
            foreach (var p in Parameters)
                ps.Add(new XElement("Parameter", new XAttribute("Name", p.Name ?? ""), new XAttribute("Type", (p.Type ?? typeof(string)).FullName),
                    new XAttribute("Value", Convert.ToString(p.Value, CultureInfo.InvariantCulture) ?? ""), new XAttribute("Description", p.Description ?? ""),
                    new XAttribute("Visible", p.Visible ? "true" : "false")));
            x.Add(ps);
            var bs = new XElement("Bands");
            foreach (var b in Bands)
                bs.Add(new XElement("Band", new XAttribute("Type", b.GetType().Name), new XAttribute("Name", b.Name ?? ""),
                    new XAttribute("Height", b.HeightF.ToString(CultureInfo.InvariantCulture))));
            x.Add(bs);
            return x;
        }
        void ReadLayout(XElement x)
        {
            // The root element must be XtraReport, so this stub rejects with InvalidDataException
            // a layout saved by DevExpress itself, whose XML root is XtraReportsLayoutSerializer.
            if (x == null || x.Name != "XtraReport") throw new InvalidDataException("The stream does not hold a report layout.");
            Name = (string)x.Attribute("Name") ?? Name;
            Version = (string)x.Attribute("Version") ?? Version;
            DataMember = (string)x.Attribute("DataMember");
            DataSourceSchema = (string)x.Attribute("DataSourceSchema");
            Parameters.Clear();
            foreach (var p in x.Elements("Parameters").Elements("Parameter"))
            {
                var type = Type.GetType((string)p.Attribute("Type") ?? "System.String") ?? typeof(string);
                string v = (string)p.Attribute("Value");
                object value = v;
                try { if (type != typeof(string) && !string.IsNullOrEmpty(v)) value = type == typeof(Guid) ? (object)Guid.Parse(v) : Convert.ChangeType(v, type, CultureInfo.InvariantCulture); }
                catch (FormatException) { }
                Parameters.Add(new Parameter { Name = (string)p.Attribute("Name"), Type = type, Value = value, Description = (string)p.Attribute("Description"), Visible = (string)p.Attribute("Visible") != "false" });
            }
            Bands.Clear();
            foreach (var b in x.Elements("Bands").Elements("Band"))
            {
                Band band;
                switch ((string)b.Attribute("Type"))
                {
                    case "TopMarginBand": band = new TopMarginBand(); break;
                    case "BottomMarginBand": band = new BottomMarginBand(); break;
                    case "ReportHeaderBand": band = new ReportHeaderBand(); break;
                    case "ReportFooterBand": band = new ReportFooterBand(); break;
                    case "PageHeaderBand": band = new PageHeaderBand(); break;
                    case "PageFooterBand": band = new PageFooterBand(); break;
                    default: band = new DetailBand(); break;
                }
                band.Name = (string)b.Attribute("Name");
                float h;
                if (float.TryParse((string)b.Attribute("Height"), NumberStyles.Float, CultureInfo.InvariantCulture, out h)) band.HeightF = h;
                Bands.Add(band);
            }
            if (printingSystem != null) printingSystem.ClearContent();
        }
        #endregion

        #region document, preview, print, export
        /// <summary>The document: the report's name, then the data source's columns and rows as text.</summary>
        internal PlainDocument BuildDocument()
        {
            // The document is only the title, the visible parameters' values and the data source's
            // rows as plain text. Bands play no part, whereas DevExpress renders each band's
            // controls and repeats the detail band for every data row.
            var doc = new PlainDocument { Title = string.IsNullOrEmpty(Name) ? "Report" : Name };
            foreach (var p in Parameters.Where(p => p.Visible))
                doc.Title += Environment.NewLine + (p.Description ?? p.Name) + ": " + Convert.ToString(p.Value, CultureInfo.CurrentCulture);
            object source = DataSource;
            if (source is DataSet)
            {
                var ds = (DataSet)source;
                source = !string.IsNullOrEmpty(DataMember) && ds.Tables.Contains(DataMember) ? ds.Tables[DataMember] : ds.Tables.Count > 0 ? ds.Tables[0] : null;
            }
            if (source is DataTable) source = ((DataTable)source).DefaultView;
            if (source is DataView)
            {
                var view = (DataView)source;
                foreach (DataColumn c in view.Table.Columns) doc.Columns.Add(string.IsNullOrEmpty(c.Caption) ? c.ColumnName : c.Caption);
                foreach (DataRowView r in view) doc.Rows.Add(r.Row.ItemArray.Select(v => Convert.ToString(v, CultureInfo.CurrentCulture)).ToArray());
            }
            else if (source is IEnumerable)
            {
                PropertyDescriptorCollection props = null;
                foreach (var item in (IEnumerable)source)
                {
                    if (props == null)
                    {
                        props = TypeDescriptor.GetProperties(item);
                        foreach (PropertyDescriptor p in props) doc.Columns.Add(p.DisplayName);
                    }
                    doc.Rows.Add(props.Cast<PropertyDescriptor>().Select(p => Convert.ToString(p.GetValue(item), CultureInfo.CurrentCulture)).ToArray());
                }
            }
            return doc;
        }
        public void CreateDocument() { ((PrintingSystemBase)PrintingSystem).CreateDocument(); }

        /// <summary>Opens a preview window showing the document.</summary>
        public void ShowPreview() { CreatePreviewForm().Show(); }
        public void ShowPreviewDialog() { using (var f = CreatePreviewForm()) f.ShowDialog(); }
        Form CreatePreviewForm()
        {
            CreateDocument();
            return DevExpress.XtraPrinting.Control.PrintControl.PreviewForm((Name ?? "Report") + " - Preview", (PrintingSystemBase)PrintingSystem);
        }
        public void Print() { CreateDocument(); PrintingSystem.Print(); }
        public void Print(string printerName) { CreateDocument(); PrintingSystem.Print(printerName); }
        public void PrintDialog() { CreateDocument(); PrintingSystem.PrintDlg(); }
        public void ExportToPdf(string path) { PrintingSystem.ExportToPdf(path); }
        public void ExportToXlsx(string path) { PrintingSystem.ExportToXlsx(path); }
        public void ExportToXls(string path) { PrintingSystem.ExportToXls(path); }
        public void ExportToCsv(string path) { PrintingSystem.ExportToCsv(path); }
        public void ExportToCsv(string path, CsvExportOptions options) { PrintingSystem.ExportToCsv(path, options); }
        public void ExportToText(string path) { PrintingSystem.ExportToText(path); }
        public void ExportToHtml(string path) { PrintingSystem.ExportToHtml(path); }
        public void ExportToRtf(string path) { PrintingSystem.ExportToRtf(path); }
        public void ExportToImage(string path) { PrintingSystem.ExportToImage(path); }
        #endregion
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public Type Type { get; set; } = typeof(string);
        public object Value { get; set; }
        public bool Visible { get; set; } = true;
    }
    public class ParameterCollection : Collection<Parameter>
    {
        public Parameter this[string name] { get { return this.FirstOrDefault(p => p.Name == name); } }
        public void AddRange(Parameter[] parameters) { foreach (var p in parameters) Add(p); }
    }
}

namespace DevExpress.XtraReports.Native
{
    /// <summary>Layout helpers: a report's layout as XML text and back.</summary>
    public static class ReportLayoutXml
    {
        public static string ToXml(XtraReport report)
        {
            using (var ms = new MemoryStream()) { report.SaveLayoutToXml(ms); return System.Text.Encoding.UTF8.GetString(ms.ToArray()); }
        }
        public static XtraReport FromXml(string xml)
        {
            var r = new XtraReport();
            using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml))) r.LoadLayoutFromXml(ms, false);
            return r;
        }
    }
}

namespace DevExpress.XtraReports.UserDesigner
{
    using DevExpress.XtraReports.Native;

    public enum ReportCommand { None, NewReport, OpenFile, SaveFile, SaveFileAs, CloseFile, Close, Exit, ShowPreviewTab }

    /// <summary>A link of the designer's command chain.</summary>
    public interface ICommandHandler
    {
        bool CanHandleCommand(ReportCommand command, ref bool useNextHandler);
        void HandleCommand(ReportCommand command, object[] args);
    }

    /// <summary>Shows one report's layout, with New/Open/Save/Save As/Close buttons that run ExecCommand.</summary>
    public class XRDesignPanel : UserControl
    {
        readonly TextBox view;
        XtraReport report;
        internal XRDesignMdiController Controller;

        public XRDesignPanel()
        {
            // The layout is only shown as read-only XML text with no design surface, unlike the
            // DevExpress design panel, which edits bands and controls visually.
            view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f) };
            var bar = new ToolStrip { Dock = DockStyle.Top };
            bar.Items.Add("New", null, (s, e) => ExecCommand(ReportCommand.NewReport));
            bar.Items.Add("Open", null, (s, e) => ExecCommand(ReportCommand.OpenFile));
            bar.Items.Add("Save", null, (s, e) => ExecCommand(ReportCommand.SaveFile));
            bar.Items.Add("Save As", null, (s, e) => ExecCommand(ReportCommand.SaveFileAs));
            bar.Items.Add("Close", null, (s, e) => ExecCommand(ReportCommand.CloseFile));
            Controls.Add(view);
            Controls.Add(bar);
        }
        public XtraReport Report
        {
            get { return report; }
            set { report = value; ShowLayout(); }
        }
        public string FileName { get; set; }

        public void OpenReport(string fileName) { Report = XtraReport.FromFile(fileName); FileName = fileName; }
        public void OpenReport(XtraReport report) { Report = report; FileName = null; }
        public void SaveReport(string fileName) { if (report != null) { report.SaveLayoutToXml(fileName); FileName = fileName; } }
        public void CloseReport() { Report = null; FileName = null; }

        public void ExecCommand(ReportCommand command) { ExecCommand(command, new object[0]); }
        /// <summary>Offers the command to the controller's handlers (last added first); if none takes it, does the default.</summary>
        public void ExecCommand(ReportCommand command, object[] args)
        {
            if (Controller != null)
            {
                foreach (var h in Controller.Handlers.AsEnumerable().Reverse().ToList())
                {
                    bool useNextHandler = true;
                    if (h.CanHandleCommand(command, ref useNextHandler)) { h.HandleCommand(command, args); if (!useNextHandler) return; }
                    else if (!useNextHandler) return;
                }
            }
            switch (command)
            {
                case ReportCommand.NewReport: OpenReport(new XtraReport { Name = "Report1" }); break;
                case ReportCommand.OpenFile:
                    using (var d = new OpenFileDialog { Filter = "Report files (*.repx)|*.repx", DefaultExt = "repx" })
                        if (DevExpress.XtraPrinting.Native.DialogRunner.ShowDialog(d) == DialogResult.OK) OpenReport(d.FileName);
                    break;
                case ReportCommand.SaveFile:
                    if (!string.IsNullOrEmpty(FileName)) { SaveReport(FileName); break; }
                    goto case ReportCommand.SaveFileAs;
                case ReportCommand.SaveFileAs:
                    using (var d = new SaveFileDialog { Filter = "Report files (*.repx)|*.repx", DefaultExt = "repx" })
                        if (DevExpress.XtraPrinting.Native.DialogRunner.ShowDialog(d) == DialogResult.OK) SaveReport(d.FileName);
                    break;
                case ReportCommand.CloseFile: case ReportCommand.Close: CloseReport(); break;
                case ReportCommand.Exit: var f = FindForm(); if (f != null) f.Close(); break;
            }
        }
        void ShowLayout() { view.Text = report == null ? string.Empty : ReportLayoutXml.ToXml(report).Replace("\n", Environment.NewLine); }
    }

    /// <summary>Keeps the design panel and the command handlers; shows the designer in its own window.</summary>
    public class XRDesignMdiController : Component
    {
        internal readonly List<ICommandHandler> Handlers = new List<ICommandHandler>();
        XRDesignPanel panel;
        public XRDesignMdiController() { }
        public XRDesignMdiController(IContainer container) { if (container != null) container.Add(this); }

        public XRDesignPanel ActiveDesignPanel { get { return panel; } }
        /// <summary>Where the design panel goes; a window is made for it when this is not set.</summary>
        public System.Windows.Forms.Control ContainerControl { get; set; }

        public void AddCommandHandler(ICommandHandler handler) { Handlers.Add(handler); }
        public void RemoveCommandHandler(ICommandHandler handler) { Handlers.Remove(handler); }
        public void OpenReport(string fileName) { EnsurePanel().OpenReport(fileName); }
        public void OpenReport(XtraReport report) { EnsurePanel().OpenReport(report); }
        public void ExecCommand(ReportCommand command) { EnsurePanel().ExecCommand(command); }
        /// <summary>Shows the designer window (when no container was given).</summary>
        public void ShowDesigner()
        {
            var p = EnsurePanel();
            var f = p.FindForm();
            if (f != null && ContainerControl == null) f.Show();
        }
        XRDesignPanel EnsurePanel()
        {
            if (panel != null) return panel;
            panel = new XRDesignPanel { Dock = DockStyle.Fill, Controller = this };
            if (ContainerControl != null) { ContainerControl.Controls.Add(panel); panel.BringToFront(); }
            else new Form { Text = "Report Designer", Width = 800, Height = 600 }.Controls.Add(panel);
            return panel;
        }
    }
}
