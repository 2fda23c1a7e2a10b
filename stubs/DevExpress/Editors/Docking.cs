// Stand-in for DevExpress XtraBars.Docking and XtraBars.Ribbon (not served here): dock panels as
// docked WinForms panels; the ribbon as a MenuStrip with one menu per visible page, listing its
// visible groups' visible items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars.Docking
{
    /// <summary>
    /// DockingStyle.Float maps to DockStyle.None below, so a floating panel stays inside its form
    /// where it was placed; DevExpress instead moves a floating panel into its own floating window.
    /// </summary>
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    /// <summary>Owns the dock panels of a form.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { RootPanels = new DockPanelCollection(); TopZIndexControls = new List<string>(); }
        public DockManager(IContainer container) : this() { container?.Add(this); }
        public BarAndDockingController Controller { get; set; }
        public ContainerControl Form { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public DockPanelCollection RootPanels { get; private set; }
        public List<string> TopZIndexControls { get; private set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DockPanelCollection : CollectionBase
    {
        public DockPanel this[int index] { get { return (DockPanel)List[index]; } }
        public int Add(DockPanel p) { return List.Add(p); }
        public void AddRange(DockPanel[] ps) { foreach (var p in ps) List.Add(p); }
    }

    /// <summary>Panel docked to a side of its form, with a caption.</summary>
    public class DockPanel : Panel
    {
        DockingStyle dock;
        public DockPanel() { }
        public new DockingStyle Dock
        {
            get { return dock; }
            set
            {
                dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        public ControlContainer ControlContainer { get { foreach (Control c in Controls) if (c is ControlContainer cc) return cc; return null; } }
        public new void Show() { Visible = true; BringToFront(); }
    }

    /// <summary>Client area of a dock panel.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = System.Windows.Forms.DockStyle.Fill; }
    }

    /// <summary>Strip holding auto-hidden dock panels.</summary>
    public class AutoHideContainer : Panel
    {
        public int Count { get { int n = 0; foreach (Control c in Controls) if (c is DockPanel) n++; return n; } }
        public DockPanel this[int index]
        {
            get { int n = 0; foreach (Control c in Controls) if (c is DockPanel p && n++ == index) return p; throw new ArgumentOutOfRangeException(nameof(index)); }
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component
    {
        bool visible = true;
        internal event EventHandler Changed;
        public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(); ItemLinks.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); }
        public RibbonPageGroup(string text) : this() { Text = text; }
        public string Text { get; set; } = "";
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public BarItemLinkCollection ItemLinks { get; private set; }
    }

    public class RibbonPageGroupCollection : IEnumerable
    {
        readonly List<RibbonPageGroup> groups = new List<RibbonPageGroup>();
        internal event EventHandler Changed;
        public int Count { get { return groups.Count; } }
        public RibbonPageGroup this[int index] { get { return groups[index]; } }
        public void Add(RibbonPageGroup g) { g.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); groups.Add(g); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(RibbonPageGroup[] gs) { foreach (var g in gs) Add(g); }
        public IEnumerator GetEnumerator() { return groups.GetEnumerator(); }
    }

    public class RibbonPage : Component
    {
        bool visible = true;
        internal event EventHandler Changed;
        public RibbonPage() { Groups = new RibbonPageGroupCollection(); Groups.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); }
        public RibbonPage(string text) : this() { Text = text; }
        public string Text { get; set; } = "";
        public string Name { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public RibbonPageGroupCollection Groups { get; private set; }
    }

    public class RibbonPageCollection : IEnumerable
    {
        readonly List<RibbonPage> pages = new List<RibbonPage>();
        internal event EventHandler Changed;
        public int Count { get { return pages.Count; } }
        public RibbonPage this[int index] { get { return pages[index]; } }
        public void Add(RibbonPage p) { p.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty); pages.Add(p); Changed?.Invoke(this, EventArgs.Empty); }
        public void AddRange(RibbonPage[] ps) { foreach (var p in ps) Add(p); }
        public IEnumerator GetEnumerator() { return pages.GetEnumerator(); }
    }

    /// <summary>Ribbon shown as a menu strip: one menu per visible page; inside it the visible
    /// items of the visible groups, groups split by separators. Clicking an item raises its ItemClick.</summary>
    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        readonly BarManager manager = new BarManager();
        bool dirty = true;
        public RibbonControl()
        {
            Pages = new RibbonPageCollection();
            Pages.Changed += (s, e) => { dirty = true; if (IsHandleCreated) BeginInvoke((Action)Rebuild); };
            Dock = DockStyle.Top;
        }
        public RibbonPageCollection Pages { get; private set; }
        public BarItems Items { get { return manager.Items; } }
        public BarManager Manager { get { return manager; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }
        void Rebuild()
        {
            if (!dirty) return;
            dirty = false;
            base.Items.Clear();
            foreach (RibbonPage page in Pages)
            {
                if (!page.Visible) continue;
                var menu = new ToolStripMenuItem(page.Text);
                foreach (RibbonPageGroup g in page.Groups)
                {
                    if (!g.Visible) continue;
                    var group = new BarItemLinkCollection();
                    bool first = true;
                    foreach (BarItemLink l in g.ItemLinks) { if (l.Item.Manager == null) l.Item.Manager = manager; if (l.Visible) { group.Add(l.Item, first && menu.DropDownItems.Count > 0); first = false; } }
                    BarManager.AddLinks(menu.DropDownItems, new LinksInfo(), group, true);
                }
                base.Items.Add(menu);
            }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>Status bar under a ribbon.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonControl Ribbon { get; set; }
    }
}
