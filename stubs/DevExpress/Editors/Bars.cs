// Stand-in for DevExpress XtraBars (not served here): bar manager, bars and bar items shown as
// WinForms ToolStrips in the bar dock controls; clicking an item raises ItemClick on the item and
// on the manager. Written from the project's designers and handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Imitates the DevExpress bar system with WinForms tool strips: a BarManager holds bars and
    /// items and, once its form has a handle (or ForceInitialize is called), builds each bar as a
    /// ToolStrip, MenuStrip or StatusStrip inside a dock control for its side. Links from
    /// LinksPersistInfo and ItemLinks become tool strip items through each item's
    /// CreateToolStripItem. Clicking a strip item calls PerformClick, which runs the item's own
    /// click logic, then its ItemClick, then the manager's ItemClick. Item changes reach the
    /// already-built strip items through the internal Changed events.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, KeyTip = 4, Width = 8 }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Category an item belongs to in the customization window.</summary>
    [Serializable]
    public class BarManagerCategory
    {
        public BarManagerCategory() { }
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; set; }
        public Guid Guid { get; set; }
    }

    /// <summary>Command item of bars, menus and ribbons.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        public event ItemClickEventHandler ItemClick;
        internal event EventHandler Changed;

        public BarItem() { ImageOptions = new ImageOptions(); }
        public string Caption { get { return caption; } set { caption = value ?? ""; OnChanged(); } }
        public string Hint { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public Guid CategoryGuid { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; OnChanged(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; OnChanged(); } }
        public bool VisibleWhenVertical { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public ImageOptions ImageOptions { get; private set; }
        public ImageUri ImageUri { get { return ImageOptions.ImageUri; } }
        public BarManager Manager { get; internal set; }
        public string Description { get; set; }
        internal bool IsShown { get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; } }

        /// <summary>Clicks the item as the user would: raises ItemClick and the manager's ItemClick.</summary>
        public virtual void PerformClick() { PerformClick(null); }
        internal void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            var e = new ItemClickEventArgs(this, link);
            OnClick(e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }
        protected virtual void OnClick(ItemClickEventArgs e) { }
        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>The ToolStrip item shown for this item.</summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            ToolStripItem t = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            ApplyLook(t, paintStyle, inMenu);
            t.Click += (s, e) => PerformClick();
            return t;
        }
        /// <summary>Keeps a check-style item's tool strip check mark on the item's state.</summary>
        internal ToolStripItem WithCheckMark(ToolStripItem t, Func<bool> isChecked)
        {
            void Show() { if (t is ToolStripButton b) b.Checked = isChecked(); else if (t is ToolStripMenuItem m) m.Checked = isChecked(); }
            Show();
            Changed += (s, e) => Show();
            return t;
        }
        internal void ApplyLook(ToolStripItem t, BarItemPaintStyle paintStyle, bool inMenu)
        {
            t.Text = Caption; t.ToolTipText = string.IsNullOrEmpty(Hint) ? Caption : Hint; t.Enabled = Enabled; t.Tag = this;
            t.Image = ImageOptions.Image;
            // Indexed images are looked up only when Images is a WinForms ImageList. DevExpress
            // also accepts its own image collections there, but this stub leaves such items
            // without an image.
            if (t.Image == null && ImageOptions.ImageIndex >= 0 && Manager?.Images is ImageList il && ImageOptions.ImageIndex < il.Images.Count) t.Image = il.Images[ImageOptions.ImageIndex];
            BarItemPaintStyle ps = paintStyle != BarItemPaintStyle.Standard ? paintStyle : PaintStyle;
            t.DisplayStyle = inMenu || t.Image == null || ps == BarItemPaintStyle.CaptionGlyph ? ToolStripItemDisplayStyle.ImageAndText
                : ps == BarItemPaintStyle.Caption ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.Image;
            if (Alignment == BarItemLinkAlignment.Right) t.Alignment = ToolStripItemAlignment.Right;
            t.Available = IsShown;
            Changed += (s, e) => { t.Text = Caption; t.Enabled = Enabled; t.Available = IsShown; };
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Caption = caption; manager?.Items.Add(this); }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public int GroupIndex { get; set; }
        public bool Down { get { return down; } set { down = value; OnChanged(); } }
        /// <summary>Menu dropped down by a DropDown-style button.</summary>
        protected override void OnClick(ItemClickEventArgs e)
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown)
            {
                if (GroupIndex != 0 && Manager != null)
                {
                    foreach (BarItem i in Manager.Items) if (i is BarButtonItem b && b != this && b.GroupIndex == GroupIndex) b.Down = false;
                    Down = true;
                }
                else Down = !Down;
            }
        }
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            return WithCheckMark(base.CreateToolStripItem(paintStyle, inMenu), () => Down);
        }
    }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked
        {
            get { return isChecked; }
            set { if (isChecked == value) return; isChecked = value; OnChanged(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
        }
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }
        public int GroupIndex { get; set; }
        protected override void OnClick(ItemClickEventArgs e)
        {
            if (GroupIndex != 0 && Manager != null)
            {
                foreach (BarItem i in Manager.Items) if (i is BarCheckItem c && c != this && c.GroupIndex == GroupIndex) c.Checked = false;
                Checked = true;
            }
            else Checked = !Checked;
        }
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            return WithCheckMark(base.CreateToolStripItem(paintStyle, inMenu), () => Checked);
        }
    }

    /// <summary>Text shown in a bar (a status bar's fields).</summary>
    public class BarStaticItem : BarItem
    {
        public BorderStyles Border { get; set; }
        public int Width { get; set; }
        public Size Size { get; set; }
        public StringAlignment TextAlignment { get; set; }
        public int LeftIndent { get; set; }
        public int RightIndent { get; set; }
        public bool AutoSize { get; set; } = true;
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            var l = new ToolStripLabel();
            ApplyLook(l, paintStyle, inMenu);
            if (Size.Width > 0) { l.AutoSize = false; l.Width = Size.Width; }
            return l;
        }
    }

    /// <summary>Item that drops down its own links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(); ItemLinks = new BarItemLinkCollection(); }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public event EventHandler Popup;
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ApplyLook(t, paintStyle, inMenu);
            t.DropDownOpening += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            BarManager.AddLinks(t.DropDownItems, LinksPersistInfo, ItemLinks, true);
            return t;
        }
    }

    /// <summary>Item hosting an editor made from Edit (a repository item); EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        object editValue;
        BaseEdit editor;
        public event EventHandler EditValueChanged;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public int EditHeight { get; set; }
        public BorderStyles Border { get; set; }
        public object EditValue
        {
            get { return editValue; }
            set { if (Equals(editValue, value)) return; editValue = value; if (editor != null) editor.EditValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            editor = Edit?.CreateEditor();
            if (editor == null) { var l = new ToolStripLabel(); ApplyLook(l, paintStyle, inMenu); return l; }
            editor.Width = EditWidth;
            if (EditHeight > 0) editor.Height = EditHeight;
            editor.EditValue = editValue;
            editor.EditValueChanged += (s, e) => EditValue = editor.EditValue;
            var host = new ToolStripControlHost(editor) { Tag = this, ToolTipText = Hint, AutoSize = false, Width = EditWidth };
            if (Alignment == BarItemLinkAlignment.Right) host.Alignment = ToolStripItemAlignment.Right;
            if (!string.IsNullOrEmpty(Caption) && paintStyle != BarItemPaintStyle.Standard) return new ToolStripEditWithCaption(Caption, host);
            return host;
        }
        /// <summary>A caption label followed by the editor; only used to carry both into the strip.</summary>
        internal class ToolStripEditWithCaption : ToolStripLabel
        {
            public ToolStripEditWithCaption(string caption, ToolStripControlHost host) : base(caption) { Host = host; }
            public ToolStripControlHost Host { get; private set; }
        }
    }

    /// <summary>Menu listing the manager's bars, each with a check to show or hide it.</summary>
    public class BarToolbarsListItem : BarItem
    {
        internal override ToolStripItem CreateToolStripItem(BarItemPaintStyle paintStyle, bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            ApplyLook(t, paintStyle, inMenu);
            t.DropDownItems.Add(new ToolStripMenuItem("-"));
            t.DropDownOpening += (s, e) =>
            {
                t.DropDownItems.Clear();
                if (Manager == null) return;
                foreach (Bar b in Manager.Bars)
                {
                    var bar = b;
                    var m = new ToolStripMenuItem(string.IsNullOrEmpty(bar.Text) ? bar.BarName : bar.Text) { Checked = bar.Visible };
                    m.Click += (s2, e2) => bar.Visible = !bar.Visible;
                    t.DropDownItems.Add(m);
                }
            };
            return t;
        }
    }

    /// <summary>A link of an item in a bar or menu, as the designer lists it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item) { UserDefine = userDefine; UserPaintStyle = paintStyle; }
        /// <summary>
        /// This stub keeps only the item, the group start, visibility and the paint style. The
        /// caption, width, key tip and most-recently-used arguments are dropped, so a link always
        /// shows its item's own caption, whereas DevExpress keeps these values on the link and
        /// applies them when UserDefine flags them.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, string keyTip, BarItemPaintStyle paintStyle)
            : this(item, beginGroup) { UserDefine = userDefine; UserPaintStyle = paintStyle; Visible = visible; }
        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle UserPaintStyle { get; set; }
    }

    public class LinksInfo : CollectionBase
    {
        public LinkPersistInfo this[int index] { get { return (LinkPersistInfo)List[index]; } }
        public int Add(LinkPersistInfo info) { return List.Add(info); }
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) List.Add(i); }
    }

    /// <summary>An item shown in a bar, menu or ribbon group.</summary>
    public class BarItemLink
    {
        bool visible = true;
        internal event EventHandler Changed;
        public BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool BeginGroup { get; set; }
        public string Caption { get { return Item.Caption; } }
    }

    public class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> links = new List<BarItemLink>();
        internal event EventHandler Changed;
        public int Count { get { return links.Count; } }
        public BarItemLink this[int index] { get { return links[index]; } }
        public BarItemLink Add(BarItem item) { return Add(item, false); }
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var l = new BarItemLink(item) { BeginGroup = beginGroup };
            l.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            links.Add(l);
            Changed?.Invoke(this, EventArgs.Empty);
            return l;
        }
        public void Clear() { links.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
        public IEnumerator GetEnumerator() { return links.GetEnumerator(); }
    }

    public class OptionsBar
    {
        public bool UseWholeRow { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
        /// <summary>
        /// None of these options is applied to the built strips. In DevExpress, UseWholeRow
        /// stretches a bar across its dock row and MultiLine wraps its links onto more rows.
        /// </summary>
        public bool MultiLine { get; set; }
    }

    /// <summary>A toolbar, main menu or status bar of a BarManager.</summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Bar : Component
    {
        bool visible = true;
        public Bar() { LinksPersistInfo = new LinksInfo(); ItemLinks = new BarItemLinkCollection(); OptionsBar = new OptionsBar(); }
        public Bar(BarManager manager, string name) : this() { BarName = name; Text = name; manager?.Bars.Add(this); }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public int Offset { get; set; }
        public DefaultBoolean HideWhenMerging { get; set; }
        public OptionsBar OptionsBar { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public BarManager Manager { get; internal set; }
        public bool Visible { get { return visible; } set { visible = value; if (Strip != null) Strip.Visible = value; } }
        internal ToolStrip Strip;
        internal bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
    }

    public class Bars : CollectionBase
    {
        readonly BarManager owner;
        internal Bars(BarManager owner) { this.owner = owner; }
        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string barName] { get { foreach (Bar b in List) if (b.BarName == barName) return b; return null; } }
        public int Add(Bar bar) { bar.Manager = owner; return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
    }

    public class BarItems : CollectionBase
    {
        readonly BarManager owner;
        internal BarItems(BarManager owner) { this.owner = owner; }
        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public BarItem this[string name] { get { foreach (BarItem i in List) if (i.Name == name) return i; return null; } }
        public int Add(BarItem item) { item.Manager = owner; return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }

    public class BarManagerCategoryCollection : CollectionBase
    {
        public BarManagerCategory this[int index] { get { return (BarManagerCategory)List[index]; } }
        public int Add(BarManagerCategory c) { return List.Add(c); }
        public void AddRange(BarManagerCategory[] cs) { foreach (var c in cs) if (c != null) List.Add(c); }
    }

    public class BarDockControls : CollectionBase
    {
        readonly BarManager owner;
        internal BarDockControls(BarManager owner) { this.owner = owner; }
        public BarDockControl this[int index] { get { return (BarDockControl)List[index]; } }
        public int Add(BarDockControl c) { c.Manager = owner; return List.Contains(c) ? List.IndexOf(c) : List.Add(c); }
        public BarDockControl this[BarDockStyle dock]
        {
            get
            {
                foreach (BarDockControl c in List) if (c.BarDockStyle == dock) return c;
                return null;
            }
        }
    }

    /// <summary>Strip of the form where bars dock (Top, Bottom, Left, Right by its Dock).</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
        public BarManager Manager { get; set; }
        internal BarDockStyle BarDockStyle
        {
            get { return Dock == DockStyle.Top ? BarDockStyle.Top : Dock == DockStyle.Bottom ? BarDockStyle.Bottom : Dock == DockStyle.Left ? BarDockStyle.Left : Dock == DockStyle.Right ? BarDockStyle.Right : BarDockStyle.None; }
        }
    }

    /// <summary>Dock control placed anywhere on a form.</summary>
    public class StandaloneBarDockControl : BarDockControl { }

    /// <summary>Shared look settings of bars and dock panels.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { LookAndFeel = new UserLookAndFeel(this); PropertiesBar = new BarManagerProperties(); }
        public BarAndDockingController(IContainer container) : this() { container?.Add(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public string PaintStyleName { get; set; }
        public BarManagerProperties PropertiesBar { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
        public Size DefaultGlyphSize { get; set; } = new Size(16, 16);
        public Size DefaultLargeGlyphSize { get; set; } = new Size(32, 32);
    }

    /// <summary>Owns the bars and items of a form and shows each bar as a ToolStrip (the main menu
    /// as a MenuStrip) in the dock control of its DockStyle.</summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        Control form;
        bool initializing, built;
        public event ItemClickEventHandler ItemClick;

        public BarManager() { Bars = new Bars(this); Items = new BarItems(this); DockControls = new BarDockControls(this); Categories = new BarManagerCategoryCollection(); RepositoryItems = new RepositoryItemCollection(); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Bars Bars { get; private set; }
        public BarItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public BarManagerCategoryCollection Categories { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public BarAndDockingController Controller { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public ImageCollectionStreamer ImageStream { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public int MaxItemId { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; } = true;
        public bool AllowShowToolbarsPopup { get; set; } = true;
        public bool CloseButtonAffectAllTabs { get; set; } = true;
        public Control Form
        {
            get { return form; }
            set
            {
                form = value;
                if (form != null && !initializing) form.HandleCreated += (s, e) => Build();
            }
        }
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }

        public void BeginInit() { initializing = true; }
        public void EndInit()
        {
            initializing = false;
            if (form == null) return;
            if (form.IsHandleCreated) Build(); else form.HandleCreated += (s, e) => Build();
        }
        public void ForceInitialize() { Build(); }

        /// <summary>Puts each visible bar into its dock control, making the dock controls the designer did not add.</summary>
        void Build()
        {
            if (built || form == null) return;
            built = true;
            foreach (BarItem i in Items) i.Manager = this;
            var ordered = new List<Bar>();
            foreach (Bar b in Bars) ordered.Add(b);
            ordered.Sort((a, b) => a.DockRow != b.DockRow ? a.DockRow.CompareTo(b.DockRow) : a.DockCol.CompareTo(b.DockCol));
            ordered.Reverse();
            foreach (Bar bar in ordered)
            {
                // A bar whose DockStyle is None or Standalone is put in the top dock control here.
                // In DevExpress, None gives a floating bar and Standalone puts the bar in a
                // StandaloneBarDockControl. FloatLocation, FloatSize and CanDockStyle are never
                // read.
                BarDockStyle dock = bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone ? BarDockStyle.Top : bar.DockStyle;
                BarDockControl host = DockControls[dock];
                if (host == null)
                {
                    host = new BarDockControl { Dock = dock == BarDockStyle.Bottom ? DockStyle.Bottom : dock == BarDockStyle.Left ? DockStyle.Left : dock == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top };
                    DockControls.Add(host);
                    form.Controls.Add(host);
                }
                ToolStrip strip = bar.IsMainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                strip.Text = bar.Text; strip.Name = bar.BarName; strip.Visible = bar.Visible;
                // The grip is hidden, and no code here moves a bar, so each bar stays where Build
                // puts it. DevExpress lets the user drag bars to other dock sites when the bar's
                // options allow it.
                strip.GripStyle = ToolStripGripStyle.Hidden;
                if (dock == BarDockStyle.Left || dock == BarDockStyle.Right) { strip.Dock = DockStyle.Left; strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow; }
                else strip.Dock = DockStyle.Top;
                AddLinks(strip.Items, bar.LinksPersistInfo, bar.ItemLinks, bar.IsMainMenu);
                bar.Strip = strip;
                host.Controls.Add(strip);
            }
            foreach (BarDockControl c in DockControls) c.PerformLayout();
        }

        internal static void AddLinks(ToolStripItemCollection target, LinksInfo infos, BarItemLinkCollection links, bool inMenu)
        {
            foreach (LinkPersistInfo li in infos)
                if (li.Item != null && li.Visible) AddItem(target, li.Item, li.BeginGroup, li.UserDefine.HasFlag(BarLinkUserDefines.PaintStyle) ? li.UserPaintStyle : BarItemPaintStyle.Standard, inMenu);
            foreach (BarItemLink l in links)
                if (l.Visible) AddItem(target, l.Item, l.BeginGroup, BarItemPaintStyle.Standard, inMenu);
        }
        static void AddItem(ToolStripItemCollection target, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle, bool inMenu)
        {
            if (beginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
            ToolStripItem t = item.CreateToolStripItem(paintStyle, inMenu);
            if (t is BarEditItem.ToolStripEditWithCaption c) { target.Add(c); target.Add(c.Host); }
            else target.Add(t);
        }

        void IDXMenuManager.ShowPopupMenu(DXPopupMenu menu, Control control, Point pos) { menu.ShowPopup(control, pos); }
    }
}
