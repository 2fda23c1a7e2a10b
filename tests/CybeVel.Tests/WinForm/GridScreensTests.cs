/*
 * Runs the WinForms grid screens against the seeded database. Each test builds a screen: the grid,
 * card view, procedure grid, pivot, parameter dialog, chooser or lookups. It hosts the screen in a
 * shown form, drives it through view calls and its own event handlers, then checks the view, the
 * recorded messages and the database. The constructor connects, regenerates the user's security
 * and swaps MessageWindow.Answer for a recorder; Dispose puts back that answer and the thread's
 * cultures. Tests that change seeded rows or metadata restore them afterwards, several in finally
 * blocks, because the database is shared across the "Database" collection.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout;
using Microsoft.Data.SqlClient;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.MetaSDK;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // The grid, card, pivot, parameter and lookup screens on the seeded Products
    // queries of 03_seed.sql and 30_grids.sql, signed in as the administrator with his security profile.
    [Collection("Database")]
    public class GridScreensTests : IDisposable
    {
        /// <summary>
        /// FormCtrlCD that every screen here is opened under. Where a type is expected, `Form`
        /// still resolves to System.Windows.Forms.Form, because type-name lookup ignores this
        /// constant.
        /// </summary>
        private const string Form = "FRM_00072";
        /// <summary>
        /// Unit key used as a lookup value and a procedure parameter; the tests expect it to
        /// display as "Kilogram".
        /// </summary>
        private static readonly Guid Kilogram = new Guid("BF106F40-F68B-5244-8F61-55C6848D36A4");
        /// <summary>
        /// Kept so Dispose can restore the static MessageWindow.Answer. Otherwise the recorder
        /// installed by the constructor would stay in place for every later test class.
        /// </summary>
        private readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;
        /// <summary>
        /// Captured at construction so Dispose can undo any culture a screen under test sets on the
        /// thread.
        /// </summary>
        private readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        private readonly CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// Each text passed to MessageWindow.Answer during one test, in call order. xUnit builds a
        /// new instance per test, so the list starts empty each time, and assertions such as
        /// Assert.Single and Assert.Empty count only this test's messages.
        /// </summary>
        private readonly System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();

        public GridScreensTests(DatabaseFixture db)
        {
            // Connect comes first; the security generation then works from AppManager.UserID and
            // AppManager.LanguageId.
            db.Connect();
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.LanguageId);
            // Every prompt is recorded and answered OK without showing a window, so confirmations
            // go the OK way. A test needing another answer replaces this recorder, as the
            // unsaved-changes test does.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
        }

        public void Dispose()
        {
            // Restores the shared static state so one test's recorder or culture cannot leak into
            // the next.
            MessageWindow.Answer = answer;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }

        /// <summary>
        /// Docks the control in a 900×500 shown form and pumps pending messages, so load and layout
        /// handlers have run before assertions. Hit-test points such as (60, 30) depend on this
        /// size. Disposing the returned form also disposes the control it holds.
        /// </summary>
        private static Form Host(Control control)
        {
            var form = new Form { Size = new Size(900, 500) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static object Scalar(string sql, params object[] values)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                object value = cmd.ExecuteScalar();
                // Disposing the command does not close its connection, so the connection is closed
                // here.
                cmd.Connection.Close();
                return value;
            }
        }

        /// <summary>When a form of the given type opens (a modal dialog), acts on it from the dialog's own message loop.</summary>
        private static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks on the UI thread from whichever message loop is pumping,
            // including a modal ShowDialog loop, so act runs while the dialog is open. It must be
            // armed before the call that opens the dialog, since that call blocks until the dialog
            // closes.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a visible instance counts, so a form of type T that exists but is not shown
                // is not picked.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                // Disposed before act runs so a handler that pumps messages cannot trigger a
                // second tick and act twice.
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// Depth-first, parent before its children, returning the first control of type T that
        /// passes match (any T when match is null), or null when none does.
        /// </summary>
        private static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t && (match == null || match(t))) return t;
                T found = Find(c, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The administrator's editable Products grid: foreign-key lookup, lots detail on expand,
        /// an export right taken from another profile, saving through the PL, and a metadata back
        /// colour on the detail level.
        /// </summary>
        [Fact]
        public void W14_ProductsGridLoadsItsLotsOnExpandEditsAndSavesThroughThePL()
        {
            var grid = new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
            using (Host(grid))
            {
                Assert.True(grid.AllowRead && grid.AllowCreate && grid.AllowUpdate && grid.AllowDelete);
                GridView view = grid.GridView1;
                Assert.Equal(2, view.RowCount);
                // The foreign-key column gets a grid lookup editor, and row 0's stored unit key
                // displays as its text.
                Assert.IsType<DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit>(view.Columns["UnitID_FK"].ColumnEdit);
                Assert.Equal("Kilogram", view.Columns["UnitID_FK"].ColumnEdit.GetDisplayText(view.GetRowCellValue(0, "UnitID_FK")));

                view.ExpandMasterRow(0);
                // Detail view of row 0 at relation index 0, the product's lots.
                var lots = (GridView)view.GetDetailView(0, 0);
                Assert.Equal(new[] { "L-1001", "L-1002" }, Enumerable.Range(0, lots.RowCount).Select(h => (string)lots.GetRowCellValue(h, "LotCD")));

                // A user who may not export finds Export to Excel disabled on the lots too.
                DataTable profile = AppManager.DataSubjectAccess;
                // Another seeded user's data-subject rights; the finally block puts the
                // administrator's table back so later steps and tests keep full rights.
                AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", Seed.JDoe);
                try
                {
                    grid.GridControl1.FocusedView = lots;
                    // Walks down x = 60 in 10-pixel steps (y from 0 to 490) to the first point
                    // over a data cell of the lots view, whose place depends on layout; First
                    // throws if none is found.
                    Point cell = Enumerable.Range(0, 50).Select(i => new Point(60, i * 10)).First(p => ((GridHitInfo)lots.CalcHitInfo(p)).HitTest == GridHitTest.RowCell);
                    // Calls the click handler directly with a right button so it builds the
                    // context menu for the focused lots view.
                    grid.GridControl1_MouseClick(grid.GridControl1, new MouseEventArgs(MouseButtons.Right, 1, cell.X, cell.Y, 0));
                    Assert.False(grid.GridContextMenu.Items.Cast<DXMenuItem>().Single(i => i.Caption == "Export to Excel").Enabled);
                }
                finally
                {
                    AppManager.DataSubjectAccess = profile;
                    grid.GridControl1.FocusedView = view;
                }

                view.SetRowCellValue(1, view.Columns["ProductName"], "Skimmed milk");
                view.UpdateCurrentRow();
                Assert.True(grid.SaveCommand());
                Assert.Equal("Skimmed milk", Scalar("SELECT ProductName FROM Products WHERE ProductID = @p0", Seed.Milk));

                // Puts the seeded name back so other tests see it unchanged.
                view.SetRowCellValue(1, view.Columns["ProductName"], "Milk");
                Assert.True(grid.SaveCommand());
            }

            // A back colour in the metadata colours a lots column as it would a main one: 255 is red.
            Guid qty = new Guid("07D6184E-06CC-5E04-AAF0-8511F9716B2E");
            // A new grid is built after the update so it reads the changed column metadata; the
            // finally block clears the value even when the assertion fails.
            Scalar("UPDATE MetaColumns SET pBackColor = 255 WHERE ColumnID = @p0", qty);
            try
            {
                var coloured = new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
                using (Host(coloured))
                {
                    coloured.GridView1.ExpandMasterRow(0);
                    var lots = (GridView)coloured.GridView1.GetDetailView(0, 0);
                    Assert.Equal(Color.Red.ToArgb(), lots.Columns["Qty"].AppearanceCell.BackColor.ToArgb());
                }
            }
            finally
            {
                Scalar("UPDATE MetaColumns SET pBackColor = NULL WHERE ColumnID = @p0", qty);
            }
        }

        /// <summary>
        /// ProductsReadOnly grants reading only. The edit, the new row and the Delete key are each
        /// refused, and nothing reaches the dataset.
        /// </summary>
        [Fact]
        public void W14_AReadOnlyQueryRefusesEditsNewRowsAndDeletes()
        {
            var grid = new GridExtPL { PL = new Void_PL("ProductsReadOnly"), FormCtrlCD = Form };
            using (Host(grid))
            {
                Assert.True(grid.AllowRead);
                Assert.False(grid.AllowCreate || grid.AllowUpdate || grid.AllowDelete);
                GridView view = grid.GridView1;

                // ThrowsAny accepts any DataException subtype raised when the cell is written.
                Assert.ThrowsAny<DataException>(() => view.SetRowCellValue(0, view.Columns["ProductName"], "Changed"));
                grid.NewCommand();
                // The Delete key goes through the key-up handler, as a keystroke on the grid
                // would.
                grid.GridControl1_KeyUp(grid.GridControl1, new KeyEventArgs(Keys.Delete));

                Assert.False(grid.Dataset.HasChanges());
                // The two refusals arrive through MessageWindow in this order; the refused edit
                // adds no message.
                Assert.Equal(new[] { "You do not have rights to add new row", "You do not have rights to delete row" }, messages);
            }
        }

        /// <summary>
        /// The host's own validation refuses a new row without a code. The row keeps its error and
        /// the focus, and the save writes nothing.
        /// </summary>
        [Fact]
        public void W14_AnInvalidRowKeepsItsErrorAndFocusAndIsNotSaved()
        {
            var grid = new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
            using (Host(grid))
            {
                // The host's rule, as a PL would check it: a product needs its code.
                grid.ValidateMasterRow += (s, e) =>
                {
                    DataRow row = ((DataRowView)e.Row).Row;
                    // An empty string clears the column error, so a row that has a code passes.
                    row.SetColumnError("ProductCD", row.IsNull("ProductCD") ? "Code required" : "");
                };
                GridView view = grid.GridView1;
                grid.NewCommand();
                int handle = view.FocusedRowHandle;
                view.SetRowCellValue(handle, view.Columns["ProductName"], "Salt");
                view.UpdateCurrentRow();
                // Moving the focus away runs the row validation; a refused row keeps the focus.
                view.FocusedRowHandle = 0;

                // The row is refused: it stays the focused new row with its error, and a save writes nothing.
                Assert.Equal(handle, view.FocusedRowHandle);
                Assert.Equal("Code required", view.GetDataRow(handle).GetColumnError("ProductCD"));
                // Its result is not asserted; what matters is that the error survives the save and
                // the table still holds the two seeded rows.
                grid.SaveCommand();
                Assert.Equal("Code required", view.GetDataRow(view.FocusedRowHandle).GetColumnError("ProductCD"));
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Products")));
            }
        }

        // A PL that refuses every save (as one would in a closed period).
        class Refusing_PL : Void_PL
        {
            public Refusing_PL() : base("Products") { }
            /// <summary>
            /// Refuses without writing anything, so the grid's answer to a failed PL save can be
            /// checked alone.
            /// </summary>
            public override bool Save() { return false; }
        }

        /// <summary>
        /// A false from the PL's Save leaves the edit in the grid and the dataset pending, and the
        /// database keeps the old name.
        /// </summary>
        [Fact]
        public void W14_ASaveThePLRefusesKeepsTheUsersEdits()
        {
            var grid = new GridExtPL { PL = new Refusing_PL(), FormCtrlCD = Form };
            using (Host(grid))
            {
                GridView view = grid.GridView1;
                view.SetRowCellValue(0, view.Columns["ProductName"], "Flour T55");
                view.UpdateCurrentRow();

                Assert.False(grid.SaveCommand());
                Assert.Equal("Flour T55", view.GetRowCellValue(0, "ProductName"));
                Assert.True(grid.Dataset.HasChanges());
                Assert.Equal("Flour", Scalar("SELECT ProductName FROM Products WHERE ProductID = @p0", Seed.Flour));
            }
        }

        /// <summary>
        /// Database refusals are reported through MessageWindow and make SaveCommand return false:
        /// first a missing required column, then a row changed elsewhere.
        /// </summary>
        [Fact]
        public void W14_ASaveTheDatabaseRefusesIsReportedAndReturnsFalse()
        {
            var grid = new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
            using (Host(grid))
            {
                // No rule in the grid: the database refuses the product without its code.
                grid.NewCommand();
                grid.GridView1.SetRowCellValue(grid.GridView1.FocusedRowHandle, grid.GridView1.Columns["ProductName"], "Salt");
                grid.GridView1.UpdateCurrentRow();

                // With no grid rule, the insert reaches the database, which refuses the row for
                // its missing ProductCD.
                Assert.False(grid.SaveCommand());
                Assert.Contains(messages, m => m.Contains("ProductCD"));
                Assert.Equal(2L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Products")));

                // Another user saved the product first: refused; after Reload the user's edit is saved.
                GridView view = grid.GridView1;
                // Reloading drops the refused new row before the concurrency check.
                grid.ReloadGrid();
                // A write from another connection after the reload; the save that follows reports
                // a concurrency violation, as asserted.
                Scalar("UPDATE Products SET ProductName = N'Milk' WHERE ProductID = @p0", Seed.Milk);
                view.SetRowCellValue(1, view.Columns["ProductName"], "Whole milk");
                view.UpdateCurrentRow();
                Assert.False(grid.SaveCommand());
                Assert.Contains(messages, m => m.Contains("Concurrency violation"));
                // A fresh reload takes the current database row, so the same edit then saves.
                grid.ReloadGrid();
                view.SetRowCellValue(1, view.Columns["ProductName"], "Whole milk");
                view.UpdateCurrentRow();
                Assert.True(grid.SaveCommand());
                Assert.Equal("Whole milk", Scalar("SELECT ProductName FROM Products WHERE ProductID = @p0", Seed.Milk));
                // Restores the seeded name; the save writes the pending cell value.
                view.SetRowCellValue(1, view.Columns["ProductName"], "Milk");
                Assert.True(grid.SaveCommand());
            }
        }

        /// <summary>
        /// GridColumnOrder lists the Products query's columns with their pOrder. It covers moving
        /// rows with Ctrl+− and Ctrl++, saving the user layout with Ctrl+Shift+L, and removing it
        /// again from the context menu.
        /// </summary>
        [Fact]
        public void W14_MenuAndKeysSaveTheUserColumnLayoutRestoreTheDefaultAndMoveRows()
        {
            var grid = new GridExtPL { PL = new Void_PL("GridColumnOrder"), FormCtrlCD = Form };
            using (Host(grid))
            {
                GridView view = grid.GridView1;
                Func<string> order = () => string.Join(",", Enumerable.Range(0, view.RowCount).Select(h => view.GetRowCellValue(h, "ColumnName") + "=" + view.GetRowCellValue(h, "pOrder")));
                Assert.Equal("ProductID=0,ProductCD=1,ProductName=2,UnitID_FK=3,UnitPrice=4", order());
                // Sum shown in the pWidth column footer over the listed columns.
                Assert.Equal(460m, Convert.ToDecimal(view.Columns["pWidth"].SummaryItem.SummaryValue));

                // Ctrl+- moves the focused row up (swapping pOrder with the row above), Ctrl++ down again.
                view.FocusedRowHandle = 2;
                // From row 2, Ctrl+Subtract swaps pOrder 2 and 1 with the row above, ProductCD=1
                // becoming ProductCD=2, and the focus follows the moved row.
                grid.GridControl1_ProcessGridKey(grid.GridControl1, new KeyEventArgs(Keys.Control | Keys.Subtract));
                Assert.Equal("ProductID=0,ProductName=1,ProductCD=2,UnitID_FK=3,UnitPrice=4", order());
                Assert.Equal("ProductName", view.GetRowCellValue(view.FocusedRowHandle, "ColumnName"));
                grid.GridControl1_ProcessGridKey(grid.GridControl1, new KeyEventArgs(Keys.Control | Keys.Add));
                Assert.Equal("ProductID=0,ProductCD=1,ProductName=2,UnitID_FK=3,UnitPrice=4", order());
                // On the new-item row nothing moves.
                view.FocusedRowHandle = GridControl.NewItemRowHandle;
                grid.GridControl1_ProcessGridKey(grid.GridControl1, new KeyEventArgs(Keys.Control | Keys.Add));
                Assert.Equal("ProductID=0,ProductCD=1,ProductName=2,UnitID_FK=3,UnitPrice=4", order());

                // Ctrl+Shift+L stores the columns in the user's profile; the menu's "Restore to Default Layout" removes them.
                view.Columns["ColumnName"].Width = 222;
                grid.GridControl1_ProcessGridKey(grid.GridControl1, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.L));
                // The width is stored per user in MetaUserColumnCustomizations, joined to
                // MetaColumns by column name.
                Assert.Equal(222, Convert.ToInt32(Scalar("SELECT u.pWidth FROM MetaUserColumnCustomizations u INNER JOIN MetaColumns c ON c.ColumnID = u.ColumnID_FK WHERE u.UserID_FK = @p0 AND c.ColumnName = 'ColumnName'", AppManager.UserID)));
                // (60, 30) lies inside the rows of the hosted grid, so the main-view menu is
                // built.
                grid.DoShowMainViewMenu((GridHitInfo)view.CalcHitInfo(new Point(60, 30)));
                grid.GridContextMenu.Items.Cast<DXMenuItem>().Single(i => i.Caption == "Restore to Default Layout").GenerateClickEvent();
                // Restoring deletes every customization row of this user, so later tests start
                // from the default layout.
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM MetaUserColumnCustomizations WHERE UserID_FK = @p0", AppManager.UserID)));
                Assert.Contains("Restore to Default Layout Successful", messages);
            }
        }

        /// <summary>
        /// The administrator's menu offers export. Print opens a preview form holding a
        /// PrintControl, whose text box carries the products' names.
        /// </summary>
        [Fact]
        public void W14_TheMenuPrintsThePreviewOfTheRowsAndMayExport()
        {
            var grid = new GridExtPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
            using (Host(grid))
            {
                grid.DoShowMainViewMenu((GridHitInfo)grid.GridView1.CalcHitInfo(new Point(60, 30)));
                var items = grid.GridContextMenu.Items.Cast<DXMenuItem>().ToList();
                Assert.True(items.Single(i => i.Caption == "Export to Excel").Enabled);

                items.Single(i => i.Caption == "Print").GenerateClickEvent();
                // Single fails if no open form, or more than one, hosts a print control.
                Form preview = Application.OpenForms.OfType<Form>().Single(f => Find<DevExpress.XtraPrinting.Control.PrintControl>(f) != null);
                using (preview)
                {
                    string text = Find<TextBox>(preview).Text;
                    Assert.Contains("Flour", text);
                    Assert.Contains("Milk", text);
                }
            }
        }

        /// <summary>
        /// The grid window saves from its button and asks before closing with unsaved changes;
        /// cancelling keeps it open.
        /// </summary>
        [Fact]
        public void W15_TheGridWindowSavesAndAsksBeforeClosingWithUnsavedChanges()
        {
            // As the host opens it: an MDI child (which Mono disposes before its FormClosed runs).
            var host = new Form { IsMdiContainer = true };
            host.Show();
            // The window opens as an MDI child of the host, as the application opens it.
            var window = new GridFormExtPL { MdiParent = host };
            window.GridExt1.PL = new Void_PL("Products");
            window.GridExt1.FormCtrlCD = Form;
            window.Show();
            Application.DoEvents();
            GridView view = window.GridExt1.GridView1;
            view.SetRowCellValue(0, view.Columns["ProductName"], "Flour T45");
            view.UpdateCurrentRow();

            // The user cancels the prompt: the window stays open with its changes.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(buttons + " " + text); return buttons == MessageBoxButtons.OKCancel ? DialogResult.Cancel : DialogResult.OK; };
            window.Close();
            Assert.False(window.IsDisposed);
            // The prompt is in the session's language; Assert.Single also proves it was asked
            // once.
            Assert.Equal("OKCancel Les données ont été modifiées. Voulez-vous vraiment quitter ?", Assert.Single(messages));

            window.btnSave_Click(window, EventArgs.Empty);
            Assert.Equal("Flour T45", Scalar("SELECT ProductName FROM Products WHERE ProductID = @p0", Seed.Flour));
            // Restores the seeded name and saves, so the next Close finds no changes.
            view.SetRowCellValue(0, view.Columns["ProductName"], "Flour");
            window.btnSave_Click(window, EventArgs.Empty);
            window.Close();
            // With nothing unsaved the window closes without a prompt, leaving one message, and
            // the MDI host stays open until disposed here.
            Assert.True(window.IsDisposed);
            Assert.Single(messages);
            Assert.False(host.IsDisposed);
            host.Dispose();
        }

        /// <summary>
        /// The card view shows a product's lots for the focused card. A new card gets a Guid key,
        /// saves, and is deleted with the Delete key.
        /// </summary>
        [Fact]
        public void W16_TheCardViewAddsACardWithItsKeySavesAndDeletesIt()
        {
            var cards = new GridLayoutPL { PL = new Void_PL("Products"), FormCtrlCD = Form };
            using (Host(cards))
            {
                var view = (LayoutView)cards.GridControl1.MainView;
                Assert.Equal(2, view.RowCount);
                // The focused card shows its detail level: the product's lots.
                var lots = (GridView)view.GetDetailView(0, 0);
                Assert.Equal(new[] { "L-1001", "L-1002" }, Enumerable.Range(0, lots.RowCount).Select(h => (string)lots.GetRowCellValue(h, "LotCD")));

                cards.NewCommand();
                int handle = view.FocusedRowHandle;
                Assert.Equal(3, view.RowCount);
                // The new card's key is filled in as soon as the card is added.
                Assert.IsType<Guid>(view.GetRowCellValue(handle, "ProductID"));
                view.SetRowCellValue(handle, view.Columns["ProductCD"], "P-777");
                view.UpdateCurrentRow();
                Assert.True(cards.SaveCommand());
                Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Products WHERE ProductCD = 'P-777'")));

                view.FocusedRowHandle = handle;
                // Deletes the focused card through the key-up handler; the save below removes it
                // from the database, and no message is shown.
                cards.GridControl1_KeyUp(cards.GridControl1, new KeyEventArgs(Keys.Delete));
                Assert.True(cards.SaveCommand());
                Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT COUNT(*) FROM Products WHERE ProductCD = 'P-777'")));
                Assert.Empty(messages);

                // Back on the first card, its lots open again; entering them makes them the screen's DetailView.
                view.FocusedRowHandle = 0;
                lots = (GridView)view.GetDetailView(0, 0);
                cards.GridControl1.FocusedView = lots;
                // Focusing the lots view makes it the screen's DetailView.
                Assert.Same(lots, cards.DetailView);
                Assert.Equal(2, cards.DetailView.RowCount);

                // Back and forth between the cards and the lots: an edit is still reported once.
                cards.GridControl1.FocusedView = view;
                cards.GridControl1.FocusedView = lots;
                // Subscribed after switching views twice; one cell edit must raise
                // DetailCellValueChanged once, so switching views must not raise it again.
                int changed = 0;
                cards.DetailCellValueChanged += (s, e) => changed++;
                lots.SetRowCellValue(0, lots.Columns["Qty"], 11m);
                Assert.Equal(1, changed);
            }
        }

        /// <summary>
        /// A procedure-backed grid whose columns are the LotEntry parameters. A new row gets its
        /// date default, and the product list is filtered by the row's unit. SaveCMD pushes the
        /// rows through the table's adapter.
        /// </summary>
        [Fact]
        public void W17_ProcedureRowsGetTheirDefaultsAChainedLovAndAreSavedByTheProcedure()
        {
            var entries = new System.Collections.Generic.List<string>();
            // The save command updates through the table's adapter and reports success to
            // SaveCommand.
            var rows = new GridExtSP("LotEntry") { SaveCMD = table => { table.Adapter.Update(table); return true; } };
            using (Host(rows))
            {
                rows.OnLOVEntry += (s, e) => entries.Add(e.LOVID + " " + e.CascadingLOVMember);
                GridView view = rows.GridView1;
                view.AddNewRow();
                int handle = view.FocusedRowHandle;
                // The @Crtd_DT parameter defaults to today on a new row.
                Assert.Equal(DateTime.Today, view.GetRowCellValue(handle, "@Crtd_DT"));

                // The product list follows the unit chosen on the row.
                view.SetRowCellValue(handle, view.Columns["@UnitID_FK"], Kilogram);
                view.FocusedColumn = view.Columns["@ProductID_FK"];
                // Opening the editor raises OnLOVEntry and builds the product list filtered on the
                // unit already set.
                view.ShowEditor();
                var products = (DataView)((GridLookUpEdit)view.ActiveEditor).Properties.DataSource;
                Assert.Equal(new[] { "P-001" }, products.Cast<DataRowView>().Select(r => (string)r["ProductCD"]));
                // Raised once, with the list's id and the cascading member it depends on.
                Assert.Equal("7492beb2-fd0f-4d3c-919b-a747fb28158a UnitID_FK", Assert.Single(entries));
                view.CloseEditor();

                view.SetRowCellValue(handle, view.Columns["@ProductID_FK"], Seed.Flour);
                view.SetRowCellValue(handle, view.Columns["@LotCD"], "L-SP01");
                view.SetRowCellValue(handle, view.Columns["@Qty"], 7m);
                view.UpdateCurrentRow();
                Assert.True(rows.SaveCommand());
            }
            try
            {
                // Checked after the grid is disposed; the finally block removes the inserted lot
                // even when the check fails.
                Assert.Equal(7m, Convert.ToDecimal(Scalar("SELECT Qty FROM ProductLots WHERE LotCD = 'L-SP01' AND ProductID_FK = @p0", Seed.Flour)));
            }
            finally
            {
                Scalar("DELETE FROM ProductLots WHERE LotCD = 'L-SP01'");
            }
        }

        /// <summary>
        /// Loading a procedure query shows its parameter dialog. OK runs the query with the entered
        /// value, while Cancel runs it with the defaults.
        /// </summary>
        [Fact]
        public void W18_AProcedureRunWithItsEnteredParametersComesBackInAGrid()
        {
            // Armed before LoadedGridExtPL, which blocks in the modal dialog until it closes.
            WhenShown<MqParamForm>(dialog =>
            {
                // Matches the exact type so editors deriving from TextEdit, such as lookups, are
                // skipped.
                TextEdit quantity = Find<TextEdit>(dialog, t => t.GetType() == typeof(TextEdit));
                // Focusing the editor and then the button lets the dialog commit the entered value
                // before OK.
                quantity.Focus();
                quantity.Text = "50";
                SimpleButton ok = Find<SimpleButton>(dialog, b => b.Name == "btnOK");
                ok.Focus();
                ok.PerformClick();
            });
            GridExtPL grid = DevExGridHelper.LoadedGridExtPL(Seed.ProductStockQuery);
            using (Host(grid))
            {
                Assert.Equal(new[] { "ProductCD", "ProductName", "TotalQty" }, grid.GridView1.VisibleColumns.Select(c => c.FieldName));
                Assert.Equal("P-001", grid.GridView1.GetRowCellValue(0, "ProductCD"));
                Assert.Equal(1, grid.GridView1.RowCount);
                // No wait form is left open and no message is shown after the load.
                Assert.Empty(Application.OpenForms.OfType<WaitForm1>());
                Assert.Empty(messages);
            }

            // Cancel: the caller's PL loads its query, the procedure with its parameters' defaults.
            WhenShown<MqParamForm>(dialog => Find<SimpleButton>(dialog, b => b.Name == "btnCancel").PerformClick());
            SqlParameterCollection parameters = null;
            // This overload loads with the caller's PL and form code; after Cancel the defaults
            // yield both stock rows.
            grid = DevExGridHelper.LoadedGridExtPL(ref parameters, "ProductStock", new Void_PL("ProductStock"), Form, null);
            using (Host(grid))
            {
                Assert.Equal(2, grid.GridView1.RowCount);
            }
        }

        /// <summary>
        /// The parameter dialog returns each value by parameter name and the display texts in
        /// order. It can reload another query's parameters and come back, and an empty date
        /// parameter returns the date it shows.
        /// </summary>
        [Fact]
        public void W19_TheParameterDialogHandsBackTheValuesAndTheirTexts()
        {
            using (var dialog = new MqParamForm("ProductStock"))
            {
                dialog.Show();
                Application.DoEvents();
                Find<SearchLookUpEdit>(dialog).EditValue = Kilogram;
                TextEdit quantity = Find<TextEdit>(dialog, t => t.GetType() == typeof(TextEdit));
                quantity.Focus();
                // A letter is refused: the dialog stays open with the editor.
                quantity.Text = "x";
                Assert.True(dialog.Visible && quantity.Visible);
                quantity.Text = "5";
                SimpleButton ok = Find<SimpleButton>(dialog, b => b.Name == "btnOK");
                ok.Focus();
                ok.PerformClick();

                Assert.Equal(Kilogram, dialog.SelectedParam["@UnitID_FK"]);
                Assert.Equal(5m, dialog.SelectedParam["@MinQty"]);
                // Texts are in parameter order: the lookup's display text, then the number as
                // typed.
                Assert.Equal(new[] { "Kilogram", "5" }, dialog.SelectedParamText);

                // The same dialog loads another query with lookups, then the first one again with its own lookup alone.
                dialog.QueryName = "LotEntry";
                // Loading calls the load handler directly after changing QueryName, as reopening
                // would.
                dialog.MqParamForm_Load(dialog, EventArgs.Empty);
                int shown = messages.Count;
                dialog.QueryName = "ProductStock";
                dialog.MqParamForm_Load(dialog, EventArgs.Empty);
                Assert.Equal(shown, messages.Count);
                // Switching back leaves only the ProductStock lookup's repository item, not also
                // the LotEntry ones, and raises no message.
                Assert.Equal(1, Find<DevExpress.XtraVerticalGrid.VGridControl>(dialog).RepositoryItems.Count);
            }

            // A date parameter left empty hands back the date the dialog shows.
            Guid since = Guid.NewGuid();
            // Adds a temporary @Since date parameter to ProductStock's metadata; the finally block
            // deletes it.
            Scalar("INSERT INTO MetaColumns (ColumnID, QueryID_FK, ColumnName, ColumnGroupID_FK, pOrder, pNumberFormatID_FK, pNumberFormat, pDataTypeID_FK) VALUES (@p0, @p1, '@Since', '6404F396-8F19-4DCF-B8B6-192935AC96EA', 2, 'DCB94EF6-5510-4503-AD2A-1C344A932EDE', 'd', '0F8986C3-AF00-4F17-B6C6-390C726A90E3')", since, Seed.ProductStockQuery);
            try
            {
                using (var dialog = new MqParamForm("ProductStock"))
                {
                    dialog.Show();
                    Application.DoEvents();
                    // OK with the date left untouched.
                    Find<SimpleButton>(dialog, b => b.Name == "btnOK").PerformClick();
                    Assert.Equal(DateTime.Today, ((DateTime)dialog.SelectedParam["@Since"]).Date);
                }
            }
            finally
            {
                Scalar("DELETE FROM MetaColumns WHERE ColumnID = @p0", since);
            }
        }

        /// <summary>
        /// The pivot lists the queries this user may read, and Refresh loads the chosen one,
        /// answering its parameter dialog with OK.
        /// </summary>
        [Fact]
        public void W20_ThePivotListsTheReadableQueriesAndLoadsTheChosenOne()
        {
            var pivot = new PivotExt("ReportQuery");
            using (Host(pivot))
            {
                LookUpEdit queries = Find<LookUpEdit>(pivot);
                DataView readable = ((DataTable)queries.Properties.DataSource).DefaultView;
                // The list order is the order the pivot's data source gives.
                Assert.Equal(new[] { "ProductLots", "Products", "ProductsReadOnly", "ProductStock" }, readable.Cast<DataRowView>().Select(r => (string)r["QueryName"]));

                queries.EditValue = readable.Cast<DataRowView>().Single(r => (string)r["QueryName"] == "ProductStock")["QueryID"];
                // Armed before Refresh, which shows the dialog modally.
                WhenShown<MqParamForm>(dialog => Find<SimpleButton>(dialog, b => b.Name == "btnOK").PerformClick());
                pivot.RefreshBarButton_ItemClick(null, null);

                Assert.Equal(new[] { "ProductCD", "ProductName", "TotalQty" }, pivot.PivotGridControl1.Fields.Cast<DevExpress.XtraPivotGrid.PivotGridField>().Select(f => f.FieldName));
                // With the default parameters both stock rows reach the pivot.
                Assert.Equal(2, ((DataView)pivot.PivotGridControl1.DataSource).Count);
            }
        }

        /// <summary>
        /// The chooser returns the chosen meta command's name and id, or in report mode the default
        /// report's name and query id.
        /// </summary>
        [Fact]
        public void W21_TheChooserHandsBackTheChosenMetaCommandOrReport()
        {
            WhenShown<MqChooser>(dialog =>
            {
                // The lookup's value is the query name, so setting it selects that command.
                Find<LookUpEdit>(dialog).EditValue = "ProductStock";
                Find<SimpleButton>(dialog, b => b.Name == "btnOK").PerformClick();
            });
            using (var chooser = new MqChooser { Mode = ChooserMode.MetaCommand })
            {
                Assert.Equal(DialogResult.OK, chooser.ShowDialog());
                Assert.Equal("ProductStock", chooser.QueryName);
                Assert.Equal(Seed.ProductStockQuery, chooser.QueryID);
            }

            // OK with the default selection, which in report mode is the ProductStock layout.
            WhenShown<MqChooser>(dialog => Find<SimpleButton>(dialog, b => b.Name == "btnOK").PerformClick());
            using (var chooser = new MqChooser { Mode = ChooserMode.ReportQuery })
            {
                Assert.Equal(DialogResult.OK, chooser.ShowDialog());
                Assert.Equal("Product stock (layout)", chooser.ReportName);
                Assert.Equal(Seed.ProductStockQuery, chooser.QueryID);
            }
        }

        /// <summary>
        /// Lookups show the session language's principal description and reload from their query.
        /// This holds for a standalone editor, a repository item editor, and a repository item used
        /// as a grid cell editor.
        /// </summary>
        [Fact]
        public void W22_LookupsShowTheSessionLanguageAndReloadFromTheirQuery()
        {
            var units = new MetaSearchLookUpEdit("LOV_Units");
            var society = new MetaRepositoryItemSearchEdit();
            // The repository item is built from its meta query; its data source holds two options.
            society.Properties.InitMetaQuery("LOV_LocalOption_DefaultSociety");
            // The repository item as a grid column's editor, as well as inside its own editor.
            var unitOfRow = new MetaRepositoryItemSearchLookUpEdit();
            unitOfRow.InitMetaQuery("LOV_Units");
            var rows = new DataTable();
            rows.Columns.Add("UnitID_FK", typeof(Guid));
            rows.Rows.Add(Kilogram);
            var grid = new GridControl();
            var view = new GridView(grid);
            grid.MainView = view;
            grid.RepositoryItems.Add(unitOfRow);
            grid.DataSource = rows;
            var panel = new Panel();
            panel.Controls.Add(grid);
            panel.Controls.Add(units);
            panel.Controls.Add(society);
            using (Host(panel))
            {
                // The principal description (AppOption.DescriptionColumnIndex 2) is shown, not the alternative one.
                Assert.Equal(new[] { "UnitID", "UnitCD", "Value_PRM" }, units.Properties.View.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Select(c => c.FieldName));
                units.EditValue = Kilogram;
                Assert.Equal("Kilogram", units.Text);
                Assert.Equal(2, ((DataTable)society.Properties.DataSource).Rows.Count);

                // A temporary value in the units list, deleted in the finally block; Reload must
                // bring it into the popup.
                Scalar("INSERT INTO ListValues (ListValueID, ListID_FK, ValueCd, Value_PRM, Value_ALT, Sequence) VALUES (@p0, '438685AC-01DD-5926-8ADA-F6F21B7D9B88', N'G', N'Gram', N'Gramme', 4)", Guid.NewGuid());
                try
                {
                    units.ShowPopup();
                    // Single fails if the popup form is missing or open twice.
                    MetaPopUpSearchLookupEdit popup = Application.OpenForms.OfType<MetaPopUpSearchLookupEdit>().Single();
                    Find<SimpleButton>(popup, b => b.Text == "Reload").PerformClick();
                    Assert.Equal(4, ((GridView)Find<GridControl>(popup).MainView).RowCount);
                    units.ClosePopup();

                    // Attached now so the cell editor opens from this repository item.
                    view.Columns["UnitID_FK"].ColumnEdit = unitOfRow;
                    view.FocusedColumn = view.Columns["UnitID_FK"];
                    view.ShowEditor();
                    var cell = Assert.IsType<MetaRepositoryItemSearchEdit>(view.ActiveEditor);
                    cell.ShowPopup();
                    // Only the visible popup counts, as the one from the standalone editor may
                    // still exist hidden.
                    popup = Application.OpenForms.OfType<MetaPopUpSearchLookupEdit>().Single(f => f.Visible);
                    Find<SimpleButton>(popup, b => b.Text == "Reload").PerformClick();
                    Assert.Equal(4, ((GridView)Find<GridControl>(popup).MainView).RowCount);
                    cell.ClosePopup();
                    view.CloseEditor();
                }
                finally
                {
                    // Removes the temporary value even when an assertion fails, so the unit list
                    // keeps its seeded rows.
                    Scalar("DELETE FROM ListValues WHERE ValueCd = N'G'");
                }
            }
        }
    }
}
