/*
 * Drives the document screens end to end on the seeded database: spreadsheet entry forms, stored
 * report layouts and their print preview, rich text document templates, the label dialog, rich
 * text cell editors, and the SQL and code editors. Message boxes go through MessageWindow.Answer
 * into the messages list, which tests expect to be empty or to hold the expected text. Real modal
 * dialogs are answered by WhenShown, which polls the open forms on a WinForms timer so that its
 * action runs inside the dialog's own message loop. Rows a test changes are put back in finally
 * blocks, and Dispose restores the answer hook and stops any waiting timers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using Microsoft.Data.SqlClient;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // Spreadsheet entry forms, reports, document templates, labels, rich text and the SQL
    // editors, on the seeded templates (CybeVel.CommonExt/sql/03_seed.sql, 50_documents.sql).
    [Collection("Database")]
    public class DocumentScreensTests : IDisposable
    {
        /// <summary>
        /// The seeded entry form template, and the status a new form is expected to get when it is
        /// first saved.
        /// </summary>
        static readonly Guid EntryFormTemplate = new Guid("6A0C4D2E-3B1F-5E8A-9C47-2D5B8E1F0A31");
        static readonly Guid DraftStatus = new Guid("54F3C49A-1688-54B1-8CD4-A1D75418B5BA");

        /// <summary>
        /// Text of every message box the code under test raised during the current test.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the hook in place
        /// before the test replaces it, and Dispose can restore it.
        /// </summary>
        readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;

        public DocumentScreensTests(DatabaseFixture db)
        {
            db.Connect();
            // Records the text and answers Yes to a Yes/No question and OK to anything else, so no
            // real message box blocks the test.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK; };
        }

        /// <summary>
        /// Runs after each test, whether the test passed or failed.
        /// </summary>
        public void Dispose()
        {
            MessageWindow.Answer = answer;
            // A dialog a failed test never reached must not be answered in the next test.
            foreach (Timer timer in waiting) timer.Stop();
            waiting.Clear();
        }

        #region user at a modal dialog
        /// <summary>
        /// Depth-first walk of every descendant control, each parent before its children, so
        /// controls nested in panels and editors are found too.
        /// </summary>
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>
        /// Static, because WhenShown is static. It lets Dispose stop timers that are still waiting
        /// for a dialog.
        /// </summary>
        static readonly List<Timer> waiting = new List<Timer>();

        /// <summary>When a window matching the test is shown (the user's next dialog), runs act on it.</summary>
        static void WhenShown(Func<Form, bool> test, Action<Form> act)
        {
            // A System.Windows.Forms timer ticks on the UI thread whenever messages are pumped,
            // including inside a modal dialog's loop. This lets the act run while the test is
            // blocked in the call that showed the dialog. It polls every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && test(f));
                // No matching visible window yet, so the timer keeps polling.
                if (form == null) return;
                // The timer is stopped and removed before act runs, so act runs once even if it
                // pumps messages or opens another window.
                timer.Stop();
                waiting.Remove(timer);
                act(form);
            };
            waiting.Add(timer);
            timer.Start();
        }

        static void WhenShown(string typeName, Action<Form> act)
        {
            // Matches by a substring of the window type's full name.
            WhenShown(f => f.GetType().FullName.Contains(typeName), act);
        }

        static Button FileButton(Form form)
        {
            // A Save or Open button marks a file dialog; otherwise the result is null.
            return All(form).OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
        }

        /// <summary>Types a file name into the next open/save file dialog and confirms it.</summary>
        static void AnswerFileDialog(string path)
        {
            // The first combo box that accepts typed text is the file name box. Clicking its Save
            // or Open button confirms the name typed into it.
            WhenShown(f => f.GetType().FullName.Contains("DialogForm") && FileButton(f) != null, form =>
            {
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                FileButton(form).PerformClick();
            });
        }

        static void Click(Form form, string text)
        {
            // Ampersands are removed from captions so that "&OK" matches "OK"; First throws when
            // no button matches.
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        static void Pump()
        {
            // Lets messages queued by Show and by layout be handled before the test reads the
            // form.
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }
        #endregion

        #region Entry forms
        // An entry form of the application: it checks and stores its own data.
        class StockCountForm : WBookExt
        {
            /// <summary>
            /// Records which overridden hooks the save ran, and in what order.
            /// </summary>
            public readonly List<string> Calls = new List<string>();
            public StockCountForm(Guid id) : base(id) { }
            /// <summary>
            /// Expose the form's sheet and the id of the row it saves to.
            /// </summary>
            public SpreadsheetControl Sheet => spreadsheetControl1;
            public Guid RowId => newFormID;
            public bool Valid = true;
            /// <summary>
            /// When Valid is false, the message is replaced and false returned; when it is true,
            /// the message is left unchanged.
            /// </summary>
            public override bool ValidateEntryForm(ref string message)
            {
                Calls.Add("validate");
                message = Valid ? message : "Quantity out of range";
                return Valid;
            }
            public override void SaveEntryData()
            {
                Calls.Add("save data");
            }
        }

        /// <summary>
        /// Reads the entry form row on its own connection. Returns null unless exactly one row
        /// matches, which is how the tests tell that nothing was saved.
        /// </summary>
        static DataRow EntryFormRow(Guid id)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = "SELECT EntryFormID, EntryFormCD, EntryFormREFID_FK, EFStatusID_FK, BinaryData FROM EntryForms WHERE EntryFormID = @id";
                cmd.Parameters.AddWithValue("@id", id);
                var table = new DataTable();
                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection)) table.Load(reader);
                return table.Rows.Count == 1 ? table.Rows[0] : null;
            }
        }

        /// <summary>
        /// Cleanup on its own connection. Disposing a SqlCommand does not close its connection,
        /// hence the explicit Close.
        /// </summary>
        static void DeleteEntryForm(Guid id)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = "DELETE FROM EntryForms WHERE EntryFormID = @id";
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        /// <summary>
        /// Text of a cell on the first worksheet; for example, a cell holding 13 reads as "13".
        /// </summary>
        static string Cell(SpreadsheetControl sheet, string reference)
        {
            return sheet.Document.Worksheets[0].Cells[reference].Value.ToString();
        }

        [Fact]
        public void NewEntryFormFromItsTemplateIsSavedToTheDatabaseAndOpensAgain()
        {
            // Guid.Empty means no row was saved, so finally deletes nothing.
            Guid rowId = Guid.Empty;
            try
            {
                // newForm true builds the sheet from the template id instead of loading a saved
                // row.
                using (var form = new StockCountForm(EntryFormTemplate) { newForm = true })
                {
                    form.Show();
                    Pump();
                    // The template's sheet, started on the status field.
                    Assert.Equal("EF-NEW", Cell(form.Sheet, "B2"));
                    // The cursor starts on B3.
                    Assert.Equal("B3", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());

                    // Tab goes to the next unlocked field (the quantity), then wraps to the code.
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Tab));
                    Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Tab));
                    Assert.Equal("B2", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Shift | Keys.Tab));
                    Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    // Up and Down step over the locked rows.
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Up));
                    Assert.Equal("B3", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Down));
                    Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());

                    form.Sheet.Document.Worksheets[0].Cells["B2"].Value = "EF-T12";
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 12;
                    // Runs the form's check and then its own data save before the database row is
                    // written, as the Calls order below requires.
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave); // Ctrl+S
                    rowId = form.RowId;

                    Assert.Empty(messages);
                    Assert.Equal(new[] { "validate", "save data" }, form.Calls);
                    // The window title becomes the code typed into B2.
                    Assert.Equal("EF-T12", form.Text);
                    DataRow row = EntryFormRow(rowId);
                    Assert.Equal("EF-T12", row["EntryFormCD"]);
                    Assert.Equal(EntryFormTemplate, row["EntryFormREFID_FK"]);
                    // A new row refers to its template and starts in the draft status.
                    Assert.Equal(DraftStatus, row["EFStatusID_FK"]);

                    // A second save updates the same row.
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 13;
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave);
                    Assert.Empty(messages);
                    Assert.Equal(rowId, form.RowId);
                    Assert.False(form.Sheet.Document.Modified);

                    // A save the form's check refuses leaves the sheet marked as changed.
                    form.Valid = false;
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 99;
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave);
                    Assert.Equal(new[] { "Quantity out of range" }, messages);
                    Assert.True(form.Sheet.Document.Modified);
                    messages.Clear();
                    // Cleared so the refused edit to 99 does not stay pending on the form.
                    form.Sheet.Document.Modified = false;
                }

                // newForm false treats the id as a saved row and loads its sheet.
                using (var form = new StockCountForm(rowId) { newForm = false })
                {
                    form.Show();
                    Pump();
                    Assert.Equal("EF-T12", Cell(form.Sheet, "B2"));
                    // Still 13, because the save of 99 was refused.
                    Assert.Equal("13", Cell(form.Sheet, "B6"));
                    // The first Tab on the opened form, before any field was selected, goes to the first unlocked field.
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Tab));
                    Assert.Equal("B2", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());

                    // Saved again from the opened form: its row is updated.
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 14;
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave);
                    Assert.Empty(messages);
                    // A separate control reads the stored OpenXml bytes, so the check sees what
                    // the database holds and not the open form.
                    var saved = new SpreadsheetControl();
                    saved.Document.LoadDocument((byte[])EntryFormRow(rowId)["BinaryData"], DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    Assert.Equal("14", Cell(saved, "B6"));

                    // Saved from the toolbar while the quantity is still being typed: the typed value is stored.
                    var grid = All(form.Sheet).OfType<DataGridView>().Single();
                    grid.CurrentCell = grid[1, 5]; // B6
                    // The edit is left open, with 15 typed but not committed, when the menu save
                    // is clicked. The stored value then shows that the typed text was taken in.
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "15";
                    All(form).OfType<MenuStrip>().SelectMany(m => m.Items.OfType<ToolStripMenuItem>()).SelectMany(p => p.DropDownItems.OfType<ToolStripItem>()).First(i => i.Text == "Save to database").PerformClick();
                    saved.Document.LoadDocument((byte[])EntryFormRow(rowId)["BinaryData"], DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    Assert.Equal("15", Cell(saved, "B6"));
                }
            }
            finally
            {
                // Removes the saved row even when an assertion failed.
                if (rowId != Guid.Empty) DeleteEntryForm(rowId);
            }
        }

        [Fact]
        public void TabAfterTypingInAFieldGoesToTheNextUnlockedField()
        {
            using (var form = new StockCountForm(EntryFormTemplate) { newForm = true })
            {
                form.Show();
                Pump();
                var grid = All(form.Sheet).OfType<DataGridView>().Single();
                grid.Focus();
                // Status cell B3, which is edited directly in the grid.
                grid.CurrentCell = grid[1, 2]; // B3, the status
                grid.BeginEdit(true);
                Pump();
                grid.EditingControl.Text = "Counted";
                // The Tab key, as it reaches the sheet from the cell editor.
                typeof(DataGridView).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { Keys.Tab });
                Pump();

                // The typed text is committed to B3 and the cursor moves to the next unlocked
                // field, B6.
                Assert.Equal("Counted", Cell(form.Sheet, "B3"));
                Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
            }
        }

        [Fact]
        public void NewEntryFormWithoutAStatusIdIsNotSaved()
        {
            using (var form = new StockCountForm(EntryFormTemplate) { newForm = true })
            {
                form.Show();
                Pump();
                // B4 holds the status id, and an empty value cannot be parsed as a Guid.
                form.Sheet.Document.Worksheets[0].Cells["B4"].Value = "";
                form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave);

                // Guid.Parse fails: the user is told, and neither the row nor the entry data is saved.
                Assert.Single(messages);
                // The check ran, but the entry data save did not.
                Assert.Equal(new[] { "validate" }, form.Calls);
                // Nothing was written under the form's row id.
                Assert.Null(EntryFormRow(form.RowId));
            }
        }

        [Fact]
        public void EntryFormGoesToAnEncryptedSbxlFileAndBackAndClosingAsksToSave()
        {
            // A unique name in the temp folder, so runs do not collide; it is deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), "e2e-docs-" + Guid.NewGuid().ToString("N") + ".sbxl");
            Guid rowId = Guid.Empty;
            try
            {
                using (var form = new StockCountForm(EntryFormTemplate) { newForm = true })
                {
                    form.Show();
                    Pump();
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 42;
                    // The answer is armed before the command, because FileSaveAs blocks in the
                    // modal file dialog until the timer answers it.
                    AnswerFileDialog(file);
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSaveAs); // Ctrl+Alt+S
                    Assert.True(File.Exists(file));
                    // Encrypted: the sheet's text is not in the file.
                    Assert.DoesNotContain("Stock count", System.Text.Encoding.UTF8.GetString(File.ReadAllBytes(file)));

                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 1;
                    AnswerFileDialog(file);
                    // Loading over a changed sheet first asks whether to save it to the database.
                    WhenShown("MessageBox", box => Click(box, "No"));
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileOpen); // Ctrl+O
                    Assert.Equal("42", Cell(form.Sheet, "B6"));

                    // Closing with changes asks whether to save, and Yes saves to the database.
                    form.Sheet.Document.Worksheets[0].Cells["B2"].Value = "EF-T42";
                    bool asked = false;
                    // Yes makes the close save to the database; asked proves that the question was
                    // shown.
                    WhenShown("MessageBox", box => { asked = true; Click(box, "Yes"); });
                    form.Close();
                    // Read after Close, so finally can delete the row that the close saved.
                    rowId = form.RowId;
                    Assert.True(asked);
                    Assert.Equal("EF-T42", EntryFormRow(rowId)["EntryFormCD"]);
                }
            }
            finally
            {
                // Deletes the temp file; File.Delete does nothing when the file is missing.
                File.Delete(file);
                if (rowId != Guid.Empty) DeleteEntryForm(rowId);
            }
        }
        #endregion

        #region Reports
        /// <summary>
        /// Reads a public or non-public instance field by name, used for designer-generated
        /// controls, and casts it to T.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void StoredReportAsksItsParameterShowsItsRowsAndPrintsExportsAndSaves()
        {
            string dir = Path.Combine(Path.GetTempPath(), "e2e-docs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // As the report menu opens it: the stored layout by name, the query its row names.
                var report = new MetaXtraReport { ReportName = "Product stock (layout)", QueryName = "ProductStock" };
                // The parameter form opens during InitDataReport. A minimum quantity of 50 leaves
                // only P-001 of the two products.
                WhenShown("MqParamForm", f =>
                {
                    DataRow param = ((MqParamForm)f).SelectedParam;
                    param["@MinQty"] = 50;
                    Click(f, "OK");
                });
                report.InitDataReport();
                Assert.Empty(messages);
                // Name is taken from the stored layout, not from QueryName.
                Assert.Equal("ProductStock", report.Name); // from the stored layout
                Assert.Equal(new[] { "P-001" }, ((DataTable)report.DataSource).Rows.Cast<DataRow>().Select(r => r["ProductCD"].ToString()));
                // A query without parameters runs at once.
                var products = new MetaXtraReport { ReportName = "Product stock (layout)", QueryName = "Products" };
                products.InitDataReport();
                Assert.Equal(2, ((DataTable)products.DataSource).Rows.Count);

                using (var form = new ReportPrintForm { Report = report })
                {
                    form.Show();
                    Pump();
                    // The preview control from the form, whose single text box holds the rendered
                    // report text.
                    var preview = Field<DevExpress.XtraPrinting.Control.PrintControl>(form, "MyPrintCtrl");
                    Assert.Contains("P-001", All(preview).OfType<TextBox>().Single().Text);

                    // Print: no printer here, so "Print to file".
                    string printed = Path.Combine(dir, "stock.prn");
                    // The print dialog's file name prompt appears after OK, so its answer is armed
                    // inside the act, before OK is clicked.
                    WhenShown(f => f.Text == "Print", dlg =>
                    {
                        All(dlg).OfType<CheckBox>().First(c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                        AnswerFileDialog(printed);
                        Click(dlg, "OK");
                    });
                    // The bar items are named as in the designer; the comments above each step say
                    // which one prints, exports or saves.
                    Field<DevExpress.XtraBars.BarItem>(form, "PrintPreviewBarItem8").PerformClick();
                    Assert.Contains("P-001", File.ReadAllText(printed));

                    // Export to PDF.
                    string exported = Path.Combine(dir, "stock.pdf");
                    AnswerFileDialog(exported);
                    Field<DevExpress.XtraBars.BarItem>(form, "PrintPreviewBarCheckItem1").PerformClick();
                    Assert.Contains("P-001", File.ReadAllText(exported));

                    // Save.
                    string saved = Path.Combine(dir, "stock.txt");
                    AnswerFileDialog(saved);
                    Field<DevExpress.XtraBars.BarItem>(form, "PrintPreviewBarItem7").PerformClick();
                    Assert.Contains("P-001", File.ReadAllText(saved));
                    Assert.Empty(messages);
                }
            }
            finally
            {
                // Removes the folder and every file written into it.
                Directory.Delete(dir, true);
            }
        }
        [Fact]
        public void ReportLayoutsAreReadFromTextAndSavedAndReadAsUtf8Bytes()
        {
            // The seeded layout is stored as text (Data).
            DevExpress.XtraReports.UI.XtraReport stored = RptNotification.GetReportFromDB("Product stock (layout)");
            Assert.Equal("ProductStock", stored.Name);
            Assert.Equal(3, stored.Bands.Count);

            // Saved under a new template id (UTF-8 bytes by default), then read back by id and by name.
            Guid id = Guid.NewGuid();
            // A new name and one fewer band, so reading back shows the layout came from the new
            // row and not from the seeded one.
            stored.Name = "E2E stock " + id.ToString("N");
            stored.Bands.RemoveAt(0);
            try
            {
                // Stored under the new id with the ProductStock query id; the other ids are left
                // empty.
                Assert.True(RptNotification.SaveReportInDB(stored, id, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Seed.ProductStockQuery));
                DevExpress.XtraReports.UI.XtraReport byId = RptNotification.GetReportFromDB(id);
                Assert.Equal(stored.Name, byId.Name);
                Assert.Equal(2, byId.Bands.Count);
                // Reading by name also finds the new row, with two bands.
                Assert.Equal(2, RptNotification.GetReportFromDB(stored.Name).Bands.Count);
            }
            finally
            {
                // Removes the new template row on its own connection, even when an assertion
                // failed.
                using (SqlCommand cmd = Connection.CommandWithNewConnection())
                {
                    cmd.CommandText = "DELETE FROM DocumentTemplates WHERE DocumentTemplateId = @id";
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                }
            }
        }

        [Fact]
        public void ReportWithoutAQueryNameTakesItFromItsLayoutsDataSourceSchema()
        {
            Guid id = Guid.NewGuid();
            string schema = Path.Combine(Path.GetTempPath(), "e2e-docs-" + id.ToString("N") + ".xsd");
            // A data set named ProductStock, written as the XSD that the layout points to as its
            // data source schema.
            var data = new DataSet("ProductStock");
            data.Tables.Add("Stock").Columns.Add("ProductCD");
            data.WriteXmlSchema(schema);
            var layout = new DevExpress.XtraReports.UI.XtraReport { Name = "E2E schema " + id.ToString("N"), DataSourceSchema = schema };
            try
            {
                // Stored as text, as the seeded layouts are (MetaXtraReport reads the Data column).
                Scalar("INSERT INTO DocumentTemplates (DocumentTemplateId, Name, DocumentData) VALUES (@id, '" + layout.Name + "', @value)", id,
                    DevExpress.XtraReports.Native.ReportLayoutXml.ToXml(layout));
                // Cancelling the parameters leaves the report without data; the assertions check
                // that.
                WhenShown("MqParamForm", f => Click(f, "Cancel"));
                // No query name is given, so it has to come from the data set name in the schema.
                var report = new MetaXtraReport(layout.Name);
                Assert.Equal("ProductStock", report.QueryName);
                Assert.Null(report.DataSource); // parameters cancelled: no data
                Assert.Empty(messages);
            }
            finally
            {
                // Removes the test row and the XSD file.
                Scalar("DELETE FROM DocumentTemplates WHERE DocumentTemplateId = @id", id);
                File.Delete(schema);
            }
        }

        [Fact]
        public void DesignerOpensARepxFileThroughTheCustomOpenHandlerKeepingTheReportTag()
        {
            string file = Path.Combine(Path.GetTempPath(), "e2e-docs-" + Guid.NewGuid().ToString("N") + ".repx");
            try
            {
                // A minimal layout saved as a .repx file with a recognisable name.
                new DevExpress.XtraReports.UI.XtraReport { Name = "FromFile" }.SaveLayoutToXml(file);
                using (var host = new Form())
                {
                    var designer = new DevExpress.XtraReports.UserDesigner.XRDesignMdiController { ContainerControl = host };
                    // The custom handler replaces the designer's own open-file command.
                    designer.AddCommandHandler(new CustomOpenHandler(designer));
                    DevExpress.XtraReports.UI.XtraReport report = RptNotification.GetReportFromDB("ProductStock");
                    // A marker on the report already open, to check that it survives the open.
                    report.Tag = "attached";
                    designer.OpenReport(report);
                    host.Show();

                    AnswerFileDialog(file);
                    // The file dialog is answered by the timer armed above.
                    designer.ActiveDesignPanel.ExecCommand(DevExpress.XtraReports.UserDesigner.ReportCommand.OpenFile);

                    // The handler's question goes through MessageWindow, so it is recorded and
                    // answered there.
                    Assert.Equal(new[] { "do you wish to continue" }, messages);
                    Assert.Equal("FromFile", designer.ActiveDesignPanel.Report.Name);
                    // The report loaded from the file takes over the Tag of the report it
                    // replaced.
                    Assert.Equal("attached", designer.ActiveDesignPanel.Report.Tag);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Clicks the menu entry and returns the MDI child titled after it; Single throws unless
        /// exactly one menu, entry and child match.
        /// </summary>
        static Form MenuChild(Form main, string menu, string entry)
        {
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Text.Replace("&", "") == menu)
                .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text.Replace("&", "") == entry).PerformClick();
            return main.MdiChildren.Single(f => f.Text == entry);
        }

        [Fact]
        public void TheExamplesReportDesignerSavesTheLayoutInTheStoredReportsRow()
        {
            // The stored template row of the ProductStock layout, put back in finally.
            Guid stored = new Guid("D15AA5C5-E931-5333-930D-22AF50D89B40"); // ProductStock
            try
            {
                using (var main = new CybeVel.Example.MainForm())
                {
                    main.Show();
                    Form child = MenuChild(main, "Documents", "Report designer");
                    var designer = All(child).OfType<DevExpress.XtraReports.UserDesigner.XRDesignPanel>().Single();
                    // A new band makes the saved layout differ from the seeded one.
                    designer.Report.Bands.Add(new DevExpress.XtraReports.UI.DetailBand { Name = "detailBand1" });
                    // A save to a .repx file would ask for its name: that dialog is cancelled.
                    WhenShown(f => f.GetType().FullName.Contains("DialogForm") && FileButton(f) != null, f => Click(f, "Cancel"));
                    designer.ExecCommand(DevExpress.XtraReports.UserDesigner.ReportCommand.SaveFile);
                    // Disposing the child makes the second open load the layout from the database
                    // again.
                    child.Dispose();

                    child = MenuChild(main, "Documents", "Report designer");
                    // The reopened designer shows only the added band, so the layout was saved to
                    // the row.
                    Assert.Equal(new[] { "detailBand1" }, All(child).OfType<DevExpress.XtraReports.UserDesigner.XRDesignPanel>().Single().Report.Bands.Select(b => b.Name));
                }
                // The save keeps the row's link to its query.
                Assert.Equal(Seed.ProductStockQuery, Scalar("SELECT QueryID_FK FROM DocumentTemplates WHERE DocumentTemplateId = @id", stored));
            }
            finally
            {
                // Puts the row back to the values the other tests expect: no saved layout and the
                // seed description.
                Scalar("UPDATE DocumentTemplates SET BinaryData = NULL, Description = 'Product stock' WHERE DocumentTemplateId = @id", stored);
            }
        }
        #endregion

        #region Document templates, labels
        /// <summary>
        /// The seeded welcome document template, coded DOC-0001.
        /// </summary>
        static readonly Guid WelcomeDocument = new Guid("371A61E2-7734-5422-85F6-C329B90D7AA2");

        [Fact]
        public void DocumentTemplateLoadsByIdAndByCodeAndSavesItsEditedText()
        {
            // The stored text is kept and written back in finally, because the test edits the
            // shared seed row.
            object original = Scalar("SELECT DocumentData FROM DocumentTemplates WHERE DocumentTemplateId = @id", WelcomeDocument);
            try
            {
                // Loaded by id, the code is filled in; loaded by code, the id is filled in.
                using (var byId = new MetaXtraDocument(WelcomeDocument))
                {
                    Assert.Equal("DOC-0001", byId.DocumentCode);
                    Assert.StartsWith("Welcome to CybeVel.", byId.Text);
                }
                using (var document = new MetaXtraDocument("DOC-0001"))
                {
                    Assert.Equal(WelcomeDocument, document.DocumentTemplateID);
                    Assert.Equal("Welcome", document.DocumentName);
                    document.AppendText("Edited.");
                    document.SaveMetaDocument();
                }
                // The save writes the document back as RTF text.
                Assert.StartsWith(@"{\rtf", (string)Scalar("SELECT DocumentData FROM DocumentTemplates WHERE DocumentTemplateId = @id", WelcomeDocument));
                using (var again = new MetaXtraDocument("DOC-0001"))
                {
                    Assert.StartsWith("Welcome to CybeVel.", again.Text);
                    // Trailing newlines from the paragraph ends are trimmed before the end of the
                    // text is compared.
                    Assert.EndsWith("Edited.", again.Text.TrimEnd('\n'));
                    Assert.Equal("Welcome letter", again.DocumentDesc);
                    Assert.Null(again.CategoryId);
                }
                Assert.Empty(messages);
            }
            finally
            {
                Scalar("UPDATE DocumentTemplates SET DocumentData = @value WHERE DocumentTemplateId = @id", WelcomeDocument, original);
            }
        }

        [Fact]
        public void CtrlSSavesTheExamplesDocumentTemplate()
        {
            object original = Scalar("SELECT DocumentData FROM DocumentTemplates WHERE DocumentTemplateId = @id", WelcomeDocument);
            try
            {
                using (var main = new CybeVel.Example.MainForm())
                {
                    main.Show();
                    // The document editor is the first control of the MDI child that the menu
                    // opens.
                    var document = (MetaXtraDocument)MenuChild(main, "Documents", "Document template").Controls[0];
                    document.AppendText("Saved by its key.");
                    document.Focus();
                    // The key as WinForms hands it to the focused control, which passes on what it does not use.
                    var key = Message.Create(document.Handle, 0x100, (IntPtr)(int)Keys.S, IntPtr.Zero);
                    typeof(Control).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(document, new object[] { key, Keys.Control | Keys.S });
                }
                // The shortcut saved the appended text into the row.
                Assert.Contains("Saved by its key.", (string)Scalar("SELECT DocumentData FROM DocumentTemplates WHERE DocumentTemplateId = @id", WelcomeDocument));
            }
            finally
            {
                // Writes back the text read before the test.
                Scalar("UPDATE DocumentTemplates SET DocumentData = @value WHERE DocumentTemplateId = @id", WelcomeDocument, original);
            }
        }

        static object Scalar(string sql, Guid id, object value = null)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@id", id);
                if (value != null) cmd.Parameters.AddWithValue("@value", value);
                object result = cmd.ExecuteScalar();
                // Disposing the command does not close the connection it opened, hence the
                // explicit Close.
                cmd.Connection.Close();
                return result;
            }
        }

        [Fact]
        public void LabelDialogHandsBackTheSequenceAndTheNumberOfCopies()
        {
            using (var labels = new Etiquette())
            {
                // The label dialog is modal, so its fields are filled and OK pressed from the
                // timer.
                WhenShown("Etiquette", f =>
                {
                    Field<DevExpress.XtraEditors.TextEdit>(f, "txtNoSequence").Text = "SEQ-0042";
                    Field<DevExpress.XtraEditors.TextEdit>(f, "txtNbCopie").Text = "3";
                    All(f).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                // The property values below are read after the dialog closes with OK.
                Assert.Equal(DialogResult.OK, labels.ShowDialog());
                Assert.Equal("SEQ-0042", labels.NoSequence);
                Assert.Equal(3, labels.NbCopie);

                // No number of copies, or not a number: one copy.
                Field<DevExpress.XtraEditors.TextEdit>(labels, "txtNbCopie").Text = "";
                Assert.Equal(1, labels.NbCopie);
                Field<DevExpress.XtraEditors.TextEdit>(labels, "txtNbCopie").Text = "x2";
                Assert.Equal(1, labels.NbCopie);
            }
        }
        #endregion

        #region Rich text editors
        /// <summary>When the rich text dialog opens, adds text to it and presses OK.</summary>
        static void EditInRichTextDialog(string added)
        {
            // Armed before the button that opens the rich text dialog, which blocks until the
            // dialog closes.
            WhenShown("RichTextEditExtForm", f =>
            {
                All(f).OfType<DevExpress.XtraRichEdit.RichEditControl>().Single().AppendText(added);
                Click(f, "OK");
            });
        }

        [Fact]
        public void RichTextColumnOfAGridIsEditedInTheRichTextDialog()
        {
            var table = new DataTable("Notes");
            table.Columns.Add("Code", typeof(string));
            table.Columns.Add("Note", typeof(string));
            // The note starts as RTF, as the rich text column expects.
            table.Rows.Add("N1", @"{\rtf1\ansi First note\par}");
            using (var form = new Form())
            {
                var grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
                var view = new DevExpress.XtraGrid.Views.Grid.GridView(grid);
                grid.MainView = view;
                var richText = new RepositoryItemButtonRichTextEditExt();
                grid.RepositoryItems.Add(richText);
                form.Controls.Add(grid);
                grid.DataSource = table;
                // The note column uses the rich text repository item as its cell editor.
                view.Columns["Note"].ColumnEdit = richText;
                form.Show();
                Pump();

                view.FocusedRowHandle = 0;
                view.FocusedColumn = view.Columns["Note"];
                // The in-place editor must be the extension type, and its Properties the matching
                // repository item.
                view.ShowEditor();
                var editor = Assert.IsType<ButtonRichTextEditExt>(view.ActiveEditor);
                Assert.IsType<RepositoryItemButtonRichTextEditExt>(editor.Properties);
                EditInRichTextDialog(" Checked.");
                // The editor's first button opens the dialog; OK writes the edited RTF back into
                // the cell.
                All(editor).OfType<Button>().First().PerformClick();
                view.CloseEditor();

                string note = table.Rows[0]["Note"].ToString();
                Assert.StartsWith(@"{\rtf", note);
                // A RichTextBox turns the stored RTF into plain text, so the checks can look for
                // both pieces of text.
                var check = new RichTextBox { Rtf = note };
                Assert.Contains("First note", check.Text);
                Assert.Contains("Checked.", check.Text);
            }
        }

        [Fact]
        public void CodeButtonEditorEditsItsValueInTheRichTextDialog()
        {
            using (var form = new Form())
            {
                var code = new ButtonCodeEditExt { Dock = DockStyle.Top, EditValue = "SELECT 1" };
                form.Controls.Add(code);
                form.Show();
                EditInRichTextDialog(" FROM Products");
                All(code).OfType<Button>().First().PerformClick();
                // After the dialog the value is RTF that contains both the original statement and
                // the added text.
                Assert.Contains("SELECT 1", new RichTextBox { Rtf = code.EditValue.ToString() }.Text);
                Assert.Contains("FROM Products", new RichTextBox { Rtf = code.EditValue.ToString() }.Text);
                Assert.Empty(messages);
            }
        }
        #endregion

        #region SQL editor, code editor
        /// <summary>
        /// The ProductPrices definition whose statement the editor changes; it is put back in
        /// finally.
        /// </summary>
        static readonly Guid ProductPrices = new Guid("0975D8D6-5E19-58F6-AC41-11F760A5DF74");

        /// <summary>The editor on the ProductPrices row of the "MetaQueries" query, its SQL shown as its caller shows it.</summary>
        static CybeVel.WinFormExt.CodeEdits.SQLCodeEdit SqlEditor()
        {
            using (MetaCommand queries = MetaCommand.GetMetaQueryByName("MetaQueries"))
            {
                // Picks the single definition row for ProductPrices out of the MetaQueries result.
                queries.SQLWhere = "QueryName = 'ProductPrices'";
                queries.FillResultQuery(CommandBehavior.CloseConnection);
                DataRow row = queries.ResultQuery.Rows[0];
                var editor = new CybeVel.WinFormExt.CodeEdits.SQLCodeEdit(row);
                // The statement is built from the stored parts the way the editor's caller shows
                // it.
                editor.RichEditControl1.Text = "SELECT " + row["SQLSelect"] + " FROM " + row["SQLFrom"] + " ORDER BY " + row["SQLOrderBy"];
                return editor;
            }
        }

        static string Memo(Form editor)
        {
            // The editor's output log, where save, generate and parse results appear.
            return Field<DevExpress.XtraEditors.MemoEdit>(editor, "MemoEdit1").Text;
        }

        [Fact]
        public void SqlEditorSplitsTheStatementSavesItsPartsAndRegeneratesItsColumns()
        {
            try
            {
                using (var editor = SqlEditor())
                {
                    editor.Show();
                    // The statement rebuilt from the seeded parts, before it is edited.
                    Assert.Equal("SELECT ProductID, ProductCD FROM Products ORDER BY ProductCD", editor.RichEditControl1.Text);
                    editor.RichEditControl1.Text = "SELECT ProductID, ProductCD, ProductName FROM Products WHERE UnitPrice > 0 ORDER BY ProductCD";
                    // Splits the statement into its parts, saves them to the definition, and
                    // generates its columns.
                    Field<DevExpress.XtraBars.BarItem>(editor, "BarButtonItem2").PerformClick();

                    Assert.Contains("Save successfull", Memo(editor));
                    Assert.Contains("Generate Columns Successful", Memo(editor));
                }
                using (MetaCommand query = MetaCommand.GetMetaQueryById(ProductPrices))
                {
                    // The stored select list now matches the edited statement.
                    Assert.Equal("ProductID, ProductCD, ProductName", query.SQLSelect);
                }
                // Three generated column rows, one for each column in the new select list.
                Assert.Equal(3, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM MetaColumns WHERE QueryID_FK = @id", ProductPrices)));
            }
            finally
            {
                // Removes the generated columns and restores the seeded statement parts, even on
                // failure.
                Scalar("DELETE FROM MetaColumns WHERE QueryID_FK = @id", ProductPrices);
                Scalar("UPDATE MetaQueries SET SQLSelect = 'ProductID, ProductCD', SQLFrom = 'Products', SQLWhere = NULL, SQLOrderBy = 'ProductCD' WHERE QueryID = @id", ProductPrices);
            }
        }

        [Fact]
        public void SqlEditorReportsABadStatementAndSavesNothing()
        {
            using (var editor = SqlEditor())
            {
                editor.Show();
                editor.RichEditControl1.Text = "SELEC ProductID FROM";
                // The parse of the broken statement fails and reports no success.
                Field<DevExpress.XtraBars.BarItem>(editor, "BarButtonItem1").PerformClick(); // Parse
                Assert.False(editor.SQLParse);
                Assert.NotEqual("SQL Parse Successfull", Memo(editor));

                Field<DevExpress.XtraBars.BarItem>(editor, "BarButtonItem2").PerformClick(); // Split and save
                // With an invalid statement, split and save stops with this message.
                Assert.StartsWith("Invalid SQL Statement, please verify.", Memo(editor));
                using (MetaCommand query = MetaCommand.GetMetaQueryById(ProductPrices))
                {
                    // The stored select list is unchanged.
                    Assert.Equal("ProductID, ProductCD", query.SQLSelect);
                }
            }
        }

        [Fact]
        public void CodeEditorHighlightsTheDocumentItLoads()
        {
            string file = Path.Combine(Path.GetTempPath(), "e2e-docs-" + Guid.NewGuid().ToString("N") + ".txt");
            // A keyword, a name, a comment and a string literal, each of which must get its own
            // colour.
            File.WriteAllText(file, "SELECT Name FROM Products -- all\nWHERE Code = 'A'");
            try
            {
                using (var form = new CybeVel.WinFormExt.SyntaxHighlightSimple.CodeEdit())
                {
                    form.Show();
                    var edit = (DevExpress.XtraRichEdit.RichEditControl)form.Controls[0];
                    edit.LoadDocument(file);
                    // Line numbering is switched on, counting every line.
                    Assert.Equal(1, edit.Document.Sections[0].LineNumbering.CountBy);

                    // Selects one character at a position and returns its colour. Position 7 is
                    // the N of Name, because "SELECT " is seven characters long.
                    Func<int, System.Drawing.Color> colour = at => { edit.Select(at, 1); return edit.SelectionColor; };
                    Assert.Equal(System.Drawing.Color.Blue.ToArgb(), colour(0).ToArgb());  // SELECT
                    Assert.Equal(System.Drawing.Color.Black.ToArgb(), colour(7).ToArgb()); // Name
                    Assert.Equal(System.Drawing.Color.Green.ToArgb(), colour(edit.Text.IndexOf("--")).ToArgb());
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), colour(edit.Text.IndexOf("'A'")).ToArgb());
                }
            }
            finally
            {
                // Deletes the temp file, even when an assertion failed.
                File.Delete(file);
            }
        }
        #endregion
    }
}
