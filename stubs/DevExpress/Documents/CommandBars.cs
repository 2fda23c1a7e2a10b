// Stand-in for DevExpress print-preview, rich-edit and spreadsheet bar items (not served here), written from
// this project's callers (ReportPrintForm, SQLCodeEdit designer, WBookExt designer): plain XtraBars items that
// carry a command and run it on their control when clicked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting.Control;

namespace DevExpress.XtraPrinting.Preview
{
    /// <summary>An item that runs a PrintingSystemCommand on the manager's PrintControl.</summary>
    public interface IPrintPreviewItem { PrintingSystemCommand Command { get; set; } }

    /// <summary>The bars of a print preview: clicking an item with a Command runs it on PrintControl.</summary>
    public class PrintBarManager : BarManager
    {
        PrintControl printControl;
        public PrintBarManager() { ItemClick += OnItemClick; }
        public PrintBarManager(IContainer container) : base(container) { ItemClick += OnItemClick; }
        public PreviewBar PreviewBar { get; set; }
        /// <summary>The preview the commands act on; command items it can run are enabled.</summary>
        public PrintControl PrintControl
        {
            get { return printControl; }
            set { printControl = value; UpdateCommands(); if (printControl != null) printControl.DocumentChanged += (s, e) => UpdateCommands(); }
        }
        void UpdateCommands()
        {
            if (printControl == null) return;
            foreach (BarItem i in Items)
            {
                var p = i as IPrintPreviewItem;
                if (p == null) continue;
                bool can = p.Command == PrintingSystemCommand.ClosePreview || (printControl.PrintingSystem ?? new PrintingSystemBase()).CanExecCommand(p.Command)
                    || (i is PrintPreviewSubItem || i is PrintPreviewBarItem b && b.ButtonStyle == BarButtonStyle.DropDown) && (p.Command == PrintingSystemCommand.ExportFile || p.Command == PrintingSystemCommand.SendFile);
                // Items are only ever enabled here, never disabled, unlike DevExpress, where an
                // item whose command the preview cannot run is turned off.
                if (can) i.Enabled = true;
            }
        }
        void OnItemClick(object sender, ItemClickEventArgs e)
        {
            var p = e.Item as IPrintPreviewItem;
            if (p != null && !(e.Item is PrintPreviewSubItem) && printControl != null) printControl.ExecCommand(p.Command);
        }
    }
    public class PreviewBar : Bar { }
    public class PrintPreviewBarItem : BarButtonItem, IPrintPreviewItem
    {
        public PrintingSystemCommand Command { get; set; }
        /// <summary>A drop-down Export/Send item drops down the manager's format items of its kind (ExportPdf, ... or SendPdf, ...).</summary>
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            string kind = Command == PrintingSystemCommand.ExportFile ? "Export" : Command == PrintingSystemCommand.SendFile ? "Send" : null;
            if (ButtonStyle != BarButtonStyle.DropDown || kind == null || Manager == null) return base.CreateToolStripItem(paintStyle, inMenu);
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ApplyLook(t, paintStyle, inMenu);
            foreach (BarItem i in Manager.Items)
                if (i is PrintPreviewBarCheckItem f && f.Command.ToString().StartsWith(kind) && f.Command != Command) t.DropDownItems.Add(f.CreateToolStripItem(BarItemPaintStyle.Standard, true));
            return t;
        }
    }
    public class PrintPreviewBarCheckItem : BarCheckItem, IPrintPreviewItem { public PrintingSystemCommand Command { get; set; } }
    public class PrintPreviewSubItem : BarSubItem, IPrintPreviewItem { public PrintingSystemCommand Command { get; set; } }
    /// <summary>A status-bar field; Type names what it shows ("PageOfPages", "ZoomFactor").</summary>
    public class PrintPreviewStaticItem : BarStaticItem { public string Type { get; set; } }
    public class ZoomBarEditItem : BarEditItem, IPrintPreviewItem { public PrintingSystemCommand Command { get; set; } = PrintingSystemCommand.Zoom; }
    public class ZoomTrackBarEditItem : BarEditItem { public int[] Range { get; set; } }
    public class ProgressBarEditItem : BarEditItem { }
    public class PrintPreviewRepositoryItemComboBox : RepositoryItemComboBox { }
}

namespace DevExpress.XtraRichEdit.UI
{
    /// <summary>Links rich-edit bar items to the control they act on.</summary>
    public class RichEditBarController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        RichEditControl control;
        public RichEditBarController() { BarItems = new RichEditBarItemCollection(this); }
        public RichEditBarController(IContainer container) : this() { if (container != null) container.Add(this); }
        public RichEditBarItemCollection BarItems { get; private set; }
        public RichEditControl Control
        {
            get { return control; }
            set { control = value; foreach (var i in BarItems) i.Control = value; }
        }
    }
    public class RichEditBarItemCollection : IEnumerable<RichEditCommandBarButtonItem>
    {
        readonly RichEditBarController owner;
        readonly List<RichEditCommandBarButtonItem> items = new List<RichEditCommandBarButtonItem>();
        internal RichEditBarItemCollection(RichEditBarController owner) { this.owner = owner; }
        public int Count { get { return items.Count; } }
        public void Add(RichEditCommandBarButtonItem item) { items.Add(item); item.Control = owner.Control ?? item.Control; }
        public void Add(BarItem item) { var r = item as RichEditCommandBarButtonItem; if (r != null) Add(r); }
        public IEnumerator<RichEditCommandBarButtonItem> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A bar of rich-edit items bound to one control.</summary>
    public class RichEditBar : Bar { public RichEditControl Control { get; set; } }
    public class CommonBar : RichEditBar { }
    public class PageSetupBar : RichEditBar { }

    /// <summary>A rich-edit command button: clicking it runs Run() on Control (page-layout commands change nothing here).</summary>
    public class RichEditCommandBarButtonItem : BarButtonItem
    {
        public RichEditCommandBarButtonItem() { ItemClick += (s, e) => { if (Control != null) Run(Control); }; }
        public RichEditControl Control { get; set; }
        protected virtual void Run(RichEditControl control) { }
    }
    public class UndoItem : RichEditCommandBarButtonItem { protected override void Run(RichEditControl c) { c.Undo(); } }
    public class RedoItem : RichEditCommandBarButtonItem { protected override void Run(RichEditControl c) { c.Redo(); } }
    public class FileNewItem : RichEditCommandBarButtonItem { protected override void Run(RichEditControl c) { c.CreateNewDocument(); } }
    public class FileOpenItem : RichEditCommandBarButtonItem
    {
        protected override void Run(RichEditControl c)
        {
            // This stub's Open dialog offers only RTF, plain text and HTML, unlike DevExpress,
            // which also opens formats such as DOCX.
            using (var d = new OpenFileDialog { Filter = "Rich Text (*.rtf)|*.rtf|Text (*.txt)|*.txt|HTML (*.htm;*.html)|*.htm;*.html" })
                if (d.ShowDialog(c) == DialogResult.OK) c.LoadDocument(d.FileName);
        }
    }
    public class FileSaveAsItem : RichEditCommandBarButtonItem
    {
        protected override void Run(RichEditControl c)
        {
            using (var d = new SaveFileDialog { Filter = "Rich Text (*.rtf)|*.rtf|Text (*.txt)|*.txt|HTML (*.html)|*.html", FileName = c.Options.DocumentSaveOptions.DefaultFileName })
                if (d.ShowDialog(c) == DialogResult.OK)
                    c.SaveDocument(d.FileName, d.FilterIndex == 2 ? DocumentFormat.PlainText : d.FilterIndex == 3 ? DocumentFormat.Html : DocumentFormat.Rtf);
        }
    }
    public class FileSaveItem : FileSaveAsItem
    {
        protected override void Run(RichEditControl c)
        {
            string f = c.Options.DocumentSaveOptions.CurrentFileName;
            if (string.IsNullOrEmpty(f)) base.Run(c); else c.SaveDocument(f, c.Options.DocumentSaveOptions.CurrentFormat == DocumentFormat.Undefined ? DocumentFormat.Rtf : c.Options.DocumentSaveOptions.CurrentFormat);
        }
    }
    /// <summary>Printing stays plain: the text goes through a printing system.</summary>
    public class QuickPrintItem : RichEditCommandBarButtonItem { protected override void Run(RichEditControl c) { Ps(c).Print(); } internal static XtraPrinting.PrintingSystem Ps(RichEditControl c) { var p = new XtraPrinting.PrintingSystem(); p.Document.Title = c.Text; return p; } }
    /// <summary>
    /// The printing system from QuickPrintItem.Ps gets only the control's text as its title, not
    /// the document's pages, so Print, Quick Print and Print Preview here do not print the
    /// document, unlike DevExpress, which prints the rich-edit content.
    /// </summary>
    public class PrintItem : RichEditCommandBarButtonItem { protected override void Run(RichEditControl c) { QuickPrintItem.Ps(c).PrintDlg(); } }
    public class PrintPreviewItem : RichEditCommandBarButtonItem
    {
        protected override void Run(RichEditControl c)
        {
            using (var f = new Form { Text = "Print Preview", Width = 700, Height = 500 })
            {
                f.Controls.Add(new PrintControl { Dock = DockStyle.Fill, PrintingSystem = QuickPrintItem.Ps(c) });
                f.ShowDialog(c);
            }
        }
    }
    /// <summary>
    /// These items keep the empty Run, so clicking them changes nothing in this stub, unlike
    /// DevExpress, where they set margins, orientation, columns, breaks, line numbering or page
    /// colour, or open their dialogs.
    /// </summary>
    public class ShowDocumentPropertiesFormItem : RichEditCommandBarButtonItem { }
    public class SetNormalSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetNarrowSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetModerateSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class SetWideSectionPageMarginsItem : RichEditCommandBarButtonItem { }
    public class ShowPageMarginsSetupFormItem : RichEditCommandBarButtonItem { }
    public class SetPortraitPageOrientationItem : RichEditCommandBarButtonItem { }
    public class SetLandscapePageOrientationItem : RichEditCommandBarButtonItem { }
    public class SetSectionOneColumnItem : RichEditCommandBarButtonItem { }
    public class SetSectionTwoColumnsItem : RichEditCommandBarButtonItem { }
    public class SetSectionThreeColumnsItem : RichEditCommandBarButtonItem { }
    public class ShowColumnsSetupFormItem : RichEditCommandBarButtonItem { }
    public class InsertPageBreakItem : RichEditCommandBarButtonItem { }
    public class InsertColumnBreakItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakNextPageItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakEvenPageItem : RichEditCommandBarButtonItem { }
    public class InsertSectionBreakOddPageItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingNoneItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingContinuousItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingRestartNewPageItem : RichEditCommandBarButtonItem { }
    public class SetSectionLineNumberingRestartNewSectionItem : RichEditCommandBarButtonItem { }
    public class ToggleParagraphSuppressLineNumbersItem : RichEditCommandBarButtonItem { }
    public class ShowLineNumberingFormItem : RichEditCommandBarButtonItem { }
    public class ChangePageColorItem : RichEditCommandBarButtonItem { }
    /// <summary>Drop-down items grouping the page-layout commands.</summary>
    public class ChangeSectionPageMarginsItem : BarSubItem { }
    public class ChangeSectionPageOrientationItem : BarSubItem { }
    public class ChangeSectionPaperKindItem : BarSubItem { }
    public class ChangeSectionColumnsItem : BarSubItem { }
    public class InsertBreakItem : BarSubItem { }
    public class ChangeSectionLineNumberingItem : BarSubItem { }
}

namespace DevExpress.XtraSpreadsheet.UI
{
    using DevExpress.XtraSpreadsheet.Commands;

    /// <summary>Links spreadsheet bar items to the control they act on.</summary>
    public class SpreadsheetBarController : Component
    {
        SpreadsheetControl control;
        public SpreadsheetBarController() { }
        public SpreadsheetBarController(IContainer container) { if (container != null) container.Add(this); }
        public List<BarItem> BarItems { get; } = new List<BarItem>();
        public SpreadsheetControl Control
        {
            get { return control; }
            set { control = value; foreach (var i in BarItems) { var s = i as SpreadsheetCommandBarButtonItem; if (s != null) s.Control = value; } }
        }
    }
    /// <summary>A button running a spreadsheet command (by CommandName, a SpreadsheetCommandId name) through the control's command service.</summary>
    public class SpreadsheetCommandBarButtonItem : BarButtonItem
    {
        public SpreadsheetCommandBarButtonItem()
        {
            ItemClick += (s, e) =>
            {
                SpreadsheetCommandId id;
                if (Control != null && Enum.TryParse(CommandName ?? "", out id)) Control.ExecuteCommand(id);
            };
        }
        public string CommandName { get; set; }
        public SpreadsheetControl Control { get; set; }
    }
}
