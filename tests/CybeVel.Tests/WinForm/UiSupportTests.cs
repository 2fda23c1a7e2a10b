using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.CodeEdits;
using CybeVel.WinFormExt.Controls.GridExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Services;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // Issue 6, UI support: grid state, SQL highlighting, rich text dialog, spreadsheet save command.
    public class UiSupportTests
    {
        private static DataTable Table(params int[] ids)
        {
            var table = new DataTable("Items");
            table.Columns.Add("ItemID", typeof(Guid));
            table.Columns.Add("Seq", typeof(int));
            foreach (int id in ids)
            {
                table.Rows.Add(new Guid(id, 0, 0, new byte[8]), id);
            }
            return table;
        }

        [Fact]
        public void GridStateFindsTheFocusedRowAgainByKeyAfterARefill()
        {
            using (var form = new Form())
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView(grid);
                grid.MainView = view;
                form.Controls.Add(grid);
                grid.DataSource = Table(1, 2, 3, 4, 5);
                form.Show();

                view.FocusedRowHandle = 3; // Seq 4
                var state = new GridControlState(new List<GridControlState.ViewDescriptor> { new GridControlState.ViewDescriptor("", "ItemID") });
                state.SaveViewInfo(view);

                // Refilled with other rows in front: the row with Seq 4 is now at handle 4.
                grid.DataSource = Table(7, 8, 2, 3, 4, 5);
                view.FocusedRowHandle = 0;
                state.LoadViewInfo(view);

                Assert.Equal(4, (int)view.GetDataRow(view.FocusedRowHandle)["Seq"]);

                // A key that is gone leaves focus at the saved position.
                grid.DataSource = Table(1, 2, 3, 5);
                state.LoadViewInfo(view);
                Assert.Equal(3, view.FocusedRowHandle);
            }
        }

        [Fact]
        public void SqlHighlightTokensCoverTheTextAndMarkKeywordsStringsAndComments()
        {
            using (var editor = new RichEditControl())
            {
                const string sql = "SELECT Name, 'it''s' FROM [Select] -- all\nWHERE x = 1 ORDER BY Name";
                editor.Text = sql;
                var service = new CustomSyntaxHighlightService(editor.Document);

                var tokens = service.AllTokens;
                string Text(int i) => sql.Substring(tokens[i].Start, tokens[i].Length);

                // Contiguous, in order, nothing left out.
                Assert.Equal(sql, string.Concat(tokens.Select((t, i) => Text(i))));
                var words = tokens.Select((t, i) => Text(i)).ToList();
                Assert.Equal(new[] { "SELECT", " Name, ", "'it''s'", " ", "FROM", " [Select] ", "-- all", "\n", "WHERE", " x = 1 ", "ORDER BY", " Name" }, words);
                // The keyword tokens share one colour, strings and comments their own.
                Assert.Equal(tokens[0].Properties.ForeColor, tokens[4].Properties.ForeColor);
                Assert.NotEqual(tokens[0].Properties.ForeColor, tokens[2].Properties.ForeColor);
                Assert.NotEqual(tokens[2].Properties.ForeColor, tokens[6].Properties.ForeColor);
            }
        }

        [Fact]
        public void RichTextDialogHandsBackItsTextOnOk()
        {
            using (var form = new RichTextEditExtForm())
            {
                form.RTFText = @"{\rtf1\ansi Hello rich text\par}";
                form.Shown += (s, e) => form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>())
                    .First(b => b.DialogResult == DialogResult.OK).PerformClick();

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Contains("Hello rich text", form.RTFText);
            }
        }

        [Fact]
        public void CustomServiceTurnsTheSaveCommandIntoASaveToDataBaseEvent()
        {
            using (var sheet = new SpreadsheetControl())
            {
                sheet.Document.Worksheets[0].Cells["A1"].Value = "kept";
                var factory = (ISpreadsheetCommandFactoryService)sheet.GetService(typeof(ISpreadsheetCommandFactoryService));
                var docId = Guid.NewGuid();
                var service = new CustomService(factory) { Control = sheet, DocID = docId };
                SaveToDataBaseArgs saved = null;
                service.OnCTRL_S += (s, e) => saved = e;

                service.CreateCommand(SpreadsheetCommandId.FileSave).Execute();

                Assert.Equal(docId, saved.TemplateID);
                var reloaded = new SpreadsheetControl();
                reloaded.Document.LoadDocument(saved.WorkBook, DocumentFormat.OpenXml);
                Assert.Equal("kept", reloaded.Document.Worksheets[0].Cells["A1"].Value.TextValue);
            }
        }
    }
}
