// Stand-in for DevExpress XtraRichEdit, Office and XtraSpellChecker (not served here): RichEditControl is a
// RichTextBox with the document API this project's callers use (MetaXtraDocument, RichTextEditExtCtrl,
// CodeEdit, SQLCodeEdit): RTF/HTML/plain text in and out, a Document with sections, ranges and syntax-highlight
// tokens, replaceable services (ISyntaxHighlightService runs after each text change) and the DocumentLoaded
// event. HTML is plain: text in, simple paragraphs out. Spell checking stays plain: no dictionaries, only the
// events of a check (F7).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;

namespace DevExpress.Office
{
    public enum DocumentUnit { Document, Inch, Millimeter, Centimeter, Point }
}

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Doc, Mht }
    public enum RichEditScrollbarVisibility { Auto, Visible, Hidden }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }
    public enum PrintPreviewFormKind { Auto, Ribbon, Bars }
    public enum RichEditViewType { Simple, Draft, PrintLayout }

    public class DocumentSaveOptions
    {
        public DocumentFormat CurrentFormat { get; set; }
        public DocumentFormat DefaultFormat { get; set; } = DocumentFormat.Rtf;
        public string DefaultFileName { get; set; } = "Document";
        public string CurrentFileName { get; set; }
    }
    public class RulerOptions { public RichEditRulerVisibility Visibility { get; set; } }
    public class ScrollbarOptions
    {
        internal Action Changed;
        RichEditScrollbarVisibility visibility;
        public RichEditScrollbarVisibility Visibility { get { return visibility; } set { visibility = value; Changed?.Invoke(); } }
    }
    public class PrintingOptions { public PrintPreviewFormKind PrintPreviewFormKind { get; set; } }
    public class RichEditControlOptions
    {
        public DocumentSaveOptions DocumentSaveOptions { get; } = new DocumentSaveOptions();
        public RulerOptions HorizontalRuler { get; } = new RulerOptions();
        public RulerOptions VerticalRuler { get; } = new RulerOptions();
        public ScrollbarOptions HorizontalScrollbar { get; } = new ScrollbarOptions();
        public ScrollbarOptions VerticalScrollbar { get; } = new ScrollbarOptions();
        public PrintingOptions Printing { get; } = new PrintingOptions();
    }

    public class RichEditView
    {
        internal RichEditView(RichEditViewType type) { Type = type; }
        public RichEditViewType Type { get; private set; }
        public bool AllowDisplayLineNumbers { get; set; }
    }
    public class RichEditViewRepository
    {
        public RichEditView SimpleView { get; } = new RichEditView(RichEditViewType.Simple);
        public RichEditView DraftView { get; } = new RichEditView(RichEditViewType.Draft);
        public RichEditView PrintLayoutView { get; } = new RichEditView(RichEditViewType.PrintLayout);
    }

    /// <summary>A rich text editor on a RichTextBox.</summary>
    public class RichEditControl : RichTextBox
    {
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        bool highlighting;

        public RichEditControl()
        {
            Options = new RichEditControlOptions();
            Options.HorizontalScrollbar.Changed = Options.VerticalScrollbar.Changed = ApplyScrollbars;
            Views = new RichEditViewRepository();
            ActiveViewType = RichEditViewType.PrintLayout;
            Document = new Document(this);
            AcceptsTab = true;
            HideSelection = false;
        }

        public event EventHandler DocumentLoaded;

        /// <summary>
        /// The views and ActiveViewType only record values here: the box looks the same in every
        /// view and AllowDisplayLineNumbers draws nothing, while DevExpress switches layout and
        /// shows line numbers.
        /// </summary>
        public Document Document { get; private set; }
        public RichEditControlOptions Options { get; private set; }
        public RichEditViewRepository Views { get; private set; }
        public RichEditViewType ActiveViewType { get; set; }
        public RichEditView ActiveView
        {
            get { return ActiveViewType == RichEditViewType.Simple ? Views.SimpleView : ActiveViewType == RichEditViewType.Draft ? Views.DraftView : Views.PrintLayoutView; }
        }
        public DevExpress.XtraSpellChecker.SpellChecker SpellChecker { get; set; }
        public object MenuManager { get; set; }

        /// <summary>The document as RTF; a value that is not RTF is taken as plain text.</summary>
        public string RtfText
        {
            get { return Rtf; }
            set
            {
                string v = value ?? string.Empty;
                if (v.TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal)) Rtf = v; else Text = v;
                OnDocumentLoaded();
            }
        }
        /// <summary>The document as simple HTML (one paragraph per line); set, the tags are dropped and the text kept.</summary>
        public string HtmlText
        {
            // Every line becomes a plain paragraph and all colours, fonts and other formatting are
            // dropped, whereas DevExpress exports the formatting as HTML.
            get { return HtmlConvert.FromText(Text); }
            set { Text = HtmlConvert.ToText(value); OnDocumentLoaded(); }
        }

        public void CreateNewDocument() { Clear(); OnDocumentLoaded(); }
        public void LoadDocument(string fileName) { LoadDocument(fileName, FormatOf(fileName)); }
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            using (var fs = File.OpenRead(fileName)) LoadDocument(fs, format);
            Options.DocumentSaveOptions.CurrentFileName = fileName;
        }
        public void LoadDocument(Stream stream, DocumentFormat format)
        {
            // The stream is read as UTF-8 text (a byte-order mark can override that). OpenXml and
            // Doc are not parsed as Word files as DevExpress does: they fall to RtfText, which
            // shows anything not starting with an RTF header as plain text.
            string text = new StreamReader(stream, Encoding.UTF8, true).ReadToEnd();
            Options.DocumentSaveOptions.CurrentFormat = format;
            if (format == DocumentFormat.Html || format == DocumentFormat.Mht) HtmlText = text;
            else if (format == DocumentFormat.PlainText) { Text = text; OnDocumentLoaded(); }
            else RtfText = text;
        }
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var fs = File.Create(fileName)) SaveDocument(fs, format);
            Options.DocumentSaveOptions.CurrentFileName = fileName;
            Modified = false;
        }
        public void SaveDocument(Stream stream, DocumentFormat format)
        {
            // OpenXml and Doc write the RTF text here, not Word files as in DevExpress.
            string text = format == DocumentFormat.Html || format == DocumentFormat.Mht ? HtmlText : format == DocumentFormat.PlainText ? Text : Rtf;
            var bytes = new UTF8Encoding(false).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
        static DocumentFormat FormatOf(string fileName)
        {
            string ext = (Path.GetExtension(fileName) ?? "").ToLowerInvariant();
            // Only .txt, .htm and .html are told apart; every other extension, .docx and .doc
            // included, loads as RTF, unlike DevExpress, which opens Word files by their
            // extension.
            return ext == ".txt" ? DocumentFormat.PlainText : ext == ".htm" || ext == ".html" ? DocumentFormat.Html : DocumentFormat.Rtf;
        }

        public new object GetService(Type serviceType)
        {
            object s;
            return services.TryGetValue(serviceType, out s) ? s : base.GetService(serviceType);
        }
        public void AddService(Type serviceType, object serviceInstance) { services[serviceType] = serviceInstance; }
        public void RemoveService(Type serviceType) { services.Remove(serviceType); }
        public void ReplaceService<T>(T newService) where T : class { services[typeof(T)] = newService; }

        protected virtual void OnDocumentLoaded()
        {
            Modified = false;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
            RunSyntaxHighlight();
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            RunSyntaxHighlight();
        }
        void RunSyntaxHighlight()
        {
            var service = GetService(typeof(ISyntaxHighlightService)) as ISyntaxHighlightService;
            if (service == null || highlighting) return;
            highlighting = true;
            try { service.Execute(); } finally { highlighting = false; }
        }
        /// <summary>Colours the token ranges; the text and the caret stay as they are.</summary>
        internal void ApplyTokens(IList<SyntaxHighlightToken> tokens)
        {
            bool was = highlighting; highlighting = true;
            int selStart = SelectionStart, selLength = SelectionLength;
            try
            {
                SelectAll();
                SelectionColor = ForeColor;
                SelectionBackColor = BackColor;
                int len = TextLength;
                foreach (var t in tokens)
                {
                    if (t == null || t.Start < 0 || t.Start >= len || t.Length <= 0) continue;
                    Select(t.Start, Math.Min(t.Length, len - t.Start));
                    if (t.Properties != null && t.Properties.ForeColor.HasValue) SelectionColor = t.Properties.ForeColor.Value;
                    if (t.Properties != null && t.Properties.BackColor.HasValue) SelectionBackColor = t.Properties.BackColor.Value;
                }
            }
            finally { Select(selStart, selLength); highlighting = was; }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F7 && SpellChecker != null) { SpellChecker.Check(this); return true; }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        void ApplyScrollbars()
        {
            bool h = Options.HorizontalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            bool v = Options.VerticalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            // Auto and Visible both give the RichTextBox bars that appear only when the text needs
            // them, so Visible does not force a bar as it does in DevExpress; any horizontal bar
            // also turns word wrap off.
            ScrollBars = h && v ? RichTextBoxScrollBars.Both : h ? RichTextBoxScrollBars.Horizontal : v ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.None;
            if (h) WordWrap = false;
        }
    }

    internal static class HtmlConvert
    {
        public static string FromText(string text)
        {
            var sb = new StringBuilder("<html><body>");
            foreach (var line in (text ?? "").Replace("\r\n", "\n").Split('\n'))
                sb.Append("<p>").Append(WebUtility.HtmlEncode(line)).Append("</p>");
            return sb.Append("</body></html>").ToString();
        }
        public static string ToText(string html)
        {
            if (string.IsNullOrEmpty(html)) return string.Empty;
            string s = Regex.Replace(html, @"<(head|style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<br\s*/?>|</p>|</div>|</tr>|</h\d>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]+>", "");
            return WebUtility.HtmlDecode(s).TrimEnd('\n');
        }
    }
}

namespace DevExpress.XtraRichEdit.API.Native
{
    public sealed class DocumentPosition
    {
        readonly int position;
        internal DocumentPosition(int position) { this.position = position; }
        public int ToInt() { return position; }
        public override string ToString() { return position.ToString(CultureInfo.InvariantCulture); }
    }
    public class DocumentRange
    {
        internal DocumentRange(int start, int length) { Start = new DocumentPosition(start); End = new DocumentPosition(start + length); Length = length; }
        public DocumentPosition Start { get; private set; }
        public DocumentPosition End { get; private set; }
        public int Length { get; private set; }
    }
    public enum LineNumberingRestart { Continuous, NewPage, NewSection }

    public class SectionLineNumbering
    {
        public int CountBy { get; set; }
        public int Start { get; set; } = 1;
        public float Distance { get; set; }
        public LineNumberingRestart RestartType { get; set; }
    }
    public class Section
    {
        public SectionLineNumbering LineNumbering { get; } = new SectionLineNumbering();
    }
    public class SectionCollection : System.Collections.ObjectModel.ReadOnlyCollection<Section>
    {
        /// <summary>
        /// Sections always holds exactly one section, whatever the text, while DevExpress keeps one
        /// per section of the document.
        /// </summary>
        internal SectionCollection() : base(new List<Section> { new Section() }) { }
    }

    public class SyntaxHighlightProperties
    {
        public Color? ForeColor { get; set; }
        public Color? BackColor { get; set; }
    }
    public class SyntaxHighlightToken
    {
        public SyntaxHighlightToken(int start, int length, SyntaxHighlightProperties properties) { Start = start; Length = length; Properties = properties; }
        public int Start { get; private set; }
        public int Length { get; private set; }
        public int End { get { return Start + Length; } }
        public SyntaxHighlightProperties Properties { get; private set; }
    }

    /// <summary>The text of the document; positions are offsets in Text.</summary>
    public class SubDocument
    {
        internal readonly RichEditControl Control;
        internal SubDocument(RichEditControl control) { Control = control; }
        public string Text { get { return Control.Text; } }
        public DocumentRange Range { get { return new DocumentRange(0, Control.TextLength); } }
        public DocumentRange CreateRange(int start, int length) { return new DocumentRange(start, length); }
        public DocumentRange CreateRange(DocumentPosition start, int length) { return new DocumentRange(start.ToInt(), length); }
        public string GetText(DocumentRange range)
        {
            string t = Control.Text;
            int s = Math.Max(0, Math.Min(range.Start.ToInt(), t.Length));
            return t.Substring(s, Math.Max(0, Math.Min(range.Length, t.Length - s)));
        }
        public DocumentRange AppendText(string text) { int s = Control.TextLength; Control.AppendText(text); return new DocumentRange(s, text.Length); }
        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int p = Math.Min(position.ToInt(), Control.TextLength);
            Control.Select(p, 0); Control.SelectedText = text;
            return new DocumentRange(p, text.Length);
        }
        public void Replace(DocumentRange range, string text) { Control.Select(range.Start.ToInt(), range.Length); Control.SelectedText = text; }
        public void Delete(DocumentRange range) { Replace(range, string.Empty); }
    }

    public class Document : SubDocument
    {
        internal Document(RichEditControl control) : base(control) { Sections = new SectionCollection(); }
        public DevExpress.Office.DocumentUnit Unit { get; set; }
        public SectionCollection Sections { get; private set; }
        public string RtfText { get { return Control.RtfText; } set { Control.RtfText = value; } }
        public string HtmlText { get { return Control.HtmlText; } set { Control.HtmlText = value; } }
        /// <summary>Colours the given ranges (the syntax-highlight service calls this).</summary>
        public void ApplySyntaxHighlight(List<SyntaxHighlightToken> tokens) { Control.ApplyTokens(tokens); }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>Highlights the document; the control calls Execute after each text change.</summary>
    public interface ISyntaxHighlightService
    {
        void Execute();
        /// <summary>
        /// The control only ever calls Execute; nothing in this stub calls ForceExecute.
        /// </summary>
        void ForceExecute();
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    public class HtmlDocumentExporterOptions
    {
        public bool EmbedImages { get; set; }
        public void CopyFrom(HtmlDocumentExporterOptions source) { if (source != null) EmbedImages = source.EmbedImages; }
    }
    public class RichEditDocumentExportOptions
    {
        public HtmlDocumentExporterOptions Html { get; } = new HtmlDocumentExporterOptions();
        public void CopyFrom(RichEditDocumentExportOptions source) { if (source != null) Html.CopyFrom(source.Html); }
    }
}

namespace DevExpress.XtraRichEdit.Import
{
    public class HtmlDocumentImporterOptions
    {
        public bool AutoDetectEncoding { get; set; } = true;
        public void CopyFrom(HtmlDocumentImporterOptions source) { if (source != null) AutoDetectEncoding = source.AutoDetectEncoding; }
    }
    public class RichEditDocumentImportOptions
    {
        public HtmlDocumentImporterOptions Html { get; } = new HtmlDocumentImporterOptions();
        public void CopyFrom(RichEditDocumentImportOptions source) { if (source != null) Html.CopyFrom(source.Html); }
    }
}

namespace DevExpress.XtraSpellChecker
{
    public class SpellingFormShowingEventArgs : EventArgs
    {
        public SpellingFormShowingEventArgs(string word) { Word = word; }
        public string Word { get; private set; }
        public bool Handled { get; set; }
    }
    public class SpellCheckerUnhandledExceptionEventArgs : EventArgs
    {
        public SpellCheckerUnhandledExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }
    public class PrepareSuggestionsEventArgs : EventArgs
    {
        public PrepareSuggestionsEventArgs(string word) { Word = word; }
        public string Word { get; private set; }
        public List<string> Suggestions { get; } = new List<string>();
    }
    public class AfterCheckWordEventArgs : EventArgs
    {
        public AfterCheckWordEventArgs(string word) { Word = word; }
        public string Word { get; private set; }
    }
    public delegate void SpellingFormShowingEventHandler(object sender, SpellingFormShowingEventArgs e);
    public delegate void SpellCheckerUnhandledExceptionEventHandler(object sender, SpellCheckerUnhandledExceptionEventArgs e);
    public delegate void PrepareSuggestionsEventHandler(object sender, PrepareSuggestionsEventArgs e);
    public delegate void AfterCheckWordEventHandler(object sender, AfterCheckWordEventArgs e);

    /// <summary>Spell checking stays plain: a check raises its events and finds no misspelling (no dictionaries).</summary>
    public class SpellChecker : Component
    {
        bool dictionariesLoaded;
        public SpellChecker() { }
        public SpellChecker(IContainer container) { if (container != null) container.Add(this); }
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public Control ParentContainer { get; set; }

        public event EventHandler BeforeLoadDictionaries;
        public event SpellingFormShowingEventHandler SpellingFormShowing;
        public event SpellCheckerUnhandledExceptionEventHandler UnhandledException;
        public event PrepareSuggestionsEventHandler PrepareSuggestions;
        public event AfterCheckWordEventHandler AfterCheckWord;

        /// <summary>Checks the control's text: each word is reported as checked; then the (empty) result is shown.</summary>
        public void Check(Control control)
        {
            try
            {
                if (!dictionariesLoaded) { BeforeLoadDictionaries?.Invoke(this, EventArgs.Empty); dictionariesLoaded = true; }
                var e = new SpellingFormShowingEventArgs(string.Empty);
                // SpellingFormShowing is raised once per check, with an empty word, before any
                // word is looked at; DevExpress raises it for each misspelled word it shows in the
                // spelling form.
                SpellingFormShowing?.Invoke(this, e);
                foreach (Match m in Regex.Matches(control.Text ?? string.Empty, @"\w+"))
                    AfterCheckWord?.Invoke(this, new AfterCheckWordEventArgs(m.Value));
                if (!e.Handled) MessageBox.Show(control, "The spelling check is complete.", "Spelling");
            }
            catch (Exception ex)
            {
                var a = new SpellCheckerUnhandledExceptionEventArgs(ex);
                UnhandledException?.Invoke(this, a);
                if (!a.Handled) throw;
            }
        }
    }
}
