using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Keeps the expanded nodes, the focused node and the scroll position of a tree across a rebind
    /// of its data source. Nodes are found again by their KeyFieldName value, because rebinding
    /// creates new node objects.
    /// </summary>
    public class ExplorerTreeListState
    {
        private readonly TreeList treeList;
        private readonly HashSet<object> expandedKeys = new HashSet<object>();
        private object focusedKey;
        private int topVisibleNodeIndex;

        public ExplorerTreeListState(TreeList treeList)
        {
            this.treeList = treeList;
        }

        /// <summary>Remembers the keys of the expanded nodes and of the focused node, and the top visible node.</summary>
        public void SaveState()
        {
            expandedKeys.Clear();
            SaveExpanded(treeList.Nodes);
            focusedKey = treeList.FocusedNode == null ? null : KeyOf(treeList.FocusedNode);
            topVisibleNodeIndex = treeList.TopVisibleNodeIndex;
        }

        /// <summary>Expands the saved nodes again, focuses the saved node and scrolls back.</summary>
        public void LoadState()
        {
            treeList.BeginUpdate();
            try
            {
                LoadExpanded(treeList.Nodes);
                if (focusedKey != null)
                {
                    TreeListNode node = treeList.FindNodeByKeyID(focusedKey);
                    if (node != null)
                    {
                        treeList.FocusedNode = node;
                    }
                }
                treeList.TopVisibleNodeIndex = topVisibleNodeIndex;
            }
            finally
            {
                treeList.EndUpdate();
            }
        }

        private void SaveExpanded(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                if (node.Expanded)
                {
                    object key = KeyOf(node);
                    if (key != null)
                    {
                        expandedKeys.Add(key);
                    }
                    SaveExpanded(node.Nodes);
                }
            }
        }

        private void LoadExpanded(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                object key = KeyOf(node);
                if (key != null && expandedKeys.Contains(key))
                {
                    node.Expanded = true;
                    LoadExpanded(node.Nodes);
                }
            }
        }

        private object KeyOf(TreeListNode node)
        {
            object key = node.GetValue(treeList.KeyFieldName);
            return key == System.DBNull.Value ? null : key;
        }
    }
}
