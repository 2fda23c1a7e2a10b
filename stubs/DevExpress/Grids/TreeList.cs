// Stand-in for DevExpress XtraTreeList (not served here): a tree built from KeyFieldName/ParentFieldName
// over the bound rows, shown through a WinForms TreeView, written from this project's callers. Node
// text is the display text of the visible columns; user clicks, keys and focus changes raise the
// events the project handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum FilterMode { Default, Standard, Smart, Extended, ParentBranch, EntireBranch }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum HitInfoType { None, Cell, Column, ColumnEdge, Button, Row, RowIndicator, Empty, FilterPanel, AutoFilterRow, StateImage, SelectImage, SummaryFooter, VScrollBar, HScrollBar }
    public enum TreeListMenuType { User, Column, Node, Summary, AutoFilter }

    #region options and appearance
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool AllowIncrementalSearch { get; set; }
        public bool ExpandNodesOnIncrementalSearch { get; set; }
    }
    public class TreeListOptionsView
    {
        public bool AutoWidth { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public bool ShowSummaryFooter { get; set; }
        public bool AutoCalcPreviewLineCount { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public bool ShowAutoFilterRow { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowPreview { get; set; }
    }
    public class TreeListOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintAllNodes { get; set; }
        public bool PrintFilledTreeIndent { get; set; }
        public bool PrintTreeButtons { get; set; } = true;
    }
    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; } = FilterMode.Default;
        public bool ShowAllValuesInFilterPopup { get; set; }
    }
    public class TreeListOptionsNavigation
    {
        public bool AutoFocusNewNode { get; set; }
        public bool AutoMoveRowFocus { get; set; }
        public bool UseTabKey { get; set; }
    }
    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool InvertSelection { get; set; }
    }
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }
    #endregion

    #region event args
    public class FocusedNodeChangedEventArgs : EventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) { OldNode = oldNode; Node = node; }
        public TreeListNode OldNode { get; private set; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node) : base(node) { }
        public int NodeImageIndex { get; set; } = -1;
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class GetSelectImageEventArgs : GetStateImageEventArgs
    {
        public GetSelectImageEventArgs(TreeListNode node, bool focusedNode) : base(node) { FocusedNode = focusedNode; }
        public bool FocusedNode { get; private set; }
    }
    public delegate void GetSelectImageEventHandler(object sender, GetSelectImageEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, TreeListHitInfo hitInfo, Point point, TreeListMenuType menuType)
        { Menu = menu; HitInfo = hitInfo; Point = point; MenuType = menuType; }
        public TreeListMenu Menu { get; set; }
        public TreeListHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public TreeListMenuType MenuType { get; private set; }
        public bool Allow { get; set; } = true;
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    #endregion

    /// <summary>What lies under a point of the tree list.</summary>
    public class TreeListHitInfo
    {
        public Point MousePoint { get; set; }
        public HitInfoType HitInfoType { get; set; } = HitInfoType.None;
        public TreeListNode Node { get; set; }
        public TreeListColumn Column { get; set; }
        public bool InRow { get { return Node != null; } }
    }

    /// <summary>The selected nodes of a tree list.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>, IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList owner;
        internal TreeListMultiSelection(TreeList owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        public void Add(TreeListNode node) { if (node != null && !list.Contains(node)) list.Add(node); }
        public void Remove(TreeListNode node) { list.Remove(node); }
        public bool Contains(TreeListNode node) { return list.Contains(node); }
        public void Clear() { list.Clear(); }
        /// <summary>Replaces the selection with the given nodes (the focused node follows the first).</summary>
        public void Set(IEnumerable<TreeListNode> nodes)
        {
            var copy = nodes == null ? new List<TreeListNode>() : nodes.ToList();
            list.Clear();
            list.AddRange(copy.Where(n => n != null).Distinct());
            if (list.Count > 0) owner.FocusedNode = list[0];
        }
        public void Set(TreeListNode node) { Set(new[] { node }); }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The visible columns in display order.</summary>
    public class VisibleColumnsList : List<TreeListColumn>
    {
        public VisibleColumnsList(IEnumerable<TreeListColumn> columns) : base(columns) { }
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        readonly TreeView tree;
        readonly TextBox filterBox;
        readonly List<TreeListNode> all = new List<TreeListNode>();
        readonly Dictionary<TreeListNode, TreeNode> shown = new Dictionary<TreeListNode, TreeNode>();
        object dataSource;
        IList records = new ArrayList();
        string keyFieldName = "ID", parentFieldName = "ParentID", activeFilterString = "";
        TreeListNode focusedNode;
        int updateLock, nextId;
        bool syncing;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null);
            Selection = new TreeListMultiSelection(this);
            LookAndFeel = new UserLookAndFeel(this);
            tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, FullRowSelect = true, ShowLines = true };
            filterBox = new TextBox { Dock = DockStyle.Top, Visible = false };
            Controls.Add(tree);
            Controls.Add(filterBox);
            Size = new Size(300, 200);
            WireTree();
        }

        #region properties
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListMultiSelection Selection { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public string ImageIndexFieldName { get; set; } = "ImageIndex";
        public int PreviewLineCount { get; set; } = 1;
        public ShowButtonModeEnum ShowButtonMode { get; set; } = ShowButtonModeEnum.Default;
        public object StateImageList { get; set; }
        /// <summary>The tree list edits nothing in place (its nodes are shown as tree items), so this is null.</summary>
        public BaseEdit ActiveEditor { get { return null; } }
        public VisibleColumnsList VisibleColumns { get { return new VisibleColumnsList(Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex)); } }

        public string KeyFieldName { get { return keyFieldName; } set { keyFieldName = value ?? ""; BuildNodes(); } }
        public string ParentFieldName { get { return parentFieldName; } set { parentFieldName = value ?? ""; BuildNodes(); } }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (Columns.Count == 0 && value != null) PopulateColumns();
                BuildNodes();
            }
        }
        #endregion

        #region events
        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event FilterNodeEventHandler FilterNode;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        /// <summary>
        /// Never raised here, because no cell editor ever opens; DevExpress raises ShownEditor and
        /// HiddenEditor when an in-place cell editor opens and closes.
        /// </summary>
        public event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event GetStateImageEventHandler GetStateImage;
        /// <summary>
        /// Never raised in this stub, which only raises GetStateImage when it builds the tree
        /// items; DevExpress raises GetSelectImage for each node to choose its select image.
        /// </summary>
        public event GetSelectImageEventHandler GetSelectImage;
        #endregion

        #region building
        IList RecordList()
        {
            object src = dataSource;
            if (src is DataSet ds) src = ds.Tables.Count > 0 ? ds.Tables[0] : null;
            if (src is DataTable dt) src = dt.DefaultView;
            if (src is IList l) return l;
            if (src is IListSource ls) return ls.GetList();
            return new ArrayList();
        }

        internal static object FieldValue(object record, string field)
        {
            if (record == null || string.IsNullOrEmpty(field)) return null;
            if (record is DataRowView drv) return drv.Row.Table.Columns.Contains(field) ? drv[field] : null;
            if (record is DataRow dr) return dr.Table.Columns.Contains(field) ? dr[field] : null;
            return TypeDescriptor.GetProperties(record)[field]?.GetValue(record);
        }

        static string KeyText(object v) { return v == null || v == DBNull.Value ? null : v is Guid g ? g.ToString().ToUpperInvariant() : v.ToString().ToUpperInvariant(); }

        /// <summary>One node per record; a record whose parent key names another record goes under it.</summary>
        void BuildNodes()
        {
            var expanded = new HashSet<string>(all.Where(n => n.Expanded).Select(n => KeyText(n.GetValue(keyFieldName))).Where(k => k != null));
            object focusedKey = focusedNode == null ? null : KeyText(focusedNode.GetValue(keyFieldName));
            all.Clear();
            Nodes.Clear();
            Selection.Clear();
            nextId = 0;
            records = RecordList();
            var byKey = new Dictionary<string, TreeListNode>();
            foreach (object r in records)
            {
                var n = new TreeListNode(nextId++, this) { Record = r };
                all.Add(n);
                string k = KeyText(FieldValue(r, keyFieldName));
                if (k != null && !byKey.ContainsKey(k)) byKey[k] = n;
            }
            foreach (var n in all)
            {
                string pk = KeyText(FieldValue(n.Record, parentFieldName));
                if (pk != null && byKey.TryGetValue(pk, out var parent) && parent != n && !IsAncestor(n, parent)) parent.Nodes.AddNode(n);
                else Nodes.AddNode(n);
            }
            foreach (var n in all) if (expanded.Contains(KeyText(n.GetValue(keyFieldName)) ?? "")) n.expanded = true;
            focusedNode = null;
            var newFocus = focusedKey == null ? null : all.FirstOrDefault(n => KeyText(n.GetValue(keyFieldName)) == (string)focusedKey);
            ApplyFilter();
            RefreshTree();
            FocusedNode = newFocus ?? Nodes.FirstNode;
        }

        static bool IsAncestor(TreeListNode candidate, TreeListNode node)
        {
            for (var p = node.ParentNode; p != null; p = p.ParentNode) if (p == candidate) return true;
            return false;
        }

        public void PopulateColumns()
        {
            Columns.Clear();
            object src = dataSource is DataSet ds && ds.Tables.Count > 0 ? ds.Tables[0] : dataSource;
            if (src is DataTable t) foreach (DataColumn c in t.Columns) Columns.AddField(c.ColumnName);
            else if (src is DataView v) foreach (DataColumn c in v.Table.Columns) Columns.AddField(c.ColumnName);
        }

        /// <summary>Fills the TreeView from the visible nodes.</summary>
        internal void RefreshTree()
        {
            if (updateLock > 0) return;
            syncing = true;
            try
            {
                tree.BeginUpdate();
                tree.Nodes.Clear();
                shown.Clear();
                if (StateImageList is ImageCollection ic) tree.ImageList = ic;
                else if (StateImageList is ImageList il) tree.ImageList = il;
                AddTreeNodes(tree.Nodes, Nodes);
                tree.EndUpdate();
                if (focusedNode != null && shown.TryGetValue(focusedNode, out var tn)) tree.SelectedNode = tn;
                filterBox.Visible = OptionsView.ShowAutoFilterRow;
            }
            finally { syncing = false; }
        }

        void AddTreeNodes(TreeNodeCollection target, TreeListNodes nodes)
        {
            foreach (var n in nodes)
            {
                if (!n.Visible) continue;
                var tn = new TreeNode(NodeText(n)) { Tag = n };
                if (GetStateImage != null)
                {
                    var e = new GetStateImageEventArgs(n);
                    GetStateImage(this, e);
                    tn.ImageIndex = tn.SelectedImageIndex = e.NodeImageIndex;
                }
                if (NodeCellStyle != null)
                {
                    var app = new AppearanceObject();
                    var baseFont = app.Font;
                    // Raised once per node, with only the first visible column, and its colors and
                    // font are applied to the whole tree item. DevExpress raises NodeCellStyle for
                    // each cell, once per node and column, and styles only that cell.
                    NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(n, VisibleColumns.FirstOrDefault(), app));
                    if (!app.BackColor.IsEmpty) tn.BackColor = app.BackColor;
                    if (!app.ForeColor.IsEmpty) tn.ForeColor = app.ForeColor;
                    if (!ReferenceEquals(app.Font, baseFont)) tn.NodeFont = app.Font;
                }
                shown[n] = tn;
                target.Add(tn);
                AddTreeNodes(tn.Nodes, n.Nodes);
                if (n.expanded) tn.Expand();
            }
        }

        string NodeText(TreeListNode n)
        {
            var cols = VisibleColumns;
            if (cols.Count == 0) return Convert.ToString(n.GetValue(keyFieldName));
            return string.Join("  |  ", cols.Select(c => n.GetDisplayText(c)));
        }

        /// <summary>Node texts follow the visible columns.</summary>
        internal void OnColumnsChanged()
        {
            if (updateLock > 0 || syncing) return;
            syncing = true;
            try { foreach (var kv in shown) kv.Value.Text = NodeText(kv.Key); } finally { syncing = false; }
        }

        internal void SyncExpanded(TreeListNode n)
        {
            if (syncing || !shown.TryGetValue(n, out var tn)) return;
            syncing = true;
            try { if (n.expanded) tn.Expand(); else tn.Collapse(); } finally { syncing = false; }
        }
        internal void RefreshNodeText(TreeListNode n) { if (shown.TryGetValue(n, out var tn)) tn.Text = NodeText(n); }
        #endregion

        #region filter
        /// <summary>Filter of the bound rows in DataView RowFilter syntax; nodes of rows left out are hidden.</summary>
        public string ActiveFilterString
        {
            get { return activeFilterString; }
            set { activeFilterString = value ?? ""; ApplyFilter(); RefreshTree(); }
        }
        public void ClearColumnsFilter()
        {
            foreach (var c in Columns) c.FilterInfo.AutoFilterRowValue = null;
            filterBox.Text = "";
            ActiveFilterString = "";
        }

        void ApplyFilter()
        {
            HashSet<object> passing = null;
            if (activeFilterString.Length > 0 && records is DataView dv)
            {
                try
                {
                    // Filters only a DataTable or DataView source and reads the string as DataView
                    // RowFilter syntax. If the string does not parse, every node stays visible.
                    // DevExpress reads ActiveFilterString in its own criteria language and filters
                    // any bound source.
                    var f = new DataView(dv.Table, activeFilterString, "", DataViewRowState.CurrentRows);
                    passing = new HashSet<object>(f.Cast<DataRowView>().Select(d => (object)d.Row));
                }
                catch (Exception) { passing = null; }
            }
            foreach (var n in all)
                n.Visible = passing == null || (n.Record is DataRowView d && passing.Contains(d.Row));
            if (FilterNode != null || Columns.Any(c => c.FilterInfo.AutoFilterRowValue != null))
            {
                foreach (var n in all)
                {
                    var e = new FilterNodeEventArgs(n);
                    FilterNode?.Invoke(this, e);
                    if (!e.Handled)
                    {
                        var cols = Columns.Where(c => c.FilterInfo.AutoFilterRowValue != null).ToList();
                        if (cols.Count > 0) n.Visible = cols.All(c => n.GetDisplayText(c).IndexOf(c.FilterInfo.AutoFilterRowValue.ToString(), StringComparison.OrdinalIgnoreCase) >= 0);
                    }
                }
                // a visible node keeps its parents visible
                foreach (var n in all.Where(n => n.Visible).ToList()) for (var p = n.ParentNode; p != null; p = p.ParentNode) p.Visible = true;
            }
        }
        #endregion

        #region nodes and focus
        public TreeListNode FocusedNode
        {
            get { return focusedNode; }
            set
            {
                if (value == focusedNode) return;
                var old = focusedNode;
                focusedNode = value;
                if (value != null && shown.TryGetValue(value, out var tn) && tree.SelectedNode != tn)
                {
                    syncing = true;
                    try { tree.SelectedNode = tn; } finally { syncing = false; }
                }
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
            }
        }

        public TreeListNode FindNodeByKeyID(object keyID)
        {
            string k = KeyText(keyID);
            return k == null ? null : all.FirstOrDefault(n => KeyText(n.GetValue(keyFieldName)) == k);
        }
        public object GetDataRecordByNode(TreeListNode node) { return node?.Record; }

        /// <summary>Index of the node among the nodes shown (expanded path), or -1.</summary>
        public int GetVisibleIndexByNode(TreeListNode node)
        {
            int i = 0;
            foreach (var n in VisibleNodes()) { if (n == node) return i; i++; }
            return -1;
        }
        public TreeListNode GetNodeByVisibleIndex(int index) { return VisibleNodes().Skip(index).FirstOrDefault(); }
        IEnumerable<TreeListNode> VisibleNodes()
        {
            var stack = new Stack<IEnumerator<TreeListNode>>();
            stack.Push(Nodes.GetEnumerator());
            while (stack.Count > 0)
            {
                var en = stack.Peek();
                if (!en.MoveNext()) { stack.Pop(); continue; }
                var n = en.Current;
                if (!n.Visible) continue;
                yield return n;
                if (n.expanded) stack.Push(n.Nodes.GetEnumerator());
            }
        }

        public int TopVisibleNodeIndex
        {
            get { var n = tree.TopNode?.Tag as TreeListNode; return n == null ? 0 : GetVisibleIndexByNode(n); }
            set
            {
                var n = GetNodeByVisibleIndex(value);
                if (n != null && shown.TryGetValue(n, out var tn)) { try { tree.TopNode = tn; } catch (Exception) { } }
            }
        }

        public void ExpandAll() { foreach (var n in all) n.expanded = true; if (updateLock == 0) { syncing = true; tree.ExpandAll(); syncing = false; } }
        public void CollapseAll() { foreach (var n in all) n.expanded = false; if (updateLock == 0) { syncing = true; tree.CollapseAll(); syncing = false; } }
        public void ForceInitialize() { CreateControl(); }
        public void RefreshDataSource() { BuildNodes(); }
        public void BeginUpdate() { updateLock++; }
        public void EndUpdate() { if (updateLock > 0 && --updateLock == 0) RefreshTree(); }
        public void BeginInit() { }
        public void EndInit() { }
        public void BestFitColumns() { foreach (var c in Columns) c.BestFit(); }
        #endregion

        #region hit test, input
        /// <summary>Hit info of a point in the tree list's client coordinates.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var hi = new TreeListHitInfo { MousePoint = pt };
            var p = tree.PointToClient(PointToScreen(pt));
            var h = tree.HitTest(p);
            if (h.Node?.Tag is TreeListNode n)
            {
                hi.Node = n;
                // Always the first visible column, because each node is drawn as one tree item.
                // DevExpress reports the column under the point.
                hi.Column = VisibleColumns.FirstOrDefault();
                hi.HitInfoType = h.Location == TreeViewHitTestLocations.PlusMinus ? HitInfoType.Button
                    : h.Location == TreeViewHitTestLocations.Image || h.Location == TreeViewHitTestLocations.StateImage ? HitInfoType.StateImage
                    : h.Location == TreeViewHitTestLocations.Label ? HitInfoType.Cell : HitInfoType.Row;
            }
            else if (tree.ClientRectangle.Contains(p)) hi.HitInfoType = HitInfoType.Empty;
            return hi;
        }

        MouseEventArgs Outer(MouseEventArgs e) { var p = PointToClient(tree.PointToScreen(e.Location)); return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta); }

        void WireTree()
        {
            tree.AfterSelect += (s, e) => { if (!syncing) FocusedNode = e.Node?.Tag as TreeListNode; };
            tree.AfterExpand += (s, e) => { if (e.Node.Tag is TreeListNode n) n.expanded = true; };
            tree.AfterCollapse += (s, e) => { if (e.Node.Tag is TreeListNode n) n.expanded = false; };
            tree.NodeMouseClick += (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.Node != null) tree.SelectedNode = e.Node;
            };
            tree.MouseDown += (s, e) =>
            {
                // The clicked node is focused before the click events, as the real control does (Mono's TreeView selects after them).
                var h = tree.HitTest(e.Location);
                if (h.Node != null && h.Location != TreeViewHitTestLocations.PlusMinus) tree.SelectedNode = h.Node;
                OnMouseDown(Outer(e));
            };
            tree.MouseUp += (s, e) =>
            {
                var oe = Outer(e);
                OnMouseUp(oe);
                if (e.Button == MouseButtons.Right) ShowMenu(oe.Location);
            };
            tree.MouseClick += (s, e) => OnMouseClick(Outer(e));
            tree.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Outer(e));
            tree.DoubleClick += (s, e) => OnDoubleClick(e);
            tree.KeyDown += (s, e) => OnKeyDown(e);
            tree.KeyUp += (s, e) => OnKeyUp(e);
            tree.KeyPress += (s, e) => OnKeyPress(e);
            filterBox.TextChanged += (s, e) =>
            {
                var c = VisibleColumns.FirstOrDefault();
                if (c == null) return;
                // The auto filter row here is a single text box above the tree. It filters on the
                // first visible column by a case-insensitive substring match. DevExpress shows an
                // auto filter row inside the tree list, with a filter cell for each column.
                c.FilterInfo.AutoFilterRowValue = filterBox.Text.Length == 0 ? null : filterBox.Text;
                ApplyFilter();
                RefreshTree();
            };
        }

        /// <summary>Right click: PopupMenuShowing with an empty TreeListMenu; shown when a handler filled it.</summary>
        void ShowMenu(Point pt)
        {
            if (PopupMenuShowing == null) return;
            var hi = CalcHitInfo(pt);
            // Only Node or User, since this control has no column header, footer or auto filter
            // row to click. DevExpress also raises this event with the Column, Summary and
            // AutoFilter menu types for those areas.
            var e = new PopupMenuShowingEventArgs(new TreeListMenu(this), hi, pt, hi.Node != null ? TreeListMenuType.Node : TreeListMenuType.User);
            PopupMenuShowing(this, e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.Show(pt);
        }
        #endregion

        #region layout and export
        public void SaveLayoutToXml(string xmlFile)
        {
            // Saves only the filter string and each column's field name, caption, visible index
            // and width, in its own element layout. DevExpress layout files hold many more view
            // and option settings, in a different schema.
            var root = new XElement("TreeList", new XAttribute("Filter", activeFilterString));
            foreach (var c in Columns)
                root.Add(new XElement("Column", new XAttribute("FieldName", c.FieldName), new XAttribute("Caption", c.Caption ?? ""), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)));
            new XDocument(root).Save(xmlFile);
        }
        public void RestoreLayoutFromXml(string xmlFile)
        {
            var root = XDocument.Load(xmlFile).Root;
            if (root == null) return;
            foreach (var x in root.Elements("Column"))
            {
                var c = Columns[(string)x.Attribute("FieldName")] ?? Columns.AddField((string)x.Attribute("FieldName"));
                c.Caption = (string)x.Attribute("Caption") ?? c.Caption;
                c.VisibleIndex = (int?)x.Attribute("VisibleIndex") ?? c.VisibleIndex;
                c.Width = (int?)x.Attribute("Width") ?? c.Width;
            }
            ActiveFilterString = (string)root.Attribute("Filter") ?? "";
        }

        /// <summary>The nodes as rows (the first visible column indented by level) for the export files.</summary>
        List<string[]> ExportTable()
        {
            var cols = VisibleColumns;
            var result = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            IEnumerable<TreeListNode> nodes = OptionsPrint.PrintAllNodes ? Flatten(Nodes) : VisibleNodes();
            foreach (var n in nodes) result.Add(cols.Select((c, i) => (i == 0 ? new string(' ', 2 * n.Level) : "") + n.GetDisplayText(c)).ToArray());
            return result;
        }
        static IEnumerable<TreeListNode> Flatten(TreeListNodes nodes)
        {
            foreach (var n in nodes) { if (!n.Visible) continue; yield return n; foreach (var c in Flatten(n.Nodes)) yield return c; }
        }
        public void ExportToXlsx(string filePath) { DevExpress.XtraGrid.GridExport.WriteSpreadsheetXml(filePath, ExportTable(), "Sheet1"); }
        /// <summary>
        /// Writes the same spreadsheet XML as ExportToXlsx. DevExpress writes the binary Excel
        /// 97-2003 format here.
        /// </summary>
        public void ExportToXls(string filePath) { ExportToXlsx(filePath); }
        public void ExportToCsv(string filePath) { DevExpress.XtraGrid.GridExport.WriteCsv(filePath, ExportTable(), ","); }
        /// <summary>The printing engine is not part of the stand-in: print does nothing; the preview is plain.</summary>
        public void ShowPrintPreview() { DevExpress.XtraPrinting.PrintingSystemBase.ShowPreview(Name, ExportTable()); }
        public void Print() { }
        #endregion
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: one bound record and its child nodes.</summary>
    public class TreeListNode
    {
        internal bool expanded;
        bool visible = true;
        internal object Record;

        public TreeListNode(int id, TreeList treeList) { Id = id; TreeList = treeList; Nodes = new TreeListNodes(treeList, this); }
        public int Id { get; private set; }
        public TreeList TreeList { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public TreeListNode ParentNode { get; internal set; }
        public object Tag { get; set; }
        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set { if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this); }
        }
        public int Level { get { int l = 0; for (var p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        public bool HasChildren { get { return Nodes.Count > 0; } }
        public TreeListNode FirstNode { get { return Nodes.FirstNode; } }
        public TreeListNode LastNode { get { return Nodes.LastNode; } }
        public TreeListNode RootNode { get { var n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public bool Expanded
        {
            get { return expanded; }
            set { if (expanded == value) return; expanded = value; TreeList.SyncExpanded(this); }
        }

        public object this[object column] { get { return GetValue(column); } set { SetValue(column, value); } }

        /// <summary>The value of a column (given as TreeListColumn, field name or column index).</summary>
        public object GetValue(object column) { return TreeList.FieldValue(Record, FieldOf(column)); }
        public void SetValue(object column, object value)
        {
            string field = FieldOf(column);
            if (Record is System.Data.DataRowView drv && drv.Row.Table.Columns.Contains(field)) drv[field] = value ?? DBNull.Value;
            else { var p = TypeDescriptor.GetProperties(Record)[field]; if (p == null || p.IsReadOnly) return; p.SetValue(Record, value); }
            TreeList.RefreshNodeText(this);
        }
        public string GetDisplayText(object column)
        {
            var c = column as TreeListColumn ?? (column is int i ? TreeList.Columns.ByAbsoluteIndex(i) : TreeList.Columns[Convert.ToString(column)]);
            object v = GetValue(column);
            return c == null ? Convert.ToString(v) : c.Format.GetDisplayText(v);
        }

        string FieldOf(object column)
        {
            if (column is TreeListColumn c) return c.FieldName;
            if (column is int i) return TreeList.Columns.ByAbsoluteIndex(i)?.FieldName;
            return Convert.ToString(column);
        }
    }

    /// <summary>The row standing for the auto-filter line of a tree list (never a data node).</summary>
    public class TreeListAutoFilterNode : TreeListNode
    {
        public TreeListAutoFilterNode(TreeList treeList) : base(-100000, treeList) { }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        readonly List<TreeListNode> list = new List<TreeListNode>();
        readonly TreeList treeList;
        public TreeListNodes(TreeList treeList, TreeListNode owner) { this.treeList = treeList; ParentNode = owner; }
        public TreeListNode ParentNode { get; private set; }
        public TreeList TreeList { get { return treeList; } }
        public int Count { get { return list.Count; } }
        public TreeListNode this[int index] { get { return list[index]; } }
        public TreeListNode FirstNode { get { return list.FirstOrDefault(); } }
        public TreeListNode LastNode { get { return list.LastOrDefault(); } }
        internal void AddNode(TreeListNode node) { node.ParentNode = ParentNode; list.Add(node); }
        internal void Clear() { list.Clear(); }
        public int IndexOf(TreeListNode node) { return list.IndexOf(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ShowInCustomizationForm { get; set; } = true;
    }
    public class TreeListColumnFilterInfo
    {
        public object AutoFilterRowValue { get; set; }
    }

    public class TreeListColumn
    {
        int visibleIndex = -1;
        string caption;
        public TreeList TreeList { get; internal set; }
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public string Caption { get { return string.IsNullOrEmpty(caption) ? FieldName : caption; } set { caption = value; } }
        public int Width { get; set; } = 75;
        public bool AllowIncrementalSearch { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public FormatInfo Format { get; } = new FormatInfo();
        public SortOrder SortOrder { get; set; } = SortOrder.None;
        public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }
        public int SortIndex { get; set; } = -1;
        public TreeListColumnFilterInfo FilterInfo { get; } = new TreeListColumnFilterInfo();
        public RepositoryItem ColumnEdit { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public object Tag { get; set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; TreeList?.OnColumnsChanged(); } }
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = !value ? -1 : TreeList == null ? 0 : TreeList.Columns.Where(c => c.Visible).Select(c => c.VisibleIndex + 1).DefaultIfEmpty(0).Max();
                TreeList?.OnColumnsChanged();
            }
        }
        /// <summary>
        /// Measures only the caption and never makes the column narrower. DevExpress best fit also
        /// measures the cell texts, and it can shrink a column.
        /// </summary>
        public void BestFit() { Width = Math.Max(Width, TextRenderer.MeasureText(Caption ?? "", Control.DefaultFont).Width + 20); }
        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : IEnumerable<TreeListColumn>, IEnumerable
    {
        readonly List<TreeListColumn> list = new List<TreeListColumn>();
        readonly TreeList owner;
        public TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public int Count { get { return list.Count; } }
        public TreeListColumn this[int index] { get { return list[index]; } }
        public TreeListColumn this[string fieldName] { get { return list.FirstOrDefault(c => c.FieldName == fieldName) ?? list.FirstOrDefault(c => c.Name == fieldName); } }
        public TreeListColumn ColumnByFieldName(string fieldName) { return list.FirstOrDefault(c => c.FieldName == fieldName); }
        internal TreeListColumn ByAbsoluteIndex(int i) { return i >= 0 && i < list.Count ? list[i] : null; }
        public TreeListColumn AddField(string fieldName)
        {
            var c = new TreeListColumn { FieldName = fieldName, Name = "col" + fieldName };
            c.VisibleIndex = list.Where(x => x.Visible).Select(x => x.VisibleIndex + 1).DefaultIfEmpty(0).Max();
            Add(c);
            return c;
        }
        public TreeListColumn Add() { var c = new TreeListColumn(); Add(c); return c; }
        public void Add(TreeListColumn column) { column.TreeList = owner; list.Add(column); owner.OnColumnsChanged(); }
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) { c.TreeList = owner; list.Add(c); } owner.OnColumnsChanged(); }
        public void Remove(TreeListColumn column) { list.Remove(column); owner.OnColumnsChanged(); }
        public void Clear() { list.Clear(); owner.OnColumnsChanged(); }
        public int IndexOf(TreeListColumn column) { return list.IndexOf(column); }
        public IEnumerator<TreeListColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Menu
{
    /// <summary>The context menu of a tree list, shown over the tree list.</summary>
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList) { TreeList = treeList; }
        public TreeList TreeList { get; private set; }
        /// <summary>Shows the items at a point in the tree list's client coordinates.</summary>
        public void Show(Point pt) { ShowPopup(TreeList, pt); }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Marker namespace: the project imports it and uses nothing else from it.</summary>
    public class TreeListViewInfo { }
}
