// Stand-in for DevExpress XtraGrid (not served here): the GridControl with its views, level tree and
// embedded navigator, written from this project's callers. The main view is shown in the upper part;
// the last expanded detail view is shown below it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

namespace DevExpress.XtraGrid
{
    public class ViewOperationEventArgs : EventArgs
    {
        public ViewOperationEventArgs(BaseView view) { View = view; }
        public BaseView View { get; private set; }
    }
    public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);

    public class ViewFocusEventArgs : EventArgs
    {
        public ViewFocusEventArgs(BaseView view, BaseView previousView) { View = view; PreviousView = previousView; }
        public BaseView View { get; private set; }
        public BaseView PreviousView { get; private set; }
    }
    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);

    /// <summary>One level of the master-detail tree: the template view used for a relation.</summary>
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }
        public string RelationName { get; set; } = "";
        public string LevelName { get { return RelationName; } }
        public BaseView LevelTemplate { get; set; }
        public GridLevelNodeCollection Nodes { get; private set; }
        public GridLevelNode Parent { get; internal set; }
        public bool IsRootLevel { get { return Parent == null; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
    }

    public class GridLevelNodeCollection : IEnumerable<GridLevelNode>, IEnumerable
    {
        readonly List<GridLevelNode> list = new List<GridLevelNode>();
        readonly GridLevelNode owner;
        public GridLevelNodeCollection(GridLevelNode owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public GridLevelNode this[int index] { get { return list[index]; } }
        public GridLevelNode this[string relationName] { get { return list.FirstOrDefault(n => n.RelationName == relationName); } }
        public GridLevelNode Add(string relationName, BaseView template)
        {
            var n = new GridLevelNode { RelationName = relationName, LevelTemplate = template };
            Add(n);
            return n;
        }
        public void Add(GridLevelNode node) { node.Parent = owner; list.Add(node); }
        public void AddRange(GridLevelNode[] nodes) { foreach (var n in nodes) Add(n); }
        public bool Contains(string relationName) { return this[relationName] != null; }
        public bool Contains(GridLevelNode node) { return list.Contains(node); }
        public void Remove(GridLevelNode node) { list.Remove(node); }
        public void Clear() { list.Clear(); }
        public IEnumerator<GridLevelNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>All views owned by a grid control.</summary>
    public class ViewRepositoryCollection : IEnumerable<BaseView>, IEnumerable
    {
        readonly List<BaseView> list = new List<BaseView>();
        public int Count { get { return list.Count; } }
        public BaseView this[int index] { get { return list[index]; } }
        public void Add(BaseView view) { if (view != null && !list.Contains(view)) list.Add(view); }
        public void AddRange(BaseView[] views) { foreach (var v in views) Add(v); }
        public bool Contains(BaseView view) { return list.Contains(view); }
        public void Remove(BaseView view) { list.Remove(view); }
        public IEnumerator<BaseView> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The record navigator at the bottom of a grid control.</summary>
    public class GridControlNavigator
    {
        readonly GridControl grid;
        internal readonly FlowLayoutPanel Panel;
        public GridControlNavigator(GridControl grid)
        {
            this.grid = grid;
            Panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 26, Visible = false, WrapContents = false };
            // This stub's navigator has these eight buttons only; the DevExpress navigator also
            // has PrevPage, NextPage and Edit buttons.
            Add("|<", NavigatorButtonType.First); Add("<", NavigatorButtonType.Prev); Add(">", NavigatorButtonType.Next); Add(">|", NavigatorButtonType.Last);
            Add("+", NavigatorButtonType.Append); Add("-", NavigatorButtonType.Remove); Add("\u2713", NavigatorButtonType.EndEdit); Add("\u2717", NavigatorButtonType.CancelEdit);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event NavigatorButtonClickEventHandler ButtonClick;

        void Add(string text, NavigatorButtonType type)
        {
            var b = new Button { Text = text, Width = 30, Height = 22, Margin = new Padding(1), FlatStyle = FlatStyle.Flat };
            b.Click += (s, e) => Click(type);
            Panel.Controls.Add(b);
        }

        /// <summary>Raises ButtonClick; when no handler set Handled, runs the button's action on the focused view.</summary>
        internal void Click(NavigatorButtonType type)
        {
            var e = new NavigatorButtonClickEventArgs(new NavigatorButton(type));
            ButtonClick?.Invoke(grid, e);
            if (e.Handled || !(grid.FocusedView is ColumnView view)) return;
            switch (type)
            {
                case NavigatorButtonType.First: view.MoveFirst(); break;
                case NavigatorButtonType.Prev: view.MovePrev(); break;
                case NavigatorButtonType.Next: view.MoveNext(); break;
                case NavigatorButtonType.Last: view.MoveLast(); break;
                case NavigatorButtonType.Append: view.AddNewRow(); break;
                case NavigatorButtonType.Remove: view.DeleteRow(view.FocusedRowHandle); break;
                case NavigatorButtonType.EndEdit: view.UpdateCurrentRow(); break;
                case NavigatorButtonType.CancelEdit: view.CancelUpdateCurrentRow(); break;
            }
        }
    }

    /// <summary>Shows bound data through its views (GridView, LayoutView) and master-detail levels.</summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        readonly SplitContainer split;
        object dataSource;
        string dataMember = "";
        BaseView mainView, focusedView, zoomedView, shownDetail;
        int updateLock;

        public GridControl()
        {
            LevelTree = new GridLevelNode();
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            LookAndFeel = new UserLookAndFeel(this);
            EmbeddedNavigator = new GridControlNavigator(this);
            split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Panel2Collapsed = true };
            Controls.Add(split);
            Controls.Add(EmbeddedNavigator.Panel);
            Size = new Size(400, 200);
        }

        public GridLevelNode LevelTree { get; private set; }
        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public GridControlNavigator EmbeddedNavigator { get; private set; }
        public bool UseEmbeddedNavigator { get { return EmbeddedNavigator.Panel.Visible; } set { EmbeddedNavigator.Panel.Visible = value; } }
        /// <summary>Printing goes through the stand-in's plain printing system.</summary>
        public bool IsPrintingAvailable { get { return true; } }
        public BaseView DefaultView { get { return mainView; } }
        internal BaseView ZoomedView { get { return zoomedView; } }

        public event ViewOperationEventHandler ViewRegistered;
        public event ViewFocusEventHandler FocusedViewChanged;
        public event KeyEventHandler ProcessGridKey;

        #region data and views
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (mainView == null && value != null) MainView = new GridView(this);
                else BindMainView();
            }
        }
        public string DataMember { get { return dataMember; } set { dataMember = value ?? ""; BindMainView(); } }

        void BindMainView()
        {
            if (mainView is ColumnView cv) cv.SetDataSource(ColumnView.NormalizeSource(dataSource, dataMember));
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                if (mainView is ColumnView old && old.display != null) split.Panel1.Controls.Remove(old.display);
                var prevFocus = focusedView;
                mainView = value;
                focusedView = value;
                if (value == null) return;
                value.GridControl = this;
                LevelTree.LevelTemplate = value;
                if (value is ColumnView cv)
                {
                    Show(cv, split.Panel1);
                    if (dataSource != null) BindMainView();
                }
                if (prevFocus != null && prevFocus != value) FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(value, prevFocus));
            }
        }

        /// <summary>The view that has (or last had) the focus: the main view or a detail view.</summary>
        public BaseView FocusedView
        {
            get { return focusedView ?? mainView; }
            set { SetFocusedView(value); }
        }

        internal void SetFocusedView(BaseView view)
        {
            if (view == null || view == focusedView) return;
            var prev = focusedView;
            focusedView = view;
            FocusedViewChanged?.Invoke(this, new ViewFocusEventArgs(view, prev));
        }

        public BaseView CreateView(string name)
        {
            BaseView v;
            // Only "LayoutView" gets its own kind in this stub; any other name, including view
            // kinds DevExpress creates by name such as "CardView", gives a GridView.
            switch (name)
            {
                case "LayoutView": v = new LayoutView(); break;
                default: v = new GridView(); break;
            }
            v.GridControl = this;
            return v;
        }

        /// <summary>The template view of the level named relationName (searched through the whole tree).</summary>
        internal BaseView FindLevelTemplate(BaseView master, string relationName)
        {
            GridLevelNode found = null;
            void Walk(GridLevelNodeCollection nodes) { foreach (var n in nodes) { if (found != null) return; if (n.RelationName == relationName) { found = n; return; } Walk(n.Nodes); } }
            Walk(LevelTree.Nodes);
            return found?.LevelTemplate;
        }

        internal void OnDetailViewRegistered(ColumnView detail)
        {
            ViewRegistered?.Invoke(this, new ViewOperationEventArgs(detail));
            shownDetail = detail;
            split.Panel2.Controls.Clear();
            Show(detail, split.Panel2);
            split.Panel2Collapsed = false;
        }

        internal void OnDetailViewRemoved(ColumnView detail)
        {
            if (zoomedView == detail) Zoom(null);
            if (shownDetail == detail)
            {
                split.Panel2.Controls.Clear();
                split.Panel2Collapsed = true;
                shownDetail = null;
            }
            if (focusedView == detail) SetFocusedView(detail.ParentView ?? mainView);
        }

        /// <summary>Shows a detail view alone (null: back to the master view).</summary>
        internal void Zoom(BaseView view)
        {
            zoomedView = view;
            split.Panel1.Controls.Clear();
            split.Panel2.Controls.Clear();
            if (view is ColumnView cv)
            {
                Show(cv, split.Panel1);
                split.Panel2Collapsed = true;
                SetFocusedView(view);
            }
            else
            {
                if (mainView is ColumnView m) Show(m, split.Panel1);
                if (shownDetail is ColumnView d) { Show(d, split.Panel2); split.Panel2Collapsed = false; }
            }
        }

        void Show(ColumnView view, Control host)
        {
            if (view.display == null) view.display = new GridViewDisplay(view);
            view.display.Dock = DockStyle.Fill;
            if (view.display.Parent != host) host.Controls.Add(view.display);
            view.display.Bind();
        }

        public void RefreshDataSource() { BindMainView(); foreach (var v in ViewCollection.OfType<ColumnView>().Where(v => v != mainView && v.IsDetailView)) v.RefreshData(); }
        public void ForceInitialize() { if (mainView == null) MainView = new GridView(this); CreateControl(); }
        public void BeginUpdate() { updateLock++; mainView?.BeginUpdate(); }
        public void EndUpdate() { if (updateLock > 0) { updateLock--; mainView?.EndUpdate(); } }
        /// <summary>
        /// Both do nothing in this stub, while the DevExpress grid holds back its setup between
        /// BeginInit and EndInit and finishes it in EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void ShowPrintPreview() { mainView?.ShowPrintPreview(); }
        public void Print() { mainView?.Print(); }
        public void ExportToXlsx(string filePath) { (mainView as ColumnView)?.ExportToXlsx(filePath); }
        public void ExportToXls(string filePath) { (mainView as ColumnView)?.ExportToXls(filePath); }
        public void ExportToCsv(string filePath) { (mainView as ColumnView)?.ExportToCsv(filePath); }
        #endregion

        #region input forwarded from the views' displays
        internal bool RaiseProcessGridKey(KeyEventArgs e) { ProcessGridKey?.Invoke(this, e); return e.Handled; }
        internal void ForwardMouseClick(MouseEventArgs e) { OnMouseClick(e); }
        internal void ForwardMouseDown(MouseEventArgs e) { OnMouseDown(e); }
        internal void ForwardMouseUp(MouseEventArgs e) { OnMouseUp(e); }
        internal void ForwardDoubleClick(EventArgs e) { OnDoubleClick(e); }
        internal void ForwardKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal void ForwardKeyUp(KeyEventArgs e) { OnKeyUp(e); }
        internal void ForwardKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }
        internal void ForwardDragDrop(DragEventArgs e) { OnDragDrop(e); }
        internal void ForwardDragOver(DragEventArgs e) { OnDragOver(e); }
        internal void ForwardDragEnter(DragEventArgs e) { OnDragEnter(e); }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var v in ViewCollection.ToList()) v.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraGrid.Localization
{
    /// <summary>Marker: the project imports this namespace and calls nothing from it.</summary>
    public static class GridLocalizationNamespace { }
}
