/*
 * Hosts a spreadsheet-based entry form that is either created from a stored template or reloaded
 * from a saved entry-form row, then saved back to the database or to an encrypted file. The Guid
 * constructor wires every control, ribbon and command-service event to this form's own events, so
 * toolbar clicks, Ctrl+S, Ctrl+Alt+S and the open command all go through OnSaveToDB, OnSaveToFile
 * and OnOpenfile. Showing the form raises OnLoadWorkBook, which picks the template or saved-row
 * path from newForm and then caches the workbook, first worksheet and defined-name ranges that
 * saving reads. On protected sheets, the selection and key handlers share a few flags so that Tab,
 * Enter and the arrow keys only land on unlocked cells.
 */
using DevExpress.Data.Filtering;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSplashScreen;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using Microsoft.Data.SqlClient;
using SystemBOXSDK.PL;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CybeVel.WinFormExt.Forms
{
    public partial class WBookExt : XtraForm
    {
        /// <summary>
        /// Raised by the save toolbar button, by Ctrl+S through the replaced command service, and
        /// by both closing prompts; the constructor subscribes WBookExt_OnSaveToDB, so outside
        /// subscribers run alongside it.
        /// </summary>
        public event EventHandler<SaveToDataBaseArgs> OnSaveToDB;
        public event EventHandler<EventArgs> OnSaveToFile;
        public event EventHandler<EventArgs> OnLoadWorkBook;
        public event EventHandler<EventArgs> OnOpenfile;
        public event EventHandler<SaveToDataBaseArgs> DocumentClosing;
        /// <summary>
        /// True while the form has not yet been inserted: loading then treats DocumentID as a
        /// template id, and saving inserts a new row; a successful insert sets it to false so later
        /// saves update that row.
        /// </summary>
        public bool newForm = true ;
        public Guid DocumentID { get; set; }
        /// <summary>
        /// When true, WBookExt_Shown keeps the full ribbon and default selection behaviour instead
        /// of calling SetWBookExtOption.
        /// </summary>
        public bool OpeninDesigner = false;
        private IContainer components = null;
        /// <summary>
        /// Only builds the designer controls; none of the event wiring in the Guid constructor
        /// happens, so showing a form built this way never raises OnLoadWorkBook.
        /// </summary>
        public WBookExt()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds a key event that SpreadsheetControl1_CellEndEdit and
        /// SpreadsheetControl1_SelectionChanged read; when it is set after an edit ends,
        /// SelectionChanged replays it through the key handler.
        /// </summary>
        public KeyEventArgs _keydown { get; set; }
        public WBookExt(Guid id)
        {
            InitializeComponent();
            // DocumentID must be set before SubstituteService, which copies it into the
            // replacement command service.
            DocumentID = id;
            // Needs InitializeComponent to have run first, because it asks spreadsheetControl1 for
            // its command factory service.
            SubstituteService();
            spreadsheetControl1.SelectionChanged += SpreadsheetControl1_SelectionChanged;
            spreadsheetControl1.KeyDown += SpreadsheetControl1_KeyDown;
            spreadsheetControl1.CellBeginEdit += SpreadsheetControl1_CellBeginEdit;
            spreadsheetControl1.DocumentClosing += SpreadsheetControl1_DocumentClosing;
            barButtonISaveDB.ItemClick += BarButtonSavetoDB_ItemClick;
            Shown += WBookExt_Shown;
            // The form subscribes to its own events, so raising OnLoadWorkBook, OnSaveToDB,
            // OnSaveToFile or OnOpenfile always reaches these handlers first.
            OnLoadWorkBook += WBookExt_OnLoadWorkBook;
            OnSaveToDB += WBookExt_OnSaveToDB;
            OnSaveToFile += WBookExt_OnSaveToFile;
            OnOpenfile += WBookExt_OnOpenfile;
        }

        private void WBookExt_OnLoadWorkBook(object sender, EventArgs e)
        {
            // A new form gets a fresh Guid as the id it will be inserted under; an existing one
            // keeps DocumentID, so an update writes back to the row it was loaded from.
            if (newForm)
            {
                newFormID = Guid.NewGuid();
                LoadNewEntryForm();
            }
            else
            {
                newFormID = DocumentID;
                LoadEntryForm();
            }
        }

        protected virtual void LoadNewEntryForm()
        {
            try
            {
                // Clearing Modified first means the template just loaded does not count as a user
                // change, so closing without edits does not ask to save.
                spreadsheetControl1.Document.Modified = false;
                // Here DocumentID is the template's id, not an entry-form id; the template bytes
                // replace the control's document.
                LoadMetaDocument(DocumentID);
                aWorkbook = spreadsheetControl1.Document;
                aWorksheet = aWorkbook.Worksheets[0];
                aDefineNames = aWorksheet.DefinedNames;
                // These defined names are the cells that saving reads: EntryFormCD for the code,
                // EFStatusID_FK for the status Guid text, and EntryFormStatus for where the view
                // is scrolled and the cursor placed.
                aEntryFormCD = aDefineNames.GetDefinedName("EntryFormCD");
                aEntryFormStatus = aDefineNames.GetDefinedName("EntryFormStatus");
                aEFStatusID_FK = aDefineNames.GetDefinedName("EFStatusID_FK");
                aWorksheet.ScrollTo(aEntryFormStatus.Range.TopRowIndex, 0);
                aWorksheet.SelectedCell = aEntryFormStatus.Range;
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
            }
        }

        protected virtual void LoadEntryForm()
        {
            try
            {
                // Loads the saved entry-form row filtered on DocumentID; the row is kept in
                // EntryFormRow so that a later save can update it in place.
                EntryFormPL = PLBase.CreateInstanceOf(PLTypeOf.EntryForm_PL, "EntryForm");
                EntryFormPL.SQLWhere = $"EntryFormID = '{DocumentID}' ";
                EntryFormPL.InitData();
                // Only exactly one matching row is used; zero or several rows, or a null
                // BinaryData, leave the control's current document and the cached references
                // untouched.
                if (EntryFormPL.MetaDataTable.Rows.Count == 1)
                {
                    EntryFormRow = EntryFormPL.MetaDataTable.Rows[0];
                    if (EntryFormRow["BinaryData"] != DBNull.Value)
                    {
                        byte[] data = (byte[])(EntryFormRow["BinaryData"]);
                        spreadsheetControl1.Document.LoadDocument(data, DocumentFormat.OpenXml);
                        aWorkbook = spreadsheetControl1.Document;
                        aWorksheet = aWorkbook.Worksheets[0];
                        LoadDefineNames();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Refreshes the cached defined-name ranges from aWorksheet; it must run after every
        /// document load, since the old range objects belong to the replaced workbook.
        /// </summary>
        private void LoadDefineNames()
        {
            aDefineNames = aWorksheet.DefinedNames;
            aEntryFormCD = aDefineNames.GetDefinedName("EntryFormCD");
            aEntryFormStatus = aDefineNames.GetDefinedName("EntryFormStatus");
            aEntryFormID = aDefineNames.GetDefinedName("EntryFormID");
            aEFStatusID_FK = aDefineNames.GetDefinedName("EFStatusID_FK");
        }

        /// <summary>
        /// Validates and then inserts or updates the entry form row, followed by SaveEntryData. Any
        /// exception is shown to the user. Modified is cleared only once the save went through;
        /// finally closes the wait form.
        /// </summary>
        private void WBookExt_OnSaveToDB(object sender, SaveToDataBaseArgs e)
        {
            string message = "";

            try
            {
                // The wait form locks ParentForm while the save runs; the finally block closes it
                // whichever path the save took.
                SplashScreenManager.ShowForm(ParentForm, typeof(WaitForm1), true, true, ParentFormState.Locked);
                SplashScreenManager.Default.SetWaitFormDescription("Merci de patienter");
                SplashScreenManager.Default.SetWaitFormCaption("Sauvegarde en cours ");
                // The base ValidateEntryForm always returns true, so without an override every
                // save goes ahead; when validation fails, the text it wrote into message is shown
                // and nothing is saved.
                if (ValidateEntryForm(ref message))
                {
                    if (newForm)
                    {
                        EntryFormPL = PLBase.CreateInstanceOf(PLTypeOf.EntryForm_PL, "EntryForm");
                        // The PL is created fresh only to get an empty table with the right schema
                        // to add the new row to.
                        EntryFormPL.InitData(false);
                        // Commits any value still being typed so that the cell values read below
                        // include it.
                        if (spreadsheetControl1.IsCellEditorActive) { spreadsheetControl1.CloseCellEditor(CellEditorEnterValueMode.Default); }
                        aWorksheet.ScrollTo(aEntryFormStatus.Range.TopRowIndex, 0);
                        aWorksheet.SelectedCell = aEntryFormStatus.Range;
                        DataRow NewRow = EntryFormPL.MetaDataTable.NewRow();
                        NewRow["EntryFormID"] = newFormID;
                        NewRow["EntryFormREFID_FK"] = e.TemplateID;
                        NewRow["BinaryData"] = e.WorkBook;
                        NewRow["EntryFormCD"] = aEntryFormCD.Range.Value;
                        // The status cell must hold Guid text: Guid.Parse throws on anything else,
                        // the catch shows that message, and nothing is saved.
                        NewRow["EFStatusID_FK"] = Guid.Parse(aEFStatusID_FK.Range.Value.TextValue);
                        EntryFormPL.NewRecord(NewRow);
                        EntryFormPL.MetaDataTable.Rows.Add(NewRow);
                        EntryFormPL.Save();
                        // Keeping the inserted row lets the next save take the update branch and
                        // change this same row instead of inserting again.
                        EntryFormRow = NewRow;
                        Text = (NewRow["EntryFormCD"]).ToString();
                        newForm = false;
                    }
                    else
                    {
                        aWorksheet.ScrollTo(aEntryFormStatus.Range.TopRowIndex, 0);
                        aWorksheet.SelectedCell = aEntryFormStatus.Range;
                        EntryFormRow["EntryFormCD"] = aEntryFormCD.Range.Value;
                        EntryFormRow["EFStatusID_FK"] = Guid.Parse(aEFStatusID_FK.Range.Value.TextValue);
                        EntryFormRow["BinaryData"] = e.WorkBook;
                        // On update the row already belongs to EntryFormPL from LoadEntryForm or
                        // from an earlier insert, so editing its fields and calling Save writes
                        // them back.
                        SplashScreenManager.Default.SetWaitFormCaption("Sauvegarde de la fiche");
                        EntryFormPL.Save();
                    }
                    // Runs after the entry-form row is saved, so an override can rely on that row
                    // existing; an exception from either skips clearing Modified.
                    SaveEntryData();
                    spreadsheetControl1.Document.Modified = false;
                }
                else
                {
                    MessageWindow.ShowMessage(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
            }
            catch (Exception ex)
            {
                SplashScreenManager.CloseForm(false, 200, ParentForm);
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
                SplashScreenManager.CloseForm(false, 200, ParentForm);
            }
        }

        /// <summary>
        /// Opens an .sbxl file, which is xlsx bytes passed through Util.Encryptbyte; the bytes are
        /// decrypted with Util.Decryptbyte before loading, so the two helpers must stay matched.
        /// </summary>
        private void WBookExt_OnOpenfile(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string pathspec = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            openFileDialog.InitialDirectory = pathspec;
            openFileDialog.Title = "SBXL file";
            openFileDialog.CheckPathExists = true;
            openFileDialog.DefaultExt = "sbxl";
            openFileDialog.Filter = "sbxl files (*.sbxl)|*.sbxl";
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                byte[] data = Util.Decryptbyte(System.IO.File.ReadAllBytes(openFileDialog.FileName));
                // Loading a file replaces the workbook, so the cached worksheet and defined names
                // are taken again from the new document.
                spreadsheetControl1.LoadDocument(data, DocumentFormat.Xlsx);
                aWorkbook = spreadsheetControl1.Document;
                aWorksheet = aWorkbook.Worksheets[0];
                LoadDefineNames();
            }

        }

        /// <summary>
        /// Writes the current workbook as xlsx bytes run through Util.Encryptbyte, the inverse of
        /// what WBookExt_OnOpenfile reads back; nothing is written to the database.
        /// </summary>
        private void WBookExt_OnSaveToFile(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            string pathspec = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.InitialDirectory = pathspec;
            saveFileDialog.Title = "SBXL file";
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.DefaultExt = "sbxl";
            saveFileDialog.Filter = "sbxl files (*.sbxl)|*.sbxl";
            saveFileDialog.FilterIndex = 2;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.FileName = "";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                byte[] data = Util.Encryptbyte(spreadsheetControl1.SaveDocument(DocumentFormat.Xlsx));
                System.IO.File.WriteAllBytes(saveFileDialog.FileName, data);
            }
        }

        /// <summary>
        /// Called after the entry-form row is saved; the base version only shows a prompt and saves
        /// no data, so derived forms override it to store their own field values.
        /// </summary>
        public virtual void SaveEntryData()
        {
            MessageWindow.ShowMessage("Override", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
        }

        /// <summary>
        /// Derived forms override this to check the sheet, put a user message in message and return
        /// false to stop the save.
        /// </summary>
        public virtual bool ValidateEntryForm(ref string message)
        {
            MessageWindow.ShowMessage("Override", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            return true;
        }


        /// <summary>
        /// Cuts the ribbon and sheet down to data entry for users who are not system
        /// administrators.
        /// </summary>
        public virtual void SetWBookExtOption()
        {
            // Hides every page except the first and the last: with 9 pages, pages 1 through 7 are
            // hidden and pages 0 and 8 stay visible.
            for (short i = 1; i <= ribbonControl1.Pages.Count - 2; ++i)
            {
                ribbonControl1.Pages[i].Visible = false;
            }
            ribbonControl1.Pages[0].Groups[0].ItemLinks[0].Visible = false;
            ribbonControl1.Pages[0].Groups[0].ItemLinks[1].Visible = false;
            ribbonControl1.Pages[0].Groups[0].ItemLinks[3].Visible = false;
            spreadsheetControl1.ActiveWorksheet.ActiveView.ShowHeadings = false;
            splitContainerControl1.PanelVisibility = SplitPanelVisibility.Panel2;
            ActiveControl = splitContainerControl1;
            ribbonControl1.Pages[7].Groups[0].Visible = false;
            ribbonControl1.Pages[0].Groups[1].Visible = false;
            // Limiting selection to one cell keeps the selection and key handlers working on one
            // cell at a time, and Enter moves right.
            spreadsheetControl1.Options.Behavior.Selection.AllowExtendSelection = false;
            spreadsheetControl1.Options.Behavior.Selection.AllowMultiSelection = false;
            spreadsheetControl1.Options.Behavior.Selection.MoveActiveCellMode = MoveActiveCellModeOnEnterPress.Right;
        }
        private void SubstituteService()
        {
            // Wraps the control's own command factory in CustomService and puts the wrapper in its
            // place, so the wrapper sees commands first and can raise its save and open events.
            ISpreadsheetCommandFactoryService service = (ISpreadsheetCommandFactoryService)spreadsheetControl1.GetService(typeof(ISpreadsheetCommandFactoryService));
            CustomService cus = new CustomService(service);
            spreadsheetControl1.ReplaceService<ISpreadsheetCommandFactoryService>(cus);
            cus.Control = spreadsheetControl1;
            cus.DocID = DocumentID;
            cus.OnCTRL_S += CustomService_OnCTRL_S;
            cus.OnCTRLALT_S += CustomService_OnCTRLALT_S;
            cus.OnOpenDocFile += CustomService_OnOpenDocFile;
        }

        /// <summary>
        /// The three service callbacks just forward to this form's events, so keyboard shortcuts
        /// and toolbar actions go through the same handlers.
        /// </summary>
        private void CustomService_OnOpenDocFile(object sender, EventArgs e)
        {
            OnOpenfile?.Invoke(sender, e);
        }

        private void CustomService_OnCTRLALT_S(object sender, EventArgs e)
        {
            OnSaveToFile?.Invoke(sender, e);
        }

        private void CustomService_OnCTRL_S(object sender, SaveToDataBaseArgs e)
        {
            OnSaveToDB?.Invoke(sender, e);
        }

        private void WorkBookExt_Load(object sender, EventArgs e)
        {
            
            
        }

        /// <summary>
        /// The current workbook is serialized here, after any value still in the cell editor is
        /// committed, and passed with the event. The save handler stores these bytes, not the live
        /// control.
        /// </summary>
        private void BarButtonSavetoDB_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (spreadsheetControl1.IsCellEditorActive) { spreadsheetControl1.CloseCellEditor(CellEditorEnterValueMode.Default); }
            byte[] data = spreadsheetControl1.SaveDocument(DocumentFormat.OpenXml);
            OnSaveToDB?.Invoke(sender, new SaveToDataBaseArgs(DocumentID, data));
        }

        /// <summary>
        /// Loads the template whose id is DocumentID into the control; exactly one row with
        /// non-null BinaryData is needed, and otherwise the document is left as it was.
        /// </summary>
        public virtual void LoadMetaDocument(Guid id)
        {
            DataRow selectedRow = null;
            try
            {
                using (MetaCommand command = MetaCommand.GetMetaQueryByName("ReadDocFromDocTemplate"))
                {
                    command.SQLWhere = $"DocumentTemplateId = '{DocumentID}' ";
                    command.FillResultQuery(CommandBehavior.Default);
                    if (command.ResultQuery.Rows.Count == 1)
                    {
                        selectedRow = command.ResultQuery.Rows[0];
                        if (!Convert.IsDBNull(selectedRow["BinaryData"]))
                        {
                            receivedBytes = (byte[])(selectedRow["BinaryData"]);
                            Console.WriteLine("start spreadsheet Load");
                            spreadsheetControl1.Document.LoadDocument(receivedBytes, DocumentFormat.OpenXml);
                            Console.WriteLine("start spreadsheet fini");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Database or load errors are shown to the user rather than thrown, so the caller
                // carries on with whatever document is in the control.
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// True when the last selection check found a locked cell, or an empty selection; the focus
        /// methods then start one step further on so the cursor leaves it.
        /// </summary>
        private bool somethingLockedinSelection = false;
        /// <summary>
        /// False after a user selection, a begin-edit or a focus move; the next Tab or Enter steps
        /// past the current cell instead of landing on it again.
        /// </summary>
        bool selectionchanged_handled = true;
        bool reverse = false;
        public bool IsCellEndEdit { get; set; } = false;
        public CellRange LastSelectedCell { get; set; } = null;
        public Cell PreviousCell { get; set; } = null;
        /// <summary>
        /// Acts only on protected sheets; the selection is kept off locked cells by putting back
        /// LastSelectedCell, and the last unlocked cell chosen is recorded.
        /// </summary>
        public virtual void SpreadsheetControl1_SelectionChanged(object sender, EventArgs e)
        {
            var sheet = spreadsheetControl1.Document.Worksheets.ActiveWorksheet;
            if (sheet.IsProtected)
            {
                // After an edit is committed, the stored key is replayed so that Tab or Enter
                // moves the cursor as if the editor were closed.
                if (IsCellEndEdit && _keydown != null)
                {
                    IsCellEndEdit = false;
                    selectionchanged_handled = true;
                    SpreadsheetControl1_KeyDown(sender, _keydown);
                }
                else
                {
                    if (sheet.SelectedCell == null)
                    {
                        selectionchanged_handled = true;
                        return;
                    }
                    // An empty set of existing cells counts as locked, so the selection is moved
                    // back to the last good cell.
                    if (sheet.Selection.ExistingCells.Count() > 0)
                    {
                        foreach (var C in sheet.Selection.ExistingCells)
                        {
                            if (C.Protection.Locked == true)
                            {
                                somethingLockedinSelection = true;
                            }
                            else
                            {
                                somethingLockedinSelection = false;
                            }
                        }
                    }
                    else somethingLockedinSelection = true;

                    if (somethingLockedinSelection)
                    {
                        if (LastSelectedCell != null) sheet.Selection = LastSelectedCell;
                    }
                    else
                    {
                        if (sheet.SelectedCell.ExistingCells.FirstOrDefault() != null)
                        {
                            LastSelectedCell = sheet.SelectedCell.ExistingCells.FirstOrDefault();
                        }
                    }
                    // A selection the user made has not been moved by a key yet, so the next key
                    // starts past it.
                    selectionchanged_handled = false;
                }
            }

        }
        /// <summary>
        /// On protected sheets, the navigation keys are taken over so that the cursor moves only
        /// between unlocked cells; other keys and unprotected sheets keep the control's default
        /// behaviour.
        /// </summary>
        public virtual void SpreadsheetControl1_KeyDown(object sender, KeyEventArgs e)
        {
            if (spreadsheetControl1.Document.Worksheets.ActiveWorksheet.IsProtected)
            {
                // Alt+Up and Alt+Down pass through untouched, and so does Ctrl+Right.
                if (!(e.Alt == true && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)))
                {

                    if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || (e.KeyCode == Keys.Right && !e.Control) || e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Return)
                    {
                        // Shift+Tab, Left and Up move backwards; the shared reverse flag is
                        // cleared again once the key is handled.
                        if ((e.Shift == true && e.KeyCode == Keys.Tab) || e.KeyCode == Keys.Left || e.KeyCode == Keys.Up) reverse = true;
                        if ((e.KeyCode == Keys.Tab || e.KeyCode == Keys.Left || (e.KeyCode == Keys.Right && !e.Control)) || e.KeyCode == Keys.Return)
                        {
                            FocusNextOrPreviousUnlockedField(reverse);
                        }

                        if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                        {
                            FocusDownOrUpUnlockedField(reverse);
                        }

                        // Marking the key handled stops the control from also moving the active
                        // cell.
                        e.Handled = true;
                        reverse = false;
                    }


                }
            }

        }
        /// <summary>
        /// Walks the used range's existing cells from the current cell, reversed for backward
        /// moves, selects the first unlocked one after it, and wraps to the start of the list if
        /// none follows.
        /// </summary>
        private void FocusNextOrPreviousUnlockedField(bool reverse)
        {
            var sheet = spreadsheetControl1.Document.Worksheets.ActiveWorksheet;
            var usedrange = sheet.GetUsedRange();
            var cell = sheet.SelectedCell.ExistingCells.FirstOrDefault();
            var allcells = sheet.GetUsedRange().ExistingCells.ToList();
            var columnpos = 0;
            var maxrow = usedrange.RowCount;
            var maxcol = usedrange.ColumnCount;

            if (reverse) allcells.Reverse();
            // With no selected cell, the search starts from the last unlocked cell recorded.
            if (cell == null) cell = LastSelectedCell.FirstOrDefault();

            var index = allcells.IndexOf(cell);
            var found = false;
            columnpos = cell.RowIndex;
            if (!somethingLockedinSelection && Equals(LastSelectedCell, cell))
            {
                if (!selectionchanged_handled)
                {
                    index++;
                }
            }
            // A locked starting cell is skipped as well, so the search starts at the next
            // position.
            if (somethingLockedinSelection) index++;
            for (int i = index; i <= allcells.Count - 1; i++)
            {
                if (allcells[i].Protection.Locked == false)
                {
                    // Within a merged area only its first unlocked cell is selected; mergelist
                    // remembers that area so that later cells in it are passed over.
                    if (allcells[i].IsMerged)
                    {
                        if (mergelist == null)
                        {
                            mergelist = allcells[i].GetMergedRanges();
                            LastSelectedCell = allcells[i];
                            spreadsheetControl1.Selection = allcells[i];
                            found = true;
                            break;
                        }
                        else if (allcells[i].IsIntersecting(mergelist[0]) == true)
                        {
                            continue;
                        }
                        else
                        {
                            mergelist = allcells[i].GetMergedRanges();
                            LastSelectedCell = allcells[i];
                            spreadsheetControl1.Selection = allcells[i];
                            found = true;
                            break;
                        }
                    }
                    else
                    {
                        LastSelectedCell = allcells[i];
                        spreadsheetControl1.Selection = allcells[i];
                        found = true;
                        mergelist = null;
                        break;
                    }

                }
            }
            // Wrap-around: the cells before the start position are searched from the top, for
            // example index 12 with no match after it checks positions 0 to 11.
            if (!found)
            {
                for (int i = 0; i <= index - 1; i++)
                {
                    if (allcells[i].Protection.Locked == false)
                    {
                        LastSelectedCell = allcells[i];
                        spreadsheetControl1.Selection = allcells[i];
                        spreadsheetControl1.ActiveWorksheet.ScrollToRow(allcells[0].RowIndex);
                        break;
                    }
                }
            }
            // Scrolls only when the target is out of view: going back with the top visible row at
            // 20 and the target at 12, the offset is 8 and the view scrolls to row 12; going
            // forward to row 40 from a view starting at 0, it scrolls to row 40.
            if (reverse)
            {
                if (spreadsheetControl1.VisibleRange.TopRowIndex > LastSelectedCell.TopRowIndex)
                {
                    int offset = spreadsheetControl1.VisibleRange.TopRowIndex - LastSelectedCell.TopRowIndex;
                    spreadsheetControl1.ActiveWorksheet.ScrollTo(spreadsheetControl1.VisibleRange.TopRowIndex - offset, 0);
                }
            }
            else
            {
                if (spreadsheetControl1.VisibleRange.BottomRowIndex < LastSelectedCell.BottomRowIndex)
                {
                    int offset = LastSelectedCell.TopRowIndex - spreadsheetControl1.VisibleRange.TopRowIndex;
                    spreadsheetControl1.ActiveWorksheet.ScrollTo(spreadsheetControl1.VisibleRange.TopRowIndex + offset, 0);
                }
            }
            selectionchanged_handled = false;
        }
        /// <summary>
        /// Works like FocusNextOrPreviousUnlockedField, but steps by the used range's column count
        /// to move vertically before looking for the next unlocked cell.
        /// </summary>
        private void FocusDownOrUpUnlockedField(bool reverse)
        {
            var sheet = spreadsheetControl1.Document.Worksheets.ActiveWorksheet;
            var usedrange = sheet.GetUsedRange();
            var cell = sheet.SelectedCell.ExistingCells.FirstOrDefault();
            var allcells = usedrange.ExistingCells.ToList();
            var columnpos = 0;
            var maxrow = usedrange.RowCount;
            var maxcol = usedrange.ColumnCount;
            if (reverse) allcells.Reverse();

            if (cell == null) cell = LastSelectedCell.FirstOrDefault();

            var index = allcells.IndexOf(cell);
            var found = false;
            columnpos = cell.RowIndex;
            if (!somethingLockedinSelection && Equals(LastSelectedCell, cell))
            {
                // If the list holds every cell of the used range in row order, adding the column
                // count moves one row: in a 4-column range, position 5 becomes 9, the same column
                // one row lower.
                index = index + maxcol;
            }
            if (somethingLockedinSelection) index = index + maxcol;
            for (int i = index; i <= allcells.Count - 1; i++)
            {
                if (allcells[i].Protection.Locked == false)
                {
                    if (allcells[i].IsMerged)
                    {
                        if (mergelist == null)
                        {
                            mergelist = allcells[i].GetMergedRanges();
                            LastSelectedCell = allcells[i];
                            spreadsheetControl1.Selection = allcells[i];
                            found = true;
                            break;
                        }
                        else if (allcells[i].IsIntersecting(mergelist[0]) == true)
                        {
                            continue;
                        }
                        else
                        {
                            mergelist = allcells[i].GetMergedRanges();
                            LastSelectedCell = allcells[i];
                            spreadsheetControl1.Selection = allcells[i];
                            found = true;
                            break;
                        }
                    }
                    else
                    {
                        LastSelectedCell = allcells[i];
                        spreadsheetControl1.Selection = allcells[i];
                        found = true;
                        mergelist = null;
                        break;
                    }
                }
            }
            if (!found)
            {
                for (int i = 0; i <= index - 1; i++)
                {
                    if (allcells[i].Protection.Locked == false)
                    {
                        LastSelectedCell = allcells[i];
                        spreadsheetControl1.Selection = allcells[i];
                        spreadsheetControl1.ActiveWorksheet.ScrollToRow(allcells[0].RowIndex);
                        break;
                    }
                }
            }
            if (reverse)
            {
                if (spreadsheetControl1.VisibleRange.TopRowIndex > LastSelectedCell.TopRowIndex)
                {
                    int offset = spreadsheetControl1.VisibleRange.TopRowIndex - LastSelectedCell.TopRowIndex;
                    spreadsheetControl1.ActiveWorksheet.ScrollTo(spreadsheetControl1.VisibleRange.TopRowIndex - offset, 0);
                }
            }
            else
            {
                if (spreadsheetControl1.VisibleRange.BottomRowIndex < LastSelectedCell.BottomRowIndex)
                {
                    int offset = LastSelectedCell.TopRowIndex - spreadsheetControl1.VisibleRange.TopRowIndex;
                    spreadsheetControl1.ActiveWorksheet.ScrollTo(spreadsheetControl1.VisibleRange.TopRowIndex + offset, 0);
                }
            }
            selectionchanged_handled = false;
        }
        private void WBookExt_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The workbook is loaded only once the form is shown, and the reduced ribbon is applied
        /// after that unless the form is opened in the designer or by a system administrator.
        /// </summary>
        private void WBookExt_Shown(object sender, EventArgs e)
        {
            OnLoadWorkBook?.Invoke(this, EventArgs.Empty);
            if(OpeninDesigner == false && AppManager.IsSysBOXAdmin() == false)
                SetWBookExtOption();
        }

        /// <summary>
        /// Only a key code of exactly Keys.Shift sets reverse; IsCellEndEdit tells the next
        /// selection change to replay the stored key.
        /// </summary>
        private void SpreadsheetControl1_CellEndEdit(object sender, SpreadsheetCellValidatingEventArgs e)
        {
            if (_keydown != null)
            {
                if (_keydown.KeyCode == Keys.Shift)
                {
                    reverse = true;

                }
                else reverse = false;
            }
            else reverse = false;
            IsCellEndEdit = true;

        }
        private void SpreadsheetControl1_CellBeginEdit(object sender, SpreadsheetCellCancelEventArgs e)
        {
            // The editor's TextBox exists only after the edit has begun, so finding it and
            // attaching Tb_KeyDown is deferred with BeginInvoke.
            selectionchanged_handled = false;
            BeginInvoke(new Action<SpreadsheetControl>((SpreadsheetControl ss) =>
            {
                TextBox tb = FindTextBox(ss.Controls);
                if (tb != null)
                {
                    tb.KeyDown += new KeyEventHandler(Tb_KeyDown);
                }
            }), sender as SpreadsheetControl);

        }
        /// <summary>
        /// If the document has unsaved changes and the user answers Yes, the pending edit is
        /// committed and the workbook bytes go through OnSaveToDB, as with the toolbar save;
        /// closing is never cancelled here.
        /// </summary>
        private void SpreadsheetControl1_DocumentClosing(object sender, CancelEventArgs e)
        {

            try
            {
                if (spreadsheetControl1.Document.Modified)
                {
                    var results = MessageBox.Show(Util.GetMetaString("MES-000252").ToString(), "", MessageBoxButtons.YesNo);
                    if (results == DialogResult.Yes)
                    {
                        if (spreadsheetControl1.IsCellEditorActive) { spreadsheetControl1.CloseCellEditor(CellEditorEnterValueMode.Default); }
                        byte[] data = spreadsheetControl1.SaveDocument(DocumentFormat.OpenXml);
                        OnSaveToDB?.Invoke(sender, new SaveToDataBaseArgs(DocumentID, data));
                    }
                }
            }
            catch (Exception exception)
            {
                MessageWindow.ShowMessage(exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }
        /// <summary>
        /// Asks the same save question as document closing; answering No closes without saving.
        /// </summary>
        public virtual void WBookExt_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (spreadsheetControl1.Document.Modified)
            {
                var results = MessageBox.Show(Util.GetMetaString("MES-000252").ToString(), "", MessageBoxButtons.YesNo);
                if (results == DialogResult.Yes)
                {
                    if (spreadsheetControl1.IsCellEditorActive) { spreadsheetControl1.CloseCellEditor(CellEditorEnterValueMode.Default); }
                    byte[] data = spreadsheetControl1.SaveDocument(DocumentFormat.OpenXml);
                    OnSaveToDB?.Invoke(sender, new SaveToDataBaseArgs(DocumentID, data));
                }
            }
        }

        /// <summary>
        /// Depth-first search of the control tree that returns the first TextBox found, or null
        /// when there is none.
        /// </summary>
        private TextBox FindTextBox(Control.ControlCollection controls)
        {
            TextBox result = null;

            foreach (Control control in controls)
            {
                result = control as TextBox;
                if (result != null)
                {
                    break;
                }
                if (control.Controls.Count != 0)
                {
                    result = FindTextBox(control.Controls);
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        public Guid? IdOfMergedDoc { get; set; }
        public string DocumentData { get; set; }
    }
}
