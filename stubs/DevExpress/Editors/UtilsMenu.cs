// Stand-in for DevExpress Utils.Menu (not served here): menu items and pop-up menus, shown as a
// WinForms ContextMenuStrip; a clicked item raises its Click with the item as sender.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    /// <summary>Something that can show DevExpress-style menus (a BarManager).</summary>
    public interface IDXMenuManager
    {
        void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
    }

    public class DXMenuItem
    {
        public event EventHandler Click;
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public DXMenuItemCollection Collection { get; internal set; }
        /// <summary>Raises Click as a user's click would.</summary>
        public void GenerateClickEvent() { OnClick(EventArgs.Empty); }
        protected virtual void OnClick(EventArgs e) { Click?.Invoke(this, e); }

        /// <summary>The WinForms menu item standing in for this one.</summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(Caption, Image ?? ImageOptions.Image) { Enabled = Enabled, Tag = this };
            t.Click += (s, e) => GenerateClickEvent();
            return t;
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public event EventHandler BeforePopup;
        public DXSubMenuItem() : this("") { }
        public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(this); }
        public DXSubMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItemCollection Items { get; private set; }
        /// <summary>Raises BeforePopup (as just before the menu shows).</summary>
        public void RaiseBeforePopup() { BeforePopup?.Invoke(this, EventArgs.Empty); }
        internal override ToolStripItem CreateToolStripItem()
        {
            var t = new ToolStripMenuItem(Caption, Image ?? ImageOptions.Image) { Enabled = Enabled, Tag = this };
            // This stub turns the submenu items into drop-down items once, when this item is
            // built, which is before BeforePopup fires. So items that a BeforePopup handler adds
            // or changes do not show here. DevExpress reads the items after raising BeforePopup.
            t.DropDownOpening += (s, e) => RaiseBeforePopup();
            DXPopupMenu.AddItems(t.DropDownItems, Items);
            return t;
        }
    }

    public class DXMenuItemCollection : IEnumerable
    {
        readonly ArrayList list = new ArrayList();
        public DXMenuItemCollection() { }
        public DXMenuItemCollection(DXSubMenuItem owner) { Owner = owner; }
        public DXSubMenuItem Owner { get; private set; }
        public int Count { get { return list.Count; } }
        public DXMenuItem this[int index] { get { return (DXMenuItem)list[index]; } }
        public DXMenuItem this[string caption] { get { foreach (DXMenuItem i in list) if (i.Caption == caption) return i; return null; } }
        public int Add(DXMenuItem item) { item.Collection = this; return list.Add(item); }
        public void AddRange(DXMenuItem[] items) { foreach (var i in items) Add(i); }
        public void Insert(int index, DXMenuItem item) { item.Collection = this; list.Insert(index, item); }
        public void Remove(DXMenuItem item) { list.Remove(item); }
        public void RemoveAt(int index) { list.RemoveAt(index); }
        public bool Contains(DXMenuItem item) { return list.Contains(item); }
        public int IndexOf(DXMenuItem item) { return list.IndexOf(item); }
        public void Clear() { list.Clear(); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>Pop-up menu. ShowPopup raises BeforePopup, then shows the items as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() : base("") { }
        public DXPopupMenu(EventHandler beforePopup) : base("") { if (beforePopup != null) BeforePopup += beforePopup; }

        /// <summary>Shows the menu at a point of a control.</summary>
        public void ShowPopup(Control control, Point pos)
        {
            RaiseBeforePopup();
            if (Items.Count == 0 || control == null) return;
            var strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Closed += (s, e) => { control.BeginInvoke((Action)strip.Dispose); };
            strip.Show(control, pos);
        }

        internal static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem i in items)
            {
                if (!i.Visible) continue;
                if (i.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(i.CreateToolStripItem());
            }
        }
    }
}
