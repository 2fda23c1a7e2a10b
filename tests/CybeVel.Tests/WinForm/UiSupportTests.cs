/*
 * Exercises UI helpers against in-memory data. GridControlState and ExplorerTreeListState save and
 * restore focus and expansion by key across a rebind. CustomSyntaxHighlightService splits SQL into
 * contiguous coloured tokens. WBookExt raises OnSaveToDB from the spreadsheet's save command, and
 * RichTextEditExtForm hands back its text. Data and Tree rebuild equal key values on every call,
 * which is what lets state saved against one data source be found again in a new one.
 * MessageWindow.Answer is a shared static hook that the save test swaps and restores in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.CodeEdits;
using CybeVel.WinFormExt.Controls.GridExt;
using CybeVel.WinFormExt.Forms;
using CybeVel.Tests.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // UI support: grid and tree state, SQL highlighting, the entry form's save command (the rich
    // text dialog is in RichTextDialogTests below).
    public class UiSupportTests
    {
        /// <summary>
        /// The first 32-bit field of the Guid is id and every other byte is zero. So Key(2) yields
        /// an equal Guid in every DataSet, which is what state restoration matches on.
        /// </summary>
        private static Guid Key(int id) => new Guid(id, 0, 0, new byte[8]);

        // Items (ItemID key, Seq) with three Parts each (PartID = Seq * 10 + 1..3), related as "ItemParts".
        private static DataSet Data(params int[] ids)
        {
            var data = new DataSet();
            DataTable items = data.Tables.Add("Items");
            items.Columns.Add("ItemID", typeof(Guid));
            items.Columns.Add("Seq", typeof(int));
            DataTable parts = data.Tables.Add("Parts");
            parts.Columns.Add("PartID", typeof(int));
            parts.Columns.Add("ItemID", typeof(Guid));
            foreach (int id in ids)
            {
                items.Rows.Add(Key(id), id);
                // Item 2 gets parts 21, 22 and 23 in that order, so within its detail view row
                // handle 2 holds PartID 23.
                for (int part = 1; part <= 3; part++) parts.Rows.Add(id * 10 + part, Key(id));
            }
            // The relation name is both the grid's detail level and the relation name given to the
            // second ViewDescriptor.
            data.Relations.Add("ItemParts", items.Columns["ItemID"], parts.Columns["ItemID"]);
            return data;
        }

        [Fact]
        public void GridStateFindsFocusAndExpandedRowsAgainByKeyAfterARefill()
        {
            using (var form = new Form())
            {
                var grid = new GridControl { Dock = DockStyle.Fill };
                var view = new GridView(grid);
                grid.MainView = view;
                form.Controls.Add(grid);
                // DataMember picks the Items table out of the DataSet, so Parts appears only as
                // the ItemParts detail level.
                grid.DataMember = "Items";
                grid.DataSource = Data(1, 2, 3, 4, 5);
                // The form is shown so the grid has a created handle before rows are expanded and
                // focused.
                form.Show();

                view.ExpandMasterRow(1); // Seq 2
                ((GridView)view.GetDetailView(1, 0)).FocusedRowHandle = 2; // PartID 23
                view.FocusedRowHandle = 3; // Seq 4
                // An empty relation name describes the master level, keyed by ItemID. "ItemParts"
                // describes the detail level, keyed by PartID.
                var state = new GridControlState(new List<GridControlState.ViewDescriptor>
                {
                    new GridControlState.ViewDescriptor("", "ItemID"),
                    new GridControlState.ViewDescriptor("ItemParts", "PartID")
                });
                state.SaveViewInfo(view);

                // Refilled with other rows in front: Seq 2 is now at handle 2 and Seq 4 at handle 4.
                grid.DataSource = Data(7, 8, 2, 3, 4, 5);
                // Focus is reset to 0 so the assertion shows that LoadViewInfo moved it.
                view.FocusedRowHandle = 0;
                state.LoadViewInfo(view);

                // In Data(7, 8, 2, 3, 4, 5), Seq 4 sits at handle 4, so focus followed the key
                // rather than the old handle 3.
                Assert.Equal(4, (int)view.GetDataRow(view.FocusedRowHandle)["Seq"]);
                Assert.True(view.GetMasterRowExpanded(2));
                // Handle 1 now holds Seq 8, which was never expanded.
                Assert.False(view.GetMasterRowExpanded(1));
                Assert.Equal(23, (int)((GridView)view.GetDetailView(2, 0)).GetFocusedDataRow()["PartID"]);

                // A focused key that is gone leaves focus at the saved position.
                grid.DataSource = Data(1, 2, 3, 5);
                view.FocusedRowHandle = 0;
                state.LoadViewInfo(view);
                // Seq 4 is gone from Data(1, 2, 3, 5), so focus falls back to the saved handle 3,
                // which is Seq 5 here.
                Assert.Equal(3, view.FocusedRowHandle);
            }
        }

        private static DataTable Tree()
        {
            var table = new DataTable("Nodes");
            table.Columns.Add("KeyID", typeof(int));
            table.Columns.Add("ParentID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            // The root has a null parent. Nodes 2 and 3 hang under it, 4 under 2 and 5 under 3, so
            // expanding 1 and 3 makes node 5 visible.
            table.Rows.Add(1, DBNull.Value, "root");
            table.Rows.Add(2, 1, "a");
            table.Rows.Add(3, 1, "b");
            table.Rows.Add(4, 2, "a1");
            table.Rows.Add(5, 3, "b1");
            return table;
        }

        [Fact]
        public void TreeStateExpandsAndFocusesTheSameKeysAfterARebind()
        {
            using (var form = new Form())
            {
                var tree = new DevExpress.XtraTreeList.TreeList { Dock = DockStyle.Fill, KeyFieldName = "KeyID", ParentFieldName = "ParentID" };
                form.Controls.Add(tree);
                tree.DataSource = Tree();
                form.Show();
                tree.FindNodeByKeyID(1).Expanded = true;
                tree.FindNodeByKeyID(3).Expanded = true;
                tree.FocusedNode = tree.FindNodeByKeyID(5);
                var state = new ExplorerTreeListState(tree);
                state.SaveState();

                // Clearing the source before binding a fresh table rebuilds the nodes, so the
                // expansion checked afterwards comes from LoadState.
                tree.DataSource = null;
                tree.DataSource = Tree();
                state.LoadState();

                Assert.True(tree.FindNodeByKeyID(3).Expanded);
                // Node 2 was collapsed when the state was saved, so it must stay collapsed.
                Assert.False(tree.FindNodeByKeyID(2).Expanded);
                Assert.Equal(5, tree.FocusedNode.GetValue("KeyID"));
            }
        }

        [Fact]
        public void SqlHighlightTokensCoverTheTextAndMarkKeywordsStringsAndComments()
        {
            using (var editor = new RichEditControl())
            {
                // The text covers a doubled quote inside a string, a bracketed identifier that
                // spells a keyword, a line comment ended by a newline, and the two-word keyword
                // ORDER BY.
                const string sql = "SELECT Name, 'it''s' FROM [Select] -- all\nWHERE x = 1 ORDER BY Name";
                editor.Text = sql;
                var service = new CustomSyntaxHighlightService(editor.Document);

                var tokens = service.AllTokens;
                string Text(int i) => sql.Substring(tokens[i].Start, tokens[i].Length);

                // Contiguous, in order, nothing left out.
                Assert.Equal(sql, string.Concat(tokens.Select((t, i) => Text(i))));
                var words = tokens.Select((t, i) => Text(i)).ToList();
                // The doubled quote keeps 'it''s' as one string token. [Select] stays inside plain
                // text, the comment stops before the newline, and ORDER BY is a single token.
                Assert.Equal(new[] { "SELECT", " Name, ", "'it''s'", " ", "FROM", " [Select] ", "-- all", "\n", "WHERE", " x = 1 ", "ORDER BY", " Name" }, words);
                // The keyword tokens share one colour, strings and comments their own.
                Assert.Equal(tokens[0].Properties.ForeColor, tokens[4].Properties.ForeColor);
                Assert.NotEqual(tokens[0].Properties.ForeColor, tokens[2].Properties.ForeColor);
                Assert.NotEqual(tokens[2].Properties.ForeColor, tokens[6].Properties.ForeColor);
            }
        }

        // An entry form whose check always fails, so a save stops before the database.
        private class EntryBook : WBookExt
        {
            /// <summary>
            /// The template id given here is what the save event must report back.
            /// </summary>
            public EntryBook(Guid templateId) : base(templateId) { }
            public override bool ValidateEntryForm(ref string message) { message = "not valid"; return false; }
            /// <summary>
            /// Exposes the base's spreadsheetControl1 so the test can write cells and run commands
            /// on it.
            /// </summary>
            public SpreadsheetControl Sheet => spreadsheetControl1;
        }

        [Fact]
        public void CtrlSOnAnEntryFormRaisesSaveToDatabaseWithItsTemplateAndWorkbook()
        {
            var messages = new List<string>();
            // Saved so the finally block can put the original hook back for other tests.
            var answer = MessageWindow.Answer;
            // The replacement records each message text and answers OK, so no dialog blocks the
            // test.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
            try
            {
                var templateId = Guid.NewGuid();
                using (var book = new EntryBook(templateId))
                {
                    book.SetWBookExtOption(); // the ribbon has the pages and links the form hides
                    book.Sheet.Document.Worksheets[0].Cells["A1"].Value = "kept";
                    SaveToDataBaseArgs saved = null;
                    book.OnSaveToDB += (s, e) => saved = e;

                    // After this, saved must be set and hold the template id and a workbook
                    // carrying the edited cell.
                    book.Sheet.ExecuteCommand(SpreadsheetCommandId.FileSave); // what Ctrl+S runs

                    Assert.Equal(templateId, saved.TemplateID);
                    var reloaded = new SpreadsheetControl();
                    // Loading the bytes as OpenXml into a separate control shows the workbook
                    // includes the "kept" value written before the save.
                    reloaded.Document.LoadDocument(saved.WorkBook, DevExpress.Spreadsheet.DocumentFormat.OpenXml);
                    Assert.Equal("kept", reloaded.Document.Worksheets[0].Cells["A1"].Value.TextValue);
                    // Exactly one message was shown, the text set by ValidateEntryForm.
                    Assert.Equal(new[] { "not valid" }, messages);
                }
            }
            finally
            {
                MessageWindow.Answer = answer;
            }
        }
    }

    // The rich text control reads the session culture when it loads, so this one signs in first.
    [Collection("Database")]
    public class RichTextDialogTests
    {
        public RichTextDialogTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void RichTextDialogHandsBackItsTextOnOk()
        {
            using (var form = new RichTextEditExtForm())
            {
                form.RTFText = @"{\rtf1\ansi Hello rich text\par}";
                // The handler searches only two levels, the form's children and their children,
                // and clicks the first button whose DialogResult is OK. That closes the modal
                // dialog without any user input.
                form.Shown += (s, e) => form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>())
                    .First(b => b.DialogResult == DialogResult.OK).PerformClick();

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                // RTFText is read after the dialog closes and must still hold the plain text of
                // the RTF set before showing.
                Assert.Contains("Hello rich text", form.RTFText);
            }
        }
    }
}
