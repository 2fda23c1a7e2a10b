// Stand-in for DevExpress XtraSpreadsheet (not served here): SpreadsheetControl shows the active sheet of a
// plain workbook (DevExpress.Spreadsheet stand-in) in a DataGridView with a sheet-tab strip below it, written
// from this project's callers (WBookExt). It raises SelectionChanged, KeyDown, CellBeginEdit, CellEndEdit,
// ActiveSheetChanged and DocumentClosing when the user does the matching thing, and runs the file commands
// (Ctrl+S save, Ctrl+Alt+S save as, Ctrl+O open, Ctrl+N new) through its ISpreadsheetCommandFactoryService.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;

namespace DevExpress.XtraSpreadsheet
{
    public enum CellEditorEnterValueMode { Default, ActiveCell, SelectedCells, ArrayFormula }
    public enum MoveActiveCellModeOnEnterPress { None, Down, Right, Up, Left }

    public class SpreadsheetCellEventArgs : EventArgs
    {
        public SpreadsheetCellEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; private set; }
        public Worksheet Worksheet { get { return Cell.Worksheet; } }
        public int RowIndex { get { return Cell.RowIndex; } }
        public int ColumnIndex { get { return Cell.ColumnIndex; } }
    }
    public class SpreadsheetCellCancelEventArgs : CancelEventArgs
    {
        public SpreadsheetCellCancelEventArgs(Cell cell) { Cell = cell; }
        public Cell Cell { get; private set; }
        public Worksheet Worksheet { get { return Cell.Worksheet; } }
        public int RowIndex { get { return Cell.RowIndex; } }
        public int ColumnIndex { get { return Cell.ColumnIndex; } }
    }
    /// <summary>Raised when the cell editor closes: EditorText is what the user typed (may be changed); Cancel keeps the editor open.</summary>
    public class SpreadsheetCellValidatingEventArgs : SpreadsheetCellCancelEventArgs
    {
        public SpreadsheetCellValidatingEventArgs(Cell cell, string editorText) : base(cell) { EditorText = editorText; }
        public string EditorText { get; set; }
        public CellValue Value { get { return CellValue.FromObject(EditorText); } }
    }
    public class ActiveSheetChangedEventArgs : EventArgs
    {
        public ActiveSheetChangedEventArgs(string oldActiveSheetName, string newActiveSheetName)
        { OldActiveSheetName = oldActiveSheetName; NewActiveSheetName = newActiveSheetName; }
        public string OldActiveSheetName { get; private set; }
        public string NewActiveSheetName { get; private set; }
    }
    public delegate void SpreadsheetCellCancelEventHandler(object sender, SpreadsheetCellCancelEventArgs e);
    public delegate void SpreadsheetCellValidatingEventHandler(object sender, SpreadsheetCellValidatingEventArgs e);
    public delegate void ActiveSheetChangedEventHandler(object sender, ActiveSheetChangedEventArgs e);

    public class SpreadsheetSelectionOptions
    {
        internal Action Changed;
        bool allowMulti = true;
        public bool AllowExtendSelection { get; set; } = true;
        public bool AllowMultiSelection { get { return allowMulti; } set { allowMulti = value; Changed?.Invoke(); } }
        public MoveActiveCellModeOnEnterPress MoveActiveCellMode { get; set; } = MoveActiveCellModeOnEnterPress.Down;
    }
    public class SpreadsheetBehaviorOptions
    {
        public SpreadsheetSelectionOptions Selection { get; } = new SpreadsheetSelectionOptions();
    }
    public class SpreadsheetControlOptions
    {
        public SpreadsheetBehaviorOptions Behavior { get; } = new SpreadsheetBehaviorOptions();
    }

    /// <summary>Shows the active worksheet: one grid cell per sheet cell, sheet tabs at the bottom.</summary>
    public class SpreadsheetControl : Control
    {
        /// <summary>
        /// The grid is sized from the sheet's used range rather than covering the whole sheet as
        /// the DevExpress control does, which gives the user every row and column an XLSX sheet
        /// allows (1,048,576 by 16,384). Here there are at least 60 rows and 16 columns, and any
        /// cell beyond the grid is simply not shown.
        /// </summary>
        const int MinRows = 60, MinColumns = 16;
        readonly SheetGrid grid;
        readonly ToolStrip tabs;
        readonly Workbook document;
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        bool syncing;
        Worksheet shownSheet;

        public SpreadsheetControl()
        {
            Options = new SpreadsheetControlOptions();
            grid = new SheetGrid(this)
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                RowHeadersWidth = 50,
                BackgroundColor = SystemColors.Window,
            };
            tabs = new ToolStrip { Dock = DockStyle.Bottom, GripStyle = ToolStripGripStyle.Hidden, RenderMode = ToolStripRenderMode.System };
            Controls.Add(grid);
            Controls.Add(tabs);
            Options.Behavior.Selection.Changed = () => grid.MultiSelect = Options.Behavior.Selection.AllowMultiSelection;

            document = new Workbook();
            document.StructureChanged += () => ShowSheet(true);
            document.CellChanged += OnModelCellChanged;
            document.ViewChanged += s => { if (s == shownSheet) ShowSheet(true); };
            document.SelectionSet += s => { if (s == shownSheet) ShowSelection(); };
            document.Scrolled += OnModelScrolled;
            document.ActiveSheetChanged += (o, n) =>
            {
                ShowSheet(true);
                ActiveSheetChanged?.Invoke(this, new ActiveSheetChangedEventArgs(o == null ? null : o.Name, n == null ? null : n.Name));
            };

            grid.CurrentCellChanged += (s, e) => OnGridSelectionChanged();
            grid.SelectionChanged += (s, e) => OnGridSelectionChanged();
            grid.CellBeginEdit += OnGridCellBeginEdit;
            grid.CellValidating += OnGridCellValidating;
            grid.HandleCreated += (s, e) => BeginInvoke(new Action(() => { syncing = true; try { ShowSelectionCore(); } finally { syncing = false; } }));
            services[typeof(ISpreadsheetCommandFactoryService)] = new SpreadsheetCommandFactoryService(this);
            ShowSheet(true);
        }

        public event EventHandler SelectionChanged;
        public event SpreadsheetCellCancelEventHandler CellBeginEdit;
        public event SpreadsheetCellValidatingEventHandler CellEndEdit;
        public event CancelEventHandler DocumentClosing;
        public event EventHandler DocumentLoaded;
        public event ActiveSheetChangedEventHandler ActiveSheetChanged;

        public IWorkbook Document { get { return document; } }
        public SpreadsheetControlOptions Options { get; private set; }
        /// <summary>
        /// In this stub the value is stored but never read, so setting it attaches no menus. In
        /// DevExpress the menu manager is what the control uses to build its popup menus.
        /// </summary>
        public object MenuManager { get; set; }
        /// <summary>The file the document was last opened from or saved to (used by the save command).</summary>
        public string FileName { get; set; }

        public Worksheet ActiveWorksheet
        {
            get { return document.Worksheets.ActiveWorksheet; }
            set { document.Worksheets.ActiveWorksheet = value; }
        }
        public Cell ActiveCell { get { return ActiveWorksheet.ActiveCell; } }
        public CellRange Selection
        {
            get { return ActiveWorksheet.Selection; }
            set
            {
                if (value != null && value.Worksheet != ActiveWorksheet) ActiveWorksheet = value.Worksheet;
                ActiveWorksheet.Selection = value;
            }
        }
        /// <summary>The rows and columns now on screen.</summary>
        public CellRange VisibleRange
        {
            get
            {
                int top = Math.Max(0, grid.FirstDisplayedScrollingRowIndex);
                int left = Math.Max(0, grid.FirstDisplayedScrollingColumnIndex);
                int rows = Math.Max(1, grid.DisplayedRowCount(false));
                int cols = Math.Max(1, grid.DisplayedColumnCount(false));
                return ActiveWorksheet.Range.FromLTRB(left, top, left + cols - 1, top + rows - 1);
            }
        }
        public bool IsCellEditorActive { get { return grid.IsCurrentCellInEditMode; } }
        /// <summary>
        /// The mode argument is ignored here, and only the current grid cell's edit is committed.
        /// In DevExpress the mode chooses where the typed value goes: the active cell, every
        /// selected cell, or an array formula over the selection.
        /// </summary>
        public void CloseCellEditor(CellEditorEnterValueMode mode) { if (grid.IsCurrentCellInEditMode) grid.EndEdit(); }

        public bool LoadDocument(byte[] buffer, DocumentFormat format)
        {
            if (!RaiseDocumentClosing()) return false;
            bool ok = document.LoadDocument(buffer, format);
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
            return ok;
        }
        public bool LoadDocument(string fileName)
        {
            if (!RaiseDocumentClosing()) return false;
            bool ok = document.LoadDocument(fileName);
            FileName = fileName;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
            return ok;
        }
        public void CreateNewDocument()
        {
            if (!RaiseDocumentClosing()) return;
            document.CreateNewDocument();
            FileName = null;
            DocumentLoaded?.Invoke(this, EventArgs.Empty);
        }
        public byte[] SaveDocument(DocumentFormat format) { return document.SaveDocument(format); }
        public void SaveDocument(string fileName) { document.SaveDocument(fileName); FileName = fileName; document.Modified = false; }

        /// <summary>Raises DocumentClosing before the document is replaced; false when a handler cancels.</summary>
        bool RaiseDocumentClosing()
        {
            var e = new CancelEventArgs();
            DocumentClosing?.Invoke(this, e);
            return !e.Cancel;
        }

        public new object GetService(Type serviceType)
        {
            object s;
            return services.TryGetValue(serviceType, out s) ? s : base.GetService(serviceType);
        }
        public void ReplaceService<T>(T newService) where T : class { services[typeof(T)] = newService; }
        public void AddService(Type serviceType, object serviceInstance) { services[serviceType] = serviceInstance; }
        public void RemoveService(Type serviceType) { services.Remove(serviceType); }

        /// <summary>Runs a command through the command factory service (what the keyboard and the bar items do).</summary>
        public void ExecuteCommand(SpreadsheetCommandId id)
        {
            var factory = GetService(typeof(ISpreadsheetCommandFactoryService)) as ISpreadsheetCommandFactoryService;
            var command = factory == null ? null : factory.CreateCommand(id);
            if (command != null) command.Execute();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            SpreadsheetCommandId id = SpreadsheetCommandId.None;
            if (keyData == (Keys.Control | Keys.S)) id = SpreadsheetCommandId.FileSave;
            else if (keyData == (Keys.Control | Keys.Alt | Keys.S) || keyData == Keys.F12) id = SpreadsheetCommandId.FileSaveAs;
            else if (keyData == (Keys.Control | Keys.O)) id = SpreadsheetCommandId.FileOpen;
            else if (keyData == (Keys.Control | Keys.N)) id = SpreadsheetCommandId.FileNew;
            if (id != SpreadsheetCommandId.None)
            {
                CloseCellEditor(CellEditorEnterValueMode.Default);
                ExecuteCommand(id);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region showing the sheet
        void ShowSheet(bool rebuild)
        {
            if (syncing) return;
            syncing = true;
            try
            {
                var sheet = ActiveWorksheet;
                shownSheet = sheet;
                RebuildTabs();
                var used = sheet.GetUsedRange();
                // Here the grid gets 20 rows and 2 columns of slack past the used range. For
                // example, a used range ending at row index 99 and column index 20 gives
                // Math.Max(60, 120) = 120 rows and Math.Max(16, 23) = 23 columns. An empty used
                // range gives the 60 by 16 minimum.
                int rows = Math.Max(MinRows, used.BottomRowIndex + 21);
                int cols = Math.Max(MinColumns, used.RightColumnIndex + 3);
                grid.Rows.Clear();
                grid.Columns.Clear();
                for (int c = 0; c < cols; c++)
                {
                    var col = new DataGridViewTextBoxColumn { HeaderText = RangeName(c), SortMode = DataGridViewColumnSortMode.NotSortable, Width = 80 };
                    grid.Columns.Add(col);
                }
                grid.Rows.Add(rows);
                for (int r = 0; r < rows; r++) grid.Rows[r].HeaderCell.Value = (r + 1).ToString();
                grid.ColumnHeadersVisible = grid.RowHeadersVisible = sheet.ActiveView.ShowHeadings;
                for (int r = 0; r < rows; r++)
                    for (int c = 0; c < cols; c++)
                        grid.Rows[r].Cells[c].ReadOnly = sheet.IsProtected && sheet.GetCell(r, c).Protection.Locked;
                foreach (var cell in sheet.AllCells) ShowCell(cell);
                ShowSelectionCore();
            }
            finally { syncing = false; }
        }
        static string RangeName(int column) { return RangeRef.ColumnName(column); }

        void ShowCell(Cell cell)
        {
            if (cell.RowIndex >= grid.RowCount || cell.ColumnIndex >= grid.ColumnCount) return;
            var gc = grid.Rows[cell.RowIndex].Cells[cell.ColumnIndex];
            gc.Value = cell.DisplayText;
            gc.ReadOnly = cell.Worksheet.IsProtected && cell.Protection.Locked;
            if (!gc.ReadOnly && cell.Worksheet.IsProtected) gc.Style.BackColor = Color.LightYellow;
        }
        void OnModelCellChanged(Cell cell)
        {
            if (cell.Worksheet != shownSheet) return;
            if (cell.RowIndex >= grid.RowCount || cell.ColumnIndex >= grid.ColumnCount) { ShowSheet(true); return; }
            bool was = syncing; syncing = true;
            try { ShowCell(cell); } finally { syncing = was; }
        }
        void RebuildTabs()
        {
            tabs.Items.Clear();
            foreach (var s in document.Worksheets)
            {
                var sheet = s;
                var b = new ToolStripButton(sheet.Name) { Checked = sheet == ActiveWorksheet, CheckOnClick = false };
                b.Click += (o, e) => { if (ActiveWorksheet != sheet) ActiveWorksheet = sheet; };
                tabs.Items.Add(b);
            }
        }
        void ShowSelection()
        {
            bool was = syncing; syncing = true;
            try { ShowSelectionCore(); } finally { syncing = was; }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        void ShowSelectionCore()
        {
            var sel = ActiveWorksheet.Selection;
            if (!grid.IsHandleCreated || grid.RowCount == 0 || sel.TopRowIndex >= grid.RowCount || sel.LeftColumnIndex >= grid.ColumnCount) return;
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[sel.TopRowIndex].Cells[sel.LeftColumnIndex];
            for (int r = sel.TopRowIndex; r <= Math.Min(sel.BottomRowIndex, grid.RowCount - 1); r++)
                for (int c = sel.LeftColumnIndex; c <= Math.Min(sel.RightColumnIndex, grid.ColumnCount - 1); c++)
                    grid.Rows[r].Cells[c].Selected = true;
        }
        void OnModelScrolled(Worksheet sheet, int row, int column)
        {
            if (sheet != shownSheet || grid.RowCount == 0 || !grid.IsHandleCreated) return;
            grid.FirstDisplayedScrollingRowIndex = Math.Max(0, Math.Min(row, grid.RowCount - 1));
            if (column >= 0) grid.FirstDisplayedScrollingColumnIndex = Math.Max(0, Math.Min(column, grid.ColumnCount - 1));
        }
        #endregion

        #region what the user does in the grid
        void OnGridSelectionChanged()
        {
            if (syncing || grid.CurrentCell == null) return;
            var sheet = ActiveWorksheet;
            var cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
            CellRange range;
            if (cells.Count <= 1) range = sheet.GetCell(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex);
            else range = sheet.Range.FromLTRB(cells.Min(c => c.ColumnIndex), cells.Min(c => c.RowIndex), cells.Max(c => c.ColumnIndex), cells.Max(c => c.RowIndex));
            if (range.Equals(sheet.Selection)) return;
            syncing = true;
            try { sheet.Selection = range; } finally { syncing = false; }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
        void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            var cell = ActiveWorksheet.GetCell(e.RowIndex, e.ColumnIndex);
            if (cell.Worksheet.IsProtected && cell.Protection.Locked) { e.Cancel = true; return; }
            var args = new SpreadsheetCellCancelEventArgs(cell);
            CellBeginEdit?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
        void OnGridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (!grid.IsCurrentCellInEditMode) return;
            var cell = ActiveWorksheet.GetCell(e.RowIndex, e.ColumnIndex);
            var args = new SpreadsheetCellValidatingEventArgs(cell, Convert.ToString(e.FormattedValue));
            CellEndEdit?.Invoke(this, args);
            if (args.Cancel) { e.Cancel = true; return; }
            string text = args.EditorText ?? string.Empty;
            if (text.StartsWith("=")) { cell.Formula = text; }
            else
            {
                if (cell.Formula != null) cell.Formula = null;
                cell.Value = CellValue.FromEditorText(text);
            }
        }
        internal void RaiseKeyDown(KeyEventArgs e) { OnKeyDown(e); }
        internal bool MoveByEnter()
        {
            var mode = Options.Behavior.Selection.MoveActiveCellMode;
            if (grid.CurrentCell == null || mode == MoveActiveCellModeOnEnterPress.None) return mode == MoveActiveCellModeOnEnterPress.None;
            int r = grid.CurrentCell.RowIndex, c = grid.CurrentCell.ColumnIndex;
            if (mode == MoveActiveCellModeOnEnterPress.Right) c++;
            else if (mode == MoveActiveCellModeOnEnterPress.Left) c--;
            else if (mode == MoveActiveCellModeOnEnterPress.Up) r--;
            else r++;
            if (r < 0 || c < 0 || r >= grid.RowCount || c >= grid.ColumnCount) return true;
            grid.CurrentCell = grid.Rows[r].Cells[c];
            return true;
        }
        #endregion

        /// <summary>The grid: key presses go to the SpreadsheetControl's KeyDown first; a handled key is not processed further.</summary>
        sealed class SheetGrid : DataGridView
        {
            static readonly System.Reflection.MethodInfo EditorKeyDown = typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            readonly SpreadsheetControl owner;
            public SheetGrid(SpreadsheetControl owner) { this.owner = owner; }
            protected override bool IsInputKey(Keys keyData)
            {
                Keys k = keyData & Keys.KeyCode;
                if (k == Keys.Tab || k == Keys.Enter) return false;
                return base.IsInputKey(keyData);
            }
            protected override void OnKeyDown(KeyEventArgs e)
            {
                owner.RaiseKeyDown(e);
                if (e.Handled) return;
                base.OnKeyDown(e);
            }
            protected override bool ProcessDialogKey(Keys keyData)
            {
                Keys k = keyData & Keys.KeyCode;
                if (k == Keys.Tab || k == Keys.Enter)
                {
                    if (IsCurrentCellInEditMode)
                    {
                        // The cell editor's text box sees the key that ends the edit, as an in-place editor's does.
                        if (EditingControl != null) EditorKeyDown.Invoke(EditingControl, new object[] { new KeyEventArgs(keyData) });
                        if (!EndEdit()) return true;
                        if (k == Keys.Enter) return owner.MoveByEnter();
                        return base.ProcessDialogKey(keyData);
                    }
                    var e = new KeyEventArgs(keyData);
                    owner.RaiseKeyDown(e);
                    if (e.Handled) return true;
                    if (k == Keys.Enter) return owner.MoveByEnter();
                }
                return base.ProcessDialogKey(keyData);
            }
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Commands
{
    /// <summary>
    /// This enum has only these ten members. The DevExpress enum has a great many command ids,
    /// covering formatting, editing, data and view commands as well as the file commands.
    /// </summary>
    public enum SpreadsheetCommandId { None, FileNew, FileOpen, FileSave, FileSaveAs, FilePrint, FileQuickPrint, FilePrintPreview, Undo, Redo }

    /// <summary>A command of the control; ExecuteCore does the work.</summary>
    public abstract class SpreadsheetCommand
    {
        protected SpreadsheetCommand(SpreadsheetControl control) { Control = control; }
        public SpreadsheetControl Control { get; private set; }
        public virtual SpreadsheetCommandId Id { get { return SpreadsheetCommandId.None; } }
        public virtual void Execute() { ExecuteCore(); }
        protected virtual void ExecuteCore() { }
    }
    public class CreateEmptyDocumentCommand : SpreadsheetCommand
    {
        public CreateEmptyDocumentCommand(SpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileNew; } }
        protected override void ExecuteCore() { Control.CreateNewDocument(); }
    }
    /// <summary>Asks for a file (own XML format) and loads it.</summary>
    public class LoadDocumentCommand : SpreadsheetCommand
    {
        public LoadDocumentCommand(SpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileOpen; } }
        protected override void ExecuteCore()
        {
            using (var d = new OpenFileDialog { Filter = "Workbook (*.xlsx)|*.xlsx|All files (*.*)|*.*" })
                if (d.ShowDialog(Control) == DialogResult.OK) Control.LoadDocument(d.FileName);
        }
    }
    /// <summary>Saves to the current file, or asks for one.</summary>
    public class SaveDocumentCommand : SpreadsheetCommand
    {
        public SaveDocumentCommand(SpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileSave; } }
        protected override void ExecuteCore()
        {
            if (string.IsNullOrEmpty(Control.FileName)) new SaveDocumentAsCommand(Control).Execute();
            else Control.SaveDocument(Control.FileName);
        }
    }
    public class SaveDocumentAsCommand : SpreadsheetCommand
    {
        public SaveDocumentAsCommand(SpreadsheetControl control) : base(control) { }
        public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileSaveAs; } }
        protected override void ExecuteCore()
        {
            using (var d = new SaveFileDialog { Filter = "Workbook (*.xlsx)|*.xlsx|All files (*.*)|*.*", DefaultExt = "xlsx" })
                if (d.ShowDialog(Control) == DialogResult.OK) Control.SaveDocument(d.FileName);
        }
    }
}

namespace DevExpress.XtraSpreadsheet.Services
{
    using DevExpress.XtraSpreadsheet.Commands;

    /// <summary>Makes the command the control runs for a command id (null: nothing is run).</summary>
    public interface ISpreadsheetCommandFactoryService
    {
        SpreadsheetCommand CreateCommand(SpreadsheetCommandId id);
    }

    /// <summary>Base for a replacing service: passes every id on to the service it wraps.</summary>
    public class SpreadsheetCommandFactoryServiceWrapper : ISpreadsheetCommandFactoryService
    {
        public SpreadsheetCommandFactoryServiceWrapper(ISpreadsheetCommandFactoryService service) { Service = service; }
        protected ISpreadsheetCommandFactoryService Service { get; private set; }
        public virtual SpreadsheetCommand CreateCommand(SpreadsheetCommandId id) { return Service == null ? null : Service.CreateCommand(id); }
    }

    internal sealed class SpreadsheetCommandFactoryService : ISpreadsheetCommandFactoryService
    {
        readonly SpreadsheetControl control;
        public SpreadsheetCommandFactoryService(SpreadsheetControl control) { this.control = control; }
        public SpreadsheetCommand CreateCommand(SpreadsheetCommandId id)
        {
            switch (id)
            {
                case SpreadsheetCommandId.FileNew: return new CreateEmptyDocumentCommand(control);
                case SpreadsheetCommandId.FileOpen: return new LoadDocumentCommand(control);
                case SpreadsheetCommandId.FileSave: return new SaveDocumentCommand(control);
                case SpreadsheetCommandId.FileSaveAs: return new SaveDocumentAsCommand(control);
                // In this stub, FilePrint, FileQuickPrint, FilePrintPreview, Undo and Redo fall
                // through to null, so ExecuteCommand runs nothing for them. The default DevExpress
                // command factory service creates working commands for those ids.
                default: return null;
            }
        }
    }
}
