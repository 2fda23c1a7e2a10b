// Stand-in for DevExpress Utils (not served here): the DevExpress.Utils types this project uses,
// written from its callers as plain WinForms/System.Drawing code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    /// <summary>Text layout options of an appearance.</summary>
    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        /// <summary>
        /// Only Word and EllipsisCharacter trimming reach the StringFormat in this stub. None,
        /// Character, EllipsisWord and EllipsisPath all keep the StringFormat default of character
        /// trimming, while DevExpress applies each Trimming value.
        /// </summary>
        internal StringFormat ToStringFormat()
        {
            var f = new StringFormat();
            f.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            f.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            if (Trimming == Trimming.Word) f.Trimming = StringTrimming.Word;
            else if (Trimming == Trimming.EllipsisCharacter) f.Trimming = StringTrimming.EllipsisCharacter;
            return f;
        }
    }

    /// <summary>Which appearance settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    /// <summary>Colors, font and text options of a painted element.</summary>
    public class AppearanceObject
    {
        Font font;
        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; } }
        /// <summary>
        /// FontSizeDelta and FontStyleDelta are only stored in this stub, and the Font getter
        /// ignores them. In DevExpress they change the size and style of the font the element is
        /// painted with.
        /// </summary>
        public int FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var f = TextOptions.ToStringFormat())
                cache.Graphics.DrawString(text, Font, cache.GetSolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor), bounds, f);
        }
        /// <summary>
        /// In this stub, Assign copies the colors, font, deltas, gradient mode and image, but not
        /// Options or TextOptions. DevExpress's Assign also copies the option flags and text
        /// options.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null) return;
            BackColor = source.BackColor; BackColor2 = source.BackColor2; ForeColor = source.ForeColor; BorderColor = source.BorderColor;
            font = source.font; FontSizeDelta = source.FontSizeDelta; FontStyleDelta = source.FontStyleDelta; GradientMode = source.GradientMode; Image = source.Image;
        }
    }

    /// <summary>Format type and format string used to turn a value into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable f)
            {
                try { return f.ToString(FormatString, null); } catch (FormatException) { }
            }
            if (FormatType == FormatType.Custom && !string.IsNullOrEmpty(FormatString))
            {
                try { return string.Format(FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}", value); } catch (FormatException) { }
            }
            return value.ToString();
        }
    }

    /// <summary>What a layout save/restore covers.</summary>
    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
    }

    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }
    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    /// <summary>Small collection of named images.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { Images = new Images(); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public Images Images { get; private set; }
        /// <summary>Serialized images; the stand-in keeps what it is given and loads none.</summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void AddImage(Image image, string name) { Images.Add(image, name); }
        public void AddImage(Image image) { Images.Add(image, null); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        public static implicit operator ImageList(ImageCollection c)
        {
            if (c == null) return null;
            var list = new ImageList { ImageSize = c.ImageSize };
            for (int i = 0; i < c.Images.Count; i++) list.Images.Add(c.Images.Keys[i] ?? i.ToString(), c.Images[i]);
            return list;
        }
    }

    public class Images : IEnumerable
    {
        readonly List<Image> list = new List<Image>();
        internal readonly List<string> Keys = new List<string>();
        public int Count { get { return list.Count; } }
        public Image this[int index] { get { return list[index]; } }
        public Image this[string name] { get { int i = Keys.IndexOf(name); return i < 0 ? null : list[i]; } }
        public bool Contains(Image image) { return image != null && list.Contains(image); }
        public int IndexOf(Image image) { return image == null ? -1 : list.IndexOf(image); }
        public int Add(Image image, string name) { list.Add(image); Keys.Add(name); return list.Count - 1; }
        public int Add(Image image) { return Add(image, null); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>Serialized image list data as a designer writes it.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(object owner) { }
    }

    /// <summary>A small wait window with a caption and a title.</summary>
    public class WaitDialogForm : Form
    {
        readonly Label label;
        public WaitDialogForm() : this("Loading ...", "") { }
        public WaitDialogForm(string caption) : this(caption, "") { }
        public WaitDialogForm(string caption, string title)
        {
            LookAndFeel = new UserLookAndFeel(this);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Size = new Size(260, 90);
            Text = title;
            label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = caption };
            Controls.Add(label);
        }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public string Caption { get { return label.Text; } set { label.Text = value; Refresh(); } }
        public void SetCaption(string caption) { Caption = caption; }
        public new void Show() { base.Show(); Refresh(); }
    }

    /// <summary>Image options of buttons and bar items.</summary>
    public class ImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public object Images { get; set; }
        public ImageUri ImageUri { get; } = new ImageUri();
        public ContentAlignment Location { get; set; }
    }

    public class ImageUri
    {
        public string Uri { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image as designers store it; the stand-in keeps the bytes.</summary>
    [Serializable]
    public class SvgImage
    {
        public SvgImage() { }
        public SvgImage(Stream stream) { if (stream != null) { var ms = new MemoryStream(); stream.CopyTo(ms); Data = ms.ToArray(); } }
        public byte[] Data { get; private set; }
        public static SvgImage FromFile(string path) { using (var s = File.OpenRead(path)) return new SvgImage(s); }
    }
}
