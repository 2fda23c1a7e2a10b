// Stand-in for DevExpress XtraTab (not served here): tab control and pages on the WinForms
// TabControl/TabPage; a page with PageEnabled=false cannot be selected by the user.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        bool pageEnabled = true;
        public XtraTabPage() { UseVisualStyleBackColor = true; }
        public XtraTabPage(string text) : this() { Text = text; }
        /// <summary>
        /// Setting PageEnabled here only sets Enabled on each control already on the page, and the
        /// tab header keeps its normal look. DevExpress draws a disabled page's header greyed.
        /// </summary>
        public bool PageEnabled { get { return pageEnabled; } set { pageEnabled = value; foreach (Control c in Controls) c.Enabled = value; } }
    }

    /// <summary>The pages of an XtraTabControl, typed as XtraTabPage.</summary>
    public class XtraTabPageCollection : IEnumerable
    {
        readonly TabControl owner;
        internal XtraTabPageCollection(TabControl owner) { this.owner = owner; }
        public int Count { get { return owner.TabPages.Count; } }
        public XtraTabPage this[int index] { get { return (XtraTabPage)owner.TabPages[index]; } }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); owner.TabPages.Add(p); return p; }
        public void Add(XtraTabPage page) { owner.TabPages.Add(page); }
        public void AddRange(XtraTabPage[] pages) { owner.TabPages.AddRange(pages); }
        public void Insert(int index, XtraTabPage page) { owner.TabPages.Insert(index, page); }
        public void Remove(XtraTabPage page) { owner.TabPages.Remove(page); }
        public void RemoveAt(int index) { owner.TabPages.RemoveAt(index); }
        public void Clear() { owner.TabPages.Clear(); }
        public bool Contains(XtraTabPage page) { return owner.TabPages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return owner.TabPages.IndexOf(page); }
        public IEnumerator GetEnumerator() { return owner.TabPages.GetEnumerator(); }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public XtraTabControl() { LookAndFeel = new UserLookAndFeel(this); TabPages = new XtraTabPageCollection(this); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UserLookAndFeel LookAndFeel { get; private set; }
        public new XtraTabPageCollection TabPages { get; private set; }
        bool byCode;
        /// <summary>Selecting from code may pick a page that is not enabled; the user cannot.</summary>
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { byCode = true; try { SelectedTab = value; } finally { byCode = false; } } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { byCode = true; try { SelectedIndex = value; } finally { byCode = false; } } }
        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            var page = e.TabPage as XtraTabPage;
            if (page != null && !page.PageEnabled && e.Action == TabControlAction.Selecting && !byCode) { e.Cancel = true; return; }
            base.OnSelecting(e);
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
