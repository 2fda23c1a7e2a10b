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
    // Issue 12: spreadsheet entry forms, reports, document templates, labels, rich text and the SQL
    // editors, on the seeded templates (001_CybeVel/sql/03_seed.sql, 50_documents.sql).
    [Collection("Database")]
    public class DocumentScreensTests : IDisposable
    {
        static readonly Guid EntryFormTemplate = new Guid("6A0C4D2E-3B1F-5E8A-9C47-2D5B8E1F0A31");
        static readonly Guid DraftStatus = new Guid("54F3C49A-1688-54B1-8CD4-A1D75418B5BA");

        readonly List<string> messages = new List<string>();
        readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;

        public DocumentScreensTests(DatabaseFixture db)
        {
            db.Connect();
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK; };
        }

        public void Dispose()
        {
            MessageWindow.Answer = answer;
        }

        #region user at a modal dialog
        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        /// <summary>When the next modal window opens (the first open form whose type name holds typeName), runs act on it.</summary>
        static void WhenShown(string typeName, Action<Form> act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName.Contains(typeName) && f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>Types a file name into the open/save file dialog and confirms it.</summary>
        static void AnswerFileDialog(string path)
        {
            WhenShown("DialogForm", form =>
            {
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                All(form).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        static void Click(Form form, string text)
        {
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        static void Pump()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }
        #endregion

        #region W7 entry forms
        // An entry form of the application: it checks and stores its own data.
        class StockCountForm : WBookExt
        {
            public readonly List<string> Calls = new List<string>();
            public StockCountForm(Guid id) : base(id) { }
            public SpreadsheetControl Sheet => spreadsheetControl1;
            public Guid RowId => newFormID;
            public override bool ValidateEntryForm(ref string message)
            {
                Calls.Add("validate");
                return true;
            }
            public override void SaveEntryData()
            {
                Calls.Add("save data");
            }
        }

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

        static string Cell(SpreadsheetControl sheet, string reference)
        {
            return sheet.Document.Worksheets[0].Cells[reference].Value.ToString();
        }

        [Fact]
        public void NewEntryFormFromItsTemplateIsSavedToTheDatabaseAndOpensAgain()
        {
            Guid rowId = Guid.Empty;
            try
            {
                using (var form = new StockCountForm(EntryFormTemplate) { newForm = true })
                {
                    form.Show();
                    Pump();
                    // The template's sheet, started on the status field.
                    Assert.Equal("EF-NEW", Cell(form.Sheet, "B2"));
                    Assert.Equal("B3", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());

                    // Tab goes to the next unlocked field (the quantity), then wraps to the code.
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Tab));
                    Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Tab));
                    Assert.Equal("B2", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());
                    form.SpreadsheetControl1_KeyDown(form.Sheet, new KeyEventArgs(Keys.Shift | Keys.Tab));
                    Assert.Equal("B6", form.Sheet.Document.Worksheets[0].SelectedCell.GetReferenceA1());

                    form.Sheet.Document.Worksheets[0].Cells["B2"].Value = "EF-T12";
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 12;
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave); // Ctrl+S
                    rowId = form.RowId;

                    Assert.Empty(messages);
                    Assert.Equal(new[] { "validate", "save data" }, form.Calls);
                    Assert.Equal("EF-T12", form.Text);
                    DataRow row = EntryFormRow(rowId);
                    Assert.Equal("EF-T12", row["EntryFormCD"]);
                    Assert.Equal(EntryFormTemplate, row["EntryFormREFID_FK"]);
                    Assert.Equal(DraftStatus, row["EFStatusID_FK"]);

                    // A second save updates the same row.
                    form.Sheet.Document.Worksheets[0].Cells["B6"].Value = 13;
                    form.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave);
                    Assert.Empty(messages);
                    Assert.Equal(rowId, form.RowId);
                }

                using (var form = new StockCountForm(rowId) { newForm = false })
                {
                    form.Show();
                    Pump();
                    Assert.Equal("EF-T12", Cell(form.Sheet, "B2"));
                    Assert.Equal("13", Cell(form.Sheet, "B6"));
                }
            }
            finally
            {
                if (rowId != Guid.Empty) DeleteEntryForm(rowId);
            }
        }
        #endregion
    }
}
