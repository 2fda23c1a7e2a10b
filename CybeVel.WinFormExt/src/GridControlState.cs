using System.Collections.Generic;
using System.Data;
using DevExpress.XtraGrid.Views.Grid;

namespace CybeVel.WinFormExt.Controls.GridExt
{
    /// <summary>
    /// Keeps what the user sees in a master-detail grid across a refill of its data: the focused
    /// row, the expanded master rows (and the same inside their detail views) and the top row.
    /// Rows are found again by the value of their level's key field, so the state survives rows
    /// being read again, added or removed. A level whose key field is not a column of its rows
    /// falls back to the focused row handle.
    /// </summary>
    public class GridControlState
    {
        /// <summary>
        /// One grid level: the relation that leads to it ("" for the main view) and the column
        /// whose value identifies a row of it.
        /// </summary>
        public class ViewDescriptor
        {
            public ViewDescriptor(string relation, string keyField)
            {
                Relation = relation ?? string.Empty;
                KeyField = keyField;
            }

            public string Relation { get; }

            public string KeyField { get; }
        }

        /// <summary>What was saved of one view: focus, top row and its expanded rows.</summary>
        private sealed class ViewState
        {
            public object FocusedKey;
            public int FocusedRowHandle;
            public int TopRowIndex;
            /// <summary>Key of each expanded master row with the saved state of its detail view (null when it had none).</summary>
            public readonly List<KeyValuePair<object, ViewState>> Expanded = new List<KeyValuePair<object, ViewState>>();
        }

        private readonly Dictionary<string, ViewDescriptor> descriptors = new Dictionary<string, ViewDescriptor>();
        private ViewState saved;

        public GridControlState(List<ViewDescriptor> viewDescriptors)
        {
            foreach (ViewDescriptor descriptor in viewDescriptors)
            {
                descriptors[descriptor.Relation] = descriptor;
            }
        }

        /// <summary>Remembers the state of view (the main view) and of its open detail views.</summary>
        public void SaveViewInfo(GridView view)
        {
            saved = SaveState(view, string.Empty);
        }

        /// <summary>Puts back on view the state taken by the last SaveViewInfo.</summary>
        public void LoadViewInfo(GridView view)
        {
            if (saved != null)
            {
                LoadState(view, string.Empty, saved);
            }
        }

        private ViewState SaveState(GridView view, string relation)
        {
            string keyField = KeyFieldOf(relation);
            ViewState state = new ViewState
            {
                FocusedRowHandle = view.FocusedRowHandle,
                FocusedKey = KeyOf(view, view.FocusedRowHandle, keyField),
                TopRowIndex = view.TopRowIndex
            };
            for (int rowHandle = 0; rowHandle < view.DataRowCount; rowHandle++)
            {
                if (view.GetMasterRowExpanded(rowHandle))
                {
                    GridView detail = view.GetDetailView(rowHandle, 0) as GridView;
                    ViewState detailState = detail == null ? null : SaveState(detail, view.GetRelationName(rowHandle, 0));
                    state.Expanded.Add(new KeyValuePair<object, ViewState>(KeyOf(view, rowHandle, keyField), detailState));
                }
            }
            return state;
        }

        private void LoadState(GridView view, string relation, ViewState state)
        {
            string keyField = KeyFieldOf(relation);
            Dictionary<object, int> handles = new Dictionary<object, int>();
            for (int rowHandle = 0; rowHandle < view.DataRowCount; rowHandle++)
            {
                object key = KeyOf(view, rowHandle, keyField);
                if (key != null && !handles.ContainsKey(key))
                {
                    handles.Add(key, rowHandle);
                }
            }

            foreach (KeyValuePair<object, ViewState> expanded in state.Expanded)
            {
                int rowHandle;
                if (expanded.Key != null && handles.TryGetValue(expanded.Key, out rowHandle))
                {
                    view.ExpandMasterRow(rowHandle);
                    GridView detail = view.GetDetailView(rowHandle, 0) as GridView;
                    if (expanded.Value != null && detail != null)
                    {
                        LoadState(detail, view.GetRelationName(rowHandle, 0), expanded.Value);
                    }
                }
            }

            // The row with the saved key; when it is gone (or the level has no key) the row at the
            // saved position, so focus stays near where it was.
            int focused;
            if (state.FocusedKey == null || !handles.TryGetValue(state.FocusedKey, out focused))
            {
                focused = state.FocusedRowHandle;
            }
            if (focused >= 0 && focused < view.DataRowCount)
            {
                view.FocusedRowHandle = focused;
            }
            view.TopRowIndex = state.TopRowIndex;
        }

        private string KeyFieldOf(string relation)
        {
            ViewDescriptor descriptor;
            return descriptors.TryGetValue(relation ?? string.Empty, out descriptor) ? descriptor.KeyField : null;
        }

        /// <summary>The key value of a row, or null when the row or its key column doesn't exist.</summary>
        private static object KeyOf(GridView view, int rowHandle, string keyField)
        {
            DataRow row = string.IsNullOrEmpty(keyField) ? null : view.GetDataRow(rowHandle);
            if (row == null || !row.Table.Columns.Contains(keyField) || row[keyField] == System.DBNull.Value)
            {
                return null;
            }
            return row[keyField];
        }
    }
}
