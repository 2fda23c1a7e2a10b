// Stand-in for DevExpress XtraEditors registration, view infos and painters and Utils.Drawing (not
// served here): editors registered by name, view infos holding what is painted, painters drawing it.
// Written from the project's custom editors (ButtonCodeEditExt, RepositoryItemButtonRichTextEditExt,
// MetaRepositoryItemSearchEdit and their painters/view infos).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Graphics plus cached brushes and pens.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }
        public Graphics Graphics { get; private set; }
        public Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out var b)) brushes[color] = b = new SolidBrush(color);
            return b;
        }
        public void FillRectangle(Color color, Rectangle r) { Graphics.FillRectangle(GetSolidBrush(color), r); }
        public void DrawString(string text, Font font, Brush brush, Rectangle r, StringFormat format) { Graphics.DrawString(text, font, brush, r, format); }
        public void Dispose()
        {
            foreach (var b in brushes.Values) b.Dispose();
            foreach (var p in pens.Values) p.Dispose();
            brushes.Clear(); pens.Clear();
        }
    }

    /// <summary>Where and in what state an element is painted.</summary>
    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public ObjectInfoArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; set; }
    }

    /// <summary>Paints an element from its ObjectInfoArgs.</summary>
    public class ObjectPainter
    {
        public virtual void DrawObject(ObjectInfoArgs e)
        {
            if (e.Graphics != null && !e.Bounds.IsEmpty) ControlPaint.DrawBorder3D(e.Graphics, e.Bounds, Border3DStyle.Flat);
        }
        public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
        {
            if (painter == null || e == null) return;
            GraphicsCache saved = e.Cache;
            e.Cache = cache;
            try { painter.DrawObject(e); } finally { e.Cache = saved; }
        }
    }

    /// <summary>An inner element (sort glyph, filter button ...) of a painted element.</summary>
    public class DrawElementInfo
    {
        public DrawElementInfo() { }
        public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info) { ElementPainter = painter; ElementInfo = info; }
        public ObjectPainter ElementPainter { get; set; }
        public ObjectInfoArgs ElementInfo { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class DrawElementInfoCollection : CollectionBase
    {
        public DrawElementInfo this[int index] { get { return (DrawElementInfo)List[index]; } }
        public int Add(DrawElementInfo info) { return List.Add(info); }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>An editor view info that can tell the height it needs at a width.</summary>
    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }

    /// <summary>What an editor paints: its item, value, display text and rectangles.</summary>
    public class BaseEditViewInfo
    {
        public BaseEditViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; private set; }
        public BaseEdit OwnerEdit { get { return Item?.OwnerEdit; } }
        public object EditValue { get; set; }
        public virtual string DisplayText { get { return Item == null ? Convert.ToString(EditValue) : Item.GetDisplayText(EditValue); } }
        public Rectangle Bounds { get; set; }
        public Rectangle ClientRect { get; set; }
        public Rectangle ContentRect { get; set; }
        public AppearanceObject PaintAppearance { get { return Item?.Appearance ?? new AppearanceObject(); } }
        public virtual void CalcViewInfo(Graphics g)
        {
            ClientRect = Rectangle.Inflate(Bounds, -1, -1);
            ContentRect = Rectangle.Inflate(ClientRect, -2, -1);
        }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(RepositoryItem item) : base(item) { }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        public ButtonEditViewInfo(RepositoryItem item) : base(item) { }
        /// <summary>Width taken by the editor's buttons on the right; the content ends before them.</summary>
        public int ButtonsWidth { get; set; }
        public override void CalcViewInfo(Graphics g)
        {
            base.CalcViewInfo(g);
            var r = ContentRect;
            ContentRect = new Rectangle(r.X, r.Y, Math.Max(0, r.Width - ButtonsWidth), r.Height);
        }
    }

    public class SearchLookUpEditBaseViewInfo : ButtonEditViewInfo
    {
        public SearchLookUpEditBaseViewInfo(RepositoryItem item) : base(item) { }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Graphics, cache and view info handed to an editor painter.</summary>
    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache, bounds) { ViewInfo = viewInfo; }
        public BaseEditViewInfo ViewInfo { get; private set; }
    }

    /// <summary>A pressed editor button.</summary>
    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button) { Button = button; }
        public EditorButtonObjectInfoArgs(EditorButton button, AppearanceObject appearance) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public class BaseEditPainter : ObjectPainter
    {
        /// <summary>Paints the editor: background, then content, then text.</summary>
        public virtual void Draw(ControlGraphicsInfoArgs info)
        {
            DrawContent(info);
            DrawText(info);
        }
        protected virtual void DrawContent(ControlGraphicsInfoArgs info)
        {
            var app = info.ViewInfo.PaintAppearance;
            info.Graphics.FillRectangle(info.Cache.GetSolidBrush(app.BackColor.IsEmpty || !app.Options.UseBackColor ? SystemColors.Window : app.BackColor), info.ViewInfo.ClientRect);
        }
        protected virtual void DrawText(ControlGraphicsInfoArgs info)
        {
            var app = info.ViewInfo.PaintAppearance;
            TextRenderer.DrawText(info.Graphics, info.ViewInfo.DisplayText, app.Font, info.ViewInfo.ContentRect,
                app.ForeColor.IsEmpty ? SystemColors.WindowText : app.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
        public override void DrawObject(ObjectInfoArgs e) { if (e is ControlGraphicsInfoArgs c) Draw(c); else base.DrawObject(e); }
    }

    public class ButtonEditPainter : BaseEditPainter { }

    /// <summary>Draws a rich-text view info: the RTF value rendered as its plain text.</summary>
    public class RichTextEditPainter : BaseEditPainter
    {
        public static void DrawRTF(RichTextEditViewInfo viewInfo, GraphicsCache cache)
        {
            if (viewInfo == null || cache == null) return;
            TextRenderer.DrawText(cache.Graphics, viewInfo.PlainText, viewInfo.PaintAppearance.Font, viewInfo.ContentRect, SystemColors.WindowText,
                TextFormatFlags.Left | TextFormatFlags.Top | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>View info of a rich-text value: turns the RTF value into text and measures it.</summary>
    public class RichTextEditViewInfo : BaseEditViewInfo
    {
        public RichTextEditViewInfo(RepositoryItem item) : base(item) { }
        /// <summary>The value's text; RTF is read through a RichTextBox.</summary>
        public string PlainText
        {
            get
            {
                string s = Convert.ToString(EditValue);
                if (string.IsNullOrEmpty(s) || !s.TrimStart().StartsWith("{\\rtf")) return s ?? "";
                try { using (var rtb = new RichTextBox()) { rtb.Rtf = s; return rtb.Text; } }
                catch (ArgumentException) { return s; }
            }
        }
        public override string DisplayText { get { return PlainText; } }
        public int CalcHeight(int width)
        {
            var size = TextRenderer.MeasureText(PlainText.Length == 0 ? " " : PlainText, PaintAppearance.Font, new Size(Math.Max(1, width), int.MaxValue), TextFormatFlags.WordBreak);
            return size.Height;
        }
        public override void CalcViewInfo(Graphics g) { ClientRect = Bounds; ContentRect = Bounds; }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Marks a repository item class and names its static registration method.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; private set; }
    }

    /// <summary>Binds an editor name to its control, repository item, view info and painter.</summary>
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible;
        }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public BaseEditViewInfo CreateViewInfo(RepositoryItem item) { return (BaseEditViewInfo)Activator.CreateInstance(ViewInfoType, item); }
    }

    /// <summary>Editors by name; a name added again replaces the earlier entry.</summary>
    public class EditorClassInfoCollection : IEnumerable
    {
        readonly Dictionary<string, EditorClassInfo> items = new Dictionary<string, EditorClassInfo>();
        public int Count { get { lock (items) return items.Count; } }
        public void Add(EditorClassInfo info) { lock (items) items[info.Name] = info; }
        public bool Contains(string name) { lock (items) return items.ContainsKey(name); }
        public EditorClassInfo this[string name] { get { lock (items) return items.TryGetValue(name ?? "", out var i) ? i : null; } }
        public IEnumerator GetEnumerator() { lock (items) return new List<EditorClassInfo>(items.Values).GetEnumerator(); }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        static readonly string EditorNs = typeof(BaseEdit).Namespace, RepositoryNs = typeof(RepositoryItem).Namespace;

        /// <summary>The nearest class of this stand-in in a type's ancestry.</summary>
        internal static Type BuiltInType(Type t)
        {
            while (t.Assembly != typeof(BaseEdit).Assembly && t.BaseType != null) t = t.BaseType;
            return t;
        }

        /// <summary>Repository item for an editor name: the registered one, else the built-in one
        /// (RepositoryItem + the name without its Edit/Control ending, as for ComboBoxEdit).</summary>
        public RepositoryItem CreateRepositoryItem(string editorTypeName)
        {
            EditorClassInfo info = Editors[editorTypeName];
            Type t = info?.PropertiesType;
            if (t == null && !string.IsNullOrEmpty(editorTypeName))
            {
                var asm = typeof(RepositoryItem).Assembly;
                t = asm.GetType(RepositoryNs + ".RepositoryItem" + editorTypeName);
                foreach (string end in new[] { "Edit", "Control" })
                    if (t == null && editorTypeName.EndsWith(end)) t = asm.GetType(RepositoryNs + ".RepositoryItem" + editorTypeName.Substring(0, editorTypeName.Length - end.Length));
            }
            return t == null ? null : (RepositoryItem)Activator.CreateInstance(t);
        }

        /// <summary>Editor control for an editor name: the registered one, else the built-in one
        /// (null when there is no such BaseEdit).</summary>
        public BaseEdit CreateEditor(string editorTypeName)
        {
            EditorClassInfo info = Editors[editorTypeName];
            Type t = info != null ? info.EditorType : typeof(BaseEdit).Assembly.GetType(EditorNs + "." + editorTypeName);
            return t == null || !typeof(BaseEdit).IsAssignableFrom(t) ? null : (BaseEdit)Activator.CreateInstance(t);
        }
    }
}
