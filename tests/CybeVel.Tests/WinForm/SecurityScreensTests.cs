/*
 * End-to-end xUnit tests that drive the security tree controls and the explorer tree as a user
 * would. Each test docks a tree in an MDI parent form and simulates a click on a node, then reads
 * or edits the detail grid that the click places in the MDI child panel. Results are checked in
 * the database with direct ADO.NET queries. The constructor connects the database fixture,
 * replaces the message box with a recorder and rebuilds the session's access tables. Dispose puts
 * back the message hook, the four access tables and the two access lists captured at construction.
 * Tests that change rows undo them in finally blocks, on the main database and, where they touched
 * it, on the bypass connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Microsoft.Data.SqlClient;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.CoreSDK;
using SystemBOXSDK.PL.MetaSDK;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // The security editors and the explorer tree, hosted as the example hosts them: the tree in
    // an MDI parent form, its detail grid put into the MDI child named like PanelName. Seed: CybeVel.CommonExt/sql/40_security.sql.
    [Collection("Database")]
    public class SecurityScreensTests : IDisposable
    {
        /// <summary>
        /// Name of the MDI child form. Each tree gets it as PanelName so its detail grid lands in
        /// that form, which is where Detail() looks for it.
        /// </summary>
        const string Panel = "SecurityPanel";
        /// <summary>
        /// Fixed keys of rows that the tests look up, compare against or restore by id.
        /// </summary>
        static readonly Guid StatusList = new Guid("6D3EA8D6-9630-5E35-BE1B-9670C3DF3E8B");
        static readonly Guid Active = new Guid("FCB8646D-3822-5C2D-896A-D2618EC05C69");
        static readonly Guid JDoeOnActive = new Guid("1898D385-DB96-50D4-B29D-E223113FC0FC");
        static readonly Guid ProductsAllowCreate = new Guid("7153171D-5065-5DEA-93C0-2DFC52C4C2FD");
        static readonly Guid Lot2001 = new Guid("D9776C05-046E-597B-9456-E63D2B36377A");

        readonly DatabaseFixture db;
        readonly Form main;
        readonly XtraForm panel;
        /// <summary>
        /// Text of every message box raised during a test, filled by the hook set in the
        /// constructor, so tests can assert on what was said instead of showing dialogs.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this holds the hook as it was
        /// before the constructor replaces it, and Dispose can put it back.
        /// </summary>
        readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;
        /// <summary>
        /// The session's access tables as they stand before the constructor regenerates security.
        /// Dispose assigns them back by index, so the order here must match the order of the
        /// assignments there.
        /// </summary>
        readonly DataTable[] access = { AppManager.MetaColumnAccess, AppManager.DataFieldAccess, AppManager.DataSubjectAccess, AppManager.GroupListAccess };
        /// <summary>
        /// Same capture for the two access lists; index 0 is the site list and index 1 the society
        /// list, as Dispose expects.
        /// </summary>
        readonly string[] lists = { AppManager.SiteAccessList, AppManager.SocietyAccessList };

        public SecurityScreensTests(DatabaseFixture db)
        {
            this.db = db;
            db.Connect();
            // Every message is recorded and answered OK, so code that would wait on a dialog runs
            // straight through.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
            // The session's access tables, as after log-in (the secured grids and trees read them).
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.LanguageId);
            // The main form must be an MDI container before the panel can take it as MdiParent.
            // Both are shown so that the hosted controls get handles and layout.
            main = new Form { IsMdiContainer = true, Size = new Size(1000, 700) };
            main.Show();
            panel = new XtraForm { Name = Panel, MdiParent = main };
            panel.Show();
        }

        public void Dispose()
        {
            // Disposing the main form disposes the trees hosted in its Controls along with it.
            main.Dispose();
            MessageWindow.Answer = answer;
            AppManager.MetaColumnAccess = access[0];
            AppManager.DataFieldAccess = access[1];
            AppManager.DataSubjectAccess = access[2];
            AppManager.GroupListAccess = access[3];
            AppManager.SiteAccessList = lists[0];
            AppManager.SocietyAccessList = lists[1];
            db.Connect();
        }

        /// <summary>The tree control docked at the left of the MDI parent, loaded as when it is shown.</summary>
        T Host<T>(T tree) where T : Control
        {
            // Docking with a fixed width gives the tree a visible area, so its nodes get bounds
            // that ClickOn can measure. DoEvents lets pending load and layout messages run before
            // the tree is used.
            tree.Dock = DockStyle.Left;
            tree.Width = 300;
            main.Controls.Add(tree);
            Application.DoEvents();
            return tree;
        }

        /// <summary>A user's click on the text of a node (the tree list shows its nodes through a TreeView).</summary>
        static MouseEventArgs ClickOn(TreeList tree, TreeListNode node, MouseButtons button = MouseButtons.Left)
        {
            // The node is focused, then its shown TreeView node is scrolled into view before
            // Bounds is read, because the bounds of a node scrolled out of view lie outside the
            // visible area.
            tree.FocusedNode = node;
            TreeView view = tree.Controls.OfType<TreeView>().First();
            // First throws if no shown node has this node as its Tag.
            TreeNode shown = All(view.Nodes).First(n => n.Tag == node);
            shown.EnsureVisible();
            // The point sits 2 pixels inside the left edge of the node's text, at mid-height, and
            // is mapped from TreeView to tree coordinates through screen coordinates. For example,
            // bounds (40, 20) with height 16 give (42, 28) in view coordinates.
            Point p = tree.PointToClient(view.PointToScreen(new Point(shown.Bounds.X + 2, shown.Bounds.Y + shown.Bounds.Height / 2)));
            return new MouseEventArgs(button, 1, p.X, p.Y, 0);
        }

        /// <summary>A user's right click on the first cell of a row of a grid view (each view is shown by a DataGridView).</summary>
        static MouseEventArgs RightClickOn(GridExtPL grid, GridView view, int row)
        {
            // Each DataGridView inside the grid control is tried in turn. A point 3 pixels into
            // column 0 of the row is mapped into grid-control coordinates, for example cell (0,
            // 44) with height 22 gives (3, 55). The point is accepted only if the view's own hit
            // test puts it on a row cell with that row handle.
            foreach (DataGridView shown in Controls(grid.GridControl1).OfType<DataGridView>())
            {
                Rectangle cell = shown.GetCellDisplayRectangle(0, row, false);
                Point p = grid.GridControl1.PointToClient(shown.PointToScreen(new Point(cell.X + 3, cell.Y + cell.Height / 2)));
                var hit = (DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo)view.CalcHitInfo(p);
                if (hit.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowCell && hit.RowHandle == row)
                {
                    return new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0);
                }
            }
            // Reached when no shown grid puts that row under the point, such as a row scrolled out
            // of view.
            throw new InvalidOperationException("row not shown");
        }

        /// <summary>
        /// Depth-first, parent before children, over every nested control; it finds the
        /// DataGridViews inside the grid control at any depth.
        /// </summary>
        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        /// <summary>
        /// The same depth-first walk over TreeView nodes, so ClickOn can match a node at any level.
        /// </summary>
        static IEnumerable<TreeNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in All(n.Nodes)) yield return c;
            }
        }

        static TreeListNode Node(TreeList tree, string column, string value)
        {
            TreeListNode found = null;
            // found is set only on the first match in depth-first order, so a later node with the
            // same value never replaces it. The result is null when no node matches.
            void Walk(IEnumerable<TreeListNode> nodes) { foreach (TreeListNode n in nodes) { if (found == null && Convert.ToString(n.GetValue(column)) == value) found = n; Walk(n.Nodes); } }
            Walk(tree.Nodes);
            return found;
        }

        /// <summary>
        /// Pumps messages so that a grid created by a click is added to the panel. It then returns
        /// the panel's only GridExtPL, or null if there is none; SingleOrDefault throws if there
        /// are two.
        /// </summary>
        GridExtPL Detail()
        {
            Application.DoEvents();
            return panel.Controls.OfType<GridExtPL>().SingleOrDefault();
        }

        /// <summary>
        /// Opens its own connection for each call, and Fill opens and closes it, so each check
        /// reads committed data apart from the screens' connections.
        /// </summary>
        static DataTable Query(string connectionString, string sql)
        {
            using (SqlConnection cn = new SqlConnection(connectionString))
            using (SqlDataAdapter da = new SqlDataAdapter(sql, cn))
            {
                DataTable t = new DataTable();
                da.Fill(t);
                return t;
            }
        }

        [Fact]
        public void ListValueRightsAreEditedInTheirPanelSavedAndReadBackFromTheirXmlExport()
        {
            // A unique name under the temp folder keeps repeated runs from sharing the export
            // file; the finally block deletes it.
            string file = Path.Combine(Path.GetTempPath(), "gccts-" + Guid.NewGuid() + ".xml");
            try
            {
                var tree = Host(new SecurityListGCCTSControl("SecurityGCCTSListTree") { KeyFieldName = "ListID", ParentFieldName = "ParentListID", PanelName = Panel });
                // The roots are expected in the order STATUS, then UNITS, so Nodes[0] below is
                // STATUS.
                Assert.Equal(new[] { "STATUS", "UNITS" }, tree.TreeList1.Nodes.Select(n => (string)n.GetValue("ListCD")));

                tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, tree.TreeList1.Nodes[0]));
                GridExtPL grid = Detail();
                Assert.Equal(new[] { "ACTIVE", "CLOSED" }, grid.PL.MetaDataTable.Rows.Cast<DataRow>().Select(r => (string)r["ValueCd"]));

                // jdoe's rights on ACTIVE, in the detail view: clearing one right clears AllowAll.
                grid.GridView1.ExpandMasterRow(0);
                // GetDetailView(0, 0) is the first relation of master row 0 (ACTIVE). It exists
                // only after ExpandMasterRow, and it is focused as a user's edit in that view
                // would leave it.
                GridView rights = (GridView)grid.GridView1.GetDetailView(0, 0);
                grid.GridControl1.FocusedView = rights;
                // Starting from all five rights true, the state the finally block restores,
                // clearing AllowDelete is expected to leave AllowRead true and AllowAll false. The
                // saved row checks exactly that.
                rights.SetRowCellValue(0, "AllowDelete", false);
                DataRow right = rights.GetDataRow(0);
                Assert.False((bool)right["AllowAll"]);
                Assert.True(grid.SaveCommand());
                DataRow saved = Query(AppManager.ConnectionString, "SELECT AllowAll, AllowRead, AllowDelete FROM MetaUserListValues WHERE UserListValueID = '" + JDoeOnActive + "'").Rows[0];
                // The expected values follow the column order of the SELECT: AllowAll, AllowRead,
                // AllowDelete.
                Assert.Equal(new object[] { false, true, false }, saved.ItemArray);

                // The value and its rights go to the master database from the menu of the rights view.
                grid.GridControl1_MouseClick(grid.GridControl1, RightClickOn(grid, rights, 0));
                // The right click makes the grid build its menu for the rights view. The item is
                // found by its exact caption, which includes the master database name, and Single
                // fails if the item is missing or repeated.
                grid.GridContextMenu.Items.Cast<DXMenuItem>().Single(i => i.Caption == "Export GCCTS Security to " + AppManager.ExportToMasterDB).GenerateClickEvent();
                // Reading through the bypass connection shows that the master database copy now
                // carries the cleared AllowDelete.
                Assert.Equal(false, Query(AppManager.ByPassConnectionString, "SELECT AllowDelete FROM MetaUserListValues WHERE UserListValueID = '" + JDoeOnActive + "'").Rows[0][0]);

                // The XML export of the value (with its rights) puts them back once they are changed again.
                Assert.True(ListValues_PL.ExportListValuesGCCTS(file, Active));
                // AllowRead is set to 0 directly in SQL between the export and the import, so
                // reading true afterwards shows that the import wrote the exported value.
                Execute("UPDATE MetaUserListValues SET AllowRead = 0 WHERE UserListValueID = '" + JDoeOnActive + "'");
                Assert.True(ListValues_PL.ImportListValuesGCCTS(file));
                Assert.Equal(true, Query(AppManager.ConnectionString, "SELECT AllowRead FROM MetaUserListValues WHERE UserListValueID = '" + JDoeOnActive + "'").Rows[0][0]);
                // Exactly one message is expected across the save, the menu export, the XML export
                // and the import.
                Assert.Equal(new[] { "Export GCCTS Successful" }, messages);
            }
            finally
            {
                File.Delete(file);
                // Both databases get the row back with every right set, the state that the edit at
                // the start of this test starts from.
                Execute("UPDATE MetaUserListValues SET AllowAll = 1, AllowCreate = 1, AllowRead = 1, AllowUpdate = 1, AllowDelete = 1 WHERE UserListValueID = '" + JDoeOnActive + "'");
                Execute("UPDATE MetaUserListValues SET AllowAll = 1, AllowCreate = 1, AllowRead = 1, AllowUpdate = 1, AllowDelete = 1 WHERE UserListValueID = '" + JDoeOnActive + "'", AppManager.ByPassConnectionString);
            }
        }

        [Fact]
        public void ANewListValueBelongsToItsListAndANewUserRightGrantsOnlyWhatIsTicked()
        {
            var tree = Host(new SecurityListGCCTSControl("SecurityGCCTSListTree") { KeyFieldName = "ListID", ParentFieldName = "ParentListID", PanelName = Panel });
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, tree.TreeList1.Nodes[0]));
            GridExtPL grid = Detail();
            GridView values = grid.GridView1;
            // Each field name appears once among the master view's columns; Distinct equals the
            // full list only when there are no duplicates.
            Assert.Equal(values.Columns.Select(c => c.FieldName).Distinct(), values.Columns.Select(c => c.FieldName));
            try
            {
                // The administrator's right on ACTIVE, with only AllowRead ticked.
                values.ExpandMasterRow(0);
                GridView rights = (GridView)values.GetDetailView(0, 0);
                grid.GridControl1.FocusedView = rights;
                // A new right row starts with all five flags false, so nothing is granted unless
                // it is ticked.
                rights.AddNewRow();
                DataRow right = rights.GetFocusedDataRow();
                Assert.Equal(new object[] { false, false, false, false, false }, new[] { "AllowAll", "AllowCreate", "AllowRead", "AllowUpdate", "AllowDelete" }.Select(c => right[c]));
                // The user and a single tick are set, and UpdateCurrentRow commits the row before
                // focus moves to the master view.
                rights.SetRowCellValue(rights.FocusedRowHandle, "UserID_FK", IdRepository.USER_SQL_SYSTEMBOXADMIN);
                rights.SetRowCellValue(rights.FocusedRowHandle, "AllowRead", true);
                rights.UpdateCurrentRow();

                grid.GridControl1.FocusedView = values;
                // The new value gets no list key from the test. The save must fill it from the
                // clicked list, which is checked against StatusList below.
                values.AddNewRow();
                values.SetRowCellValue(values.FocusedRowHandle, "ValueCd", "E2E");
                Assert.True(grid.SaveCommand());

                Assert.Equal(StatusList, Query(AppManager.ConnectionString, "SELECT ListID_FK FROM ListValues WHERE ValueCd = 'E2E'").Rows[0][0]);
                DataRow saved = Query(AppManager.ConnectionString, "SELECT AllowAll, AllowCreate, AllowRead, AllowUpdate, AllowDelete FROM MetaUserListValues WHERE ListValueID_FK = '" + Active + "' AND UserID_FK = '" + IdRepository.USER_SQL_SYSTEMBOXADMIN + "'").Rows[0];
                // Only AllowRead is true: one right out of four leaves AllowAll false.
                Assert.Equal(new object[] { false, false, true, false, false }, saved.ItemArray);
            }
            finally
            {
                // Cleanup goes by code and by the administrator's key on ACTIVE, because the new
                // rows' ids are not known to the test.
                Execute("DELETE FROM ListValues WHERE ValueCd = 'E2E'");
                Execute("DELETE FROM MetaUserListValues WHERE ListValueID_FK = '" + Active + "' AND UserID_FK = '" + IdRepository.USER_SQL_SYSTEMBOXADMIN + "'");
            }
        }

        [Fact]
        public void ANewSocietyRightGetsItsDefaultsAndAllowAllFollowsTheFourRights()
        {
            var tree = Host(new SecuritySocietyControl("SecuritySocietyTree") { KeyFieldName = "SocietyId", ParentFieldName = "ParentSocietyId", PanelName = Panel });
            // The node is found by its code; the new row is expected to take that society's id as
            // SocietyID_FK.
            TreeListNode europe = Node(tree.TreeList1, "SocietyCD", "SOC02");
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, europe));
            GridView view = Detail().GridView1;

            view.AddNewRow();
            int row = view.FocusedRowHandle;
            DataRow added = view.GetFocusedDataRow();
            Assert.Equal(Seed.Society2, added["SocietyID_FK"]);
            Assert.Equal(new object[] { false, false, false, false, false }, new[] { "AllowAll", "AllowCreate", "AllowRead", "AllowUpdate", "AllowDelete" }.Select(c => added[c]));

            // Ticking the four single rights one by one is expected to set AllowAll. Clearing
            // AllowAll then clears them again, as the check on AllowRead shows.
            foreach (string single in new[] { "AllowCreate", "AllowRead", "AllowUpdate", "AllowDelete" })
            {
                view.SetRowCellValue(row, single, true);
            }
            Assert.True((bool)added["AllowAll"]);
            view.SetRowCellValue(row, "AllowAll", false);
            Assert.False((bool)added["AllowRead"]);
            // Cancelling drops the unsaved new row, so nothing is left to clean up.
            view.CancelUpdateCurrentRow();
        }

        [Fact]
        public void AControlPropertyIsExportedToTheMasterDatabaseFromTheGridMenu()
        {
            // The property is deleted from the master database first, so the single-row check at
            // the end proves that the export wrote it.
            Execute("DELETE FROM MetaControlProperties WHERE ControlPropID = '" + ProductsAllowCreate + "'", AppManager.ByPassConnectionString);
            var tree = Host(new SecurityMenuControl("SecurityMenuTree") { KeyFieldName = "ControlID", ParentFieldName = "ParentControlID_FK", PanelName = Panel });
            // The click on MQ_90001 is expected to title the panel after the control and list its
            // properties in the detail grid.
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, Node(tree.TreeList1, "ControlCD", "MQ_90001")));
            GridExtPL grid = Detail();
            Assert.Equal("Products", panel.Text);
            // Focuses the row whose key is ProductsAllowCreate. The null-conditional skips handles
            // without a data row, and First throws if the row isn't loaded.
            grid.GridView1.FocusedRowHandle = Enumerable.Range(0, grid.GridView1.RowCount).First(h => Equals(grid.GridView1.GetDataRow(h)?["ControlPropID"], ProductsAllowCreate));

            // An empty hit info points at no element, so the main view's menu is built. The export
            // item is matched only by the end of its caption.
            grid.DoShowMainViewMenu(new DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo());
            DXMenuItem export = grid.GridContextMenu.Items.Cast<DXMenuItem>().Single(i => i.Caption.EndsWith(" to " + AppManager.ExportToMasterDB));
            export.GenerateClickEvent();

            // Single fails unless exactly one row with that key now exists in the master database.
            Assert.Single(Query(AppManager.ByPassConnectionString, "SELECT Property FROM MetaControlProperties WHERE ControlPropID = '" + ProductsAllowCreate + "'").Rows);
            Assert.Contains("Export Subject Security successful", messages);
        }

        /// <summary>
        /// Runs one statement on the main database unless another connection string is given. The
        /// connection is opened and disposed per call, so each change is committed on its own.
        /// </summary>
        static void Execute(string sql, string connectionString = null)
        {
            using (SqlConnection cn = new SqlConnection(connectionString ?? AppManager.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void EachLevelOfTheSpecificationTreeOpensItsOwnDetail()
        {
            var tree = Host(new SecurityListControl("SecuritySpecificationTree") { KeyFieldName = "SpecKey", ParentFieldName = "ParentKey", PanelName = Panel });
            // Each code names one level of the tree and the query its click must load; every level
            // is expected to load exactly one row.
            var expected = new Dictionary<string, string> { { "SPEC-001", "Specification" }, { "A", "SpecificationRevision" }, { "VALUES", "SpecificationValue" }, { "ATTRIBUTES", "SpecificationAttribute" }, { "TESTS", "SpecTestRevTest" } };
            foreach (var level in expected)
            {
                tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, Node(tree.TreeList1, "SpecCD", level.Key)));
                GridExtPL grid = Detail();
                Assert.Equal(level.Value, grid.PL.QueryName);
                Assert.Equal(1, grid.PL.MetaDataTable.Rows.Count);
            }

            // A right click on a root node offers the tree's own menu.
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, tree.TreeList1.Nodes[0], MouseButtons.Right));
            // A right click on a root brings up the tree's own menu, not a detail grid; the
            // captions are compared in order.
            Assert.Equal(new[] { "Reload Data", "Export to Excel" }, tree.TreeContextMenu.Items.Cast<DXMenuItem>().Select(i => i.Caption));

            // A column with a standard number format is shown as a number.
            const string specCD = "90D36519-67F9-5673-8817-CE81BAE7C9AB";
            // The format is changed in the database before a second tree is hosted, and the
            // freshly hosted tree is expected to show the column as numeric. The finally block
            // clears both fields.
            Execute("UPDATE MetaColumns SET pNumberFormatID_FK = '" + IdRepository.META_NUMBERFORMAT_STANDARD + "', pNumberFormat = 'n0' WHERE ColumnID = '" + specCD + "'");
            try
            {
                var formatted = Host(new SecurityListControl("SecuritySpecificationTree") { KeyFieldName = "SpecKey", ParentFieldName = "ParentKey", PanelName = Panel });
                Assert.Equal(DevExpress.Utils.FormatType.Numeric, formatted.TreeList1.Columns["SpecCD"].Format.FormatType);
            }
            finally
            {
                Execute("UPDATE MetaColumns SET pNumberFormatID_FK = NULL, pNumberFormat = NULL WHERE ColumnID = '" + specCD + "'");
            }
        }

        [Fact]
        public void ANewSpecificationValueIsSavedUnderItsSpecificationAndShownAgain()
        {
            var tree = Host(new SecurityListControl("SecuritySpecificationTree") { KeyFieldName = "SpecKey", ParentFieldName = "ParentKey", PanelName = Panel });
            TreeListNode values = Node(tree.TreeList1, "SpecCD", "VALUES");
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, values));
            GridView view = Detail().GridView1;
            try
            {
                // Only the text is set. The clicked VALUES node is expected to supply the
                // specification it belongs to.
                view.AddNewRow();
                view.SetRowCellValue(view.FocusedRowHandle, "Value", "E2E value");
                Assert.True(Detail().SaveCommand());

                // Clicking the same node again reloads the detail, so finding the value shows that
                // the save reached the database.
                tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, values));
                Assert.Contains("E2E value", Detail().PL.MetaDataTable.Rows.Cast<DataRow>().Select(r => r["Value"]));
            }
            finally
            {
                Execute("DELETE FROM SpecificationValues WHERE Value = 'E2E value'");
            }
        }

        [Fact]
        public void ANodeWithoutDetailGivesAGridWithoutData()
        {
            // The list-value editor over a tree with levels: only root nodes have a detail query.
            var tree = Host(new SecurityListGCCTSControl("SecurityMenuTree") { KeyFieldName = "ControlID", ParentFieldName = "ParentControlID_FK", PanelName = Panel });
            // The grid is still created for a node that has no detail, but with a null PL, and the
            // recorder holds the notice.
            tree.TreeList1_MouseClick(tree.TreeList1, ClickOn(tree.TreeList1, Node(tree.TreeList1, "ControlCD", "MQ_90001")));
            GridExtPL grid = Detail();
            Assert.Null(grid.PL);
            Assert.Contains("PL process layer not set", messages);
        }

        [Fact]
        public void ImportingAFileThatIsNotAnExportChangesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), "bad-" + Guid.NewGuid() + ".xml");
            // The file holds bare text, not XML, so the import throws an XmlException. The row
            // counts taken before and after show that nothing was inserted first.
            File.WriteAllText(file, "MetaControlProps");
            string xls = Path.ChangeExtension(file, ".xls");
            try
            {
                int before = Query(AppManager.ConnectionString, "SELECT ControlPropID FROM MetaControlProperties").Rows.Count;
                Assert.ThrowsAny<System.Xml.XmlException>(() => MetaControlProps_PL.ImportMetaControlProps(file));
                Assert.Equal(before, Query(AppManager.ConnectionString, "SELECT ControlPropID FROM MetaControlProperties").Rows.Count);

                // The list-value tree's Excel export is XML too, but no list values: the import says it did nothing.
                Host(new SecurityListGCCTSControl("SecurityGCCTSListTree") { KeyFieldName = "ListID", ParentFieldName = "ParentListID", PanelName = Panel }).TreeList1.ExportToXls(xls);
                Assert.False(ListValues_PL.ImportListValuesGCCTS(xls));
                Assert.False(MetaControlProps_PL.ImportMetaControlProps(xls));
            }
            finally
            {
                File.Delete(file);
                File.Delete(xls);
            }
        }

        [Fact]
        public void TheExplorerMergesItsChildQueryFiltersBySecurityAndOpensANodeInItsPanel()
        {
            // The live profile table; rows removed from it below change what the explorer loads,
            // and the finally block regenerates it.
            DataTable profile = SecurityProfiler_PL.SecurityProfileDS.Tables["DataSubjectSecurity"];
            var explorer = Host(new ExplorerTreeList("ExplorerProducts", true) { KeyFieldName = "KeyID", ParentFieldName = "ParentID", PL = new Void_PL("Products"), PanelName = Panel });
            TreeList tree = (TreeList)explorer.Controls[0];
            try
            {
                // The menu offers the "last N days" entries of the access rows; with all data, the products have their
                // lots below them.
                explorer.LoadContextMenu();
                // Skip(2) passes over the first two menu items. The rest are the date-range
                // entries in order, and clicking the last one loads all data.
                Assert.Equal(new[] { "Last 7 days", "Last 30 days", "All data" }, explorer.TreeContextMenu.Items.Cast<DXMenuItem>().Skip(2).Select(i => i.Caption));
                explorer.TreeContextMenu.Items.Cast<DXMenuItem>().Last().GenerateClickEvent();
                Assert.Equal(new[] { "P-001", "P-002" }, tree.Nodes.Select(n => (string)n.GetValue("Code")));
                Assert.Equal(new[] { "L-1001", "L-1002" }, tree.Nodes[0].Nodes.Select(n => (string)n.GetValue("Code")));

                // Lots changed from tomorrow on: none (the products stay).
                explorer.fromDate = DateTime.Now.AddDays(1).ToString(AppOption.SQLdateformat);
                explorer.ReloadTree();
                Assert.Equal(2, tree.Nodes.Count);
                Assert.All(tree.Nodes, n => Assert.False(n.HasChildren));
                explorer.fromDate = null;
                explorer.ReloadTree();

                // Clicking the second lot of P-001 sets the breadcrumb to the codes joined by '>'.
                // Clicking P-002 opens its detail in the panel, titled with its code and holding
                // only its row.
                explorer.ExplorerTreeList_MouseClick(tree, ClickOn(tree, tree.Nodes[0].Nodes[1]));
                Assert.Equal("P-001>L-1002", explorer.BreadCrumbText);
                explorer.ExplorerTreeList_MouseClick(tree, ClickOn(tree, tree.Nodes[1]));
                Assert.Equal("P-002", panel.Text);
                Assert.Equal("P-002", Detail().PL.MetaDataTable.Rows.Cast<DataRow>().Single()["ProductCD"]);

                // The node is focused by key, and the focused node must then be the lot L-2001.
                explorer.SetFocusOnNode(Lot2001);
                Assert.Equal("L-2001", tree.FocusedNode.GetValue("Code"));

                // Without AllowExecute on the lots' control, a reload leaves only the products.
                foreach (DataRow r in profile.Select("ControlCD = 'MQ_90002' AND Property = 'AllowExecute'")) profile.Rows.Remove(r);
                explorer.ReloadTree();
                Assert.Equal(2, tree.Nodes.Count);
                Assert.All(tree.Nodes, n => Assert.False(n.HasChildren));
            }
            finally
            {
                // Regenerating restores the removed profile rows for the tests that follow.
                SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.LanguageId);
            }
        }
    
        [Fact]
        public void AnExplorerLeftEmptyByItsSecurityShowsItsRowsAgainAfterAReload()
        {
            DataTable profile = SecurityProfiler_PL.SecurityProfileDS.Tables["DataSubjectSecurity"];
            // Removing AllowExecute for the MQ_9000 controls before the tree is hosted leaves its
            // first load empty.
            foreach (DataRow r in profile.Select("Property = 'AllowExecute' AND ControlCD LIKE 'MQ_9000%'")) profile.Rows.Remove(r);
            var explorer = Host(new ExplorerTreeList("ExplorerProducts", true) { KeyFieldName = "KeyID", ParentFieldName = "ParentID", PL = new Void_PL("Products"), PanelName = Panel });
            TreeList tree = (TreeList)explorer.Controls[0];
            Assert.Equal(0, tree.Nodes.Count);
            // Enter on the empty tree, with no focused node, opens nothing.
            explorer.ExplorerTreeList_KeyUp(tree, new KeyEventArgs(Keys.Return));

            // Regenerating the profile and reloading the same control brings back both product
            // roots, in the tree list and in its TreeView.
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.LanguageId);
            explorer.ReloadTree();
            Assert.Equal(2, tree.Nodes.Count);
            Assert.Equal(2, tree.Controls.OfType<TreeView>().First().Nodes.Count);
        }
    }
}
