/*
 * Saves rows of a MetaDataTable back to the live test database through ApplyChanges. Each test
 * inserts a row under a fresh Guid, updates it through one loaded copy, then edits the same row in
 * a second copy loaded before that update, and finally deletes the row so the seed data is left as
 * it was. Products rows go through the command builder, and the stale save is expected to throw
 * DBConcurrencyException. ProductLots rows go through procedures and are saved with
 * ApplyChanges(true), where the stale row is expected to be flagged with errors while other rows
 * still save.
 */
using System;
using System.Data;
using CybeVel.CommonExt;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Saving a table back, through SqlCommandBuilder commands (Products, CUD child) and
    // through the CREATE/UPDATE/DELETE procedures (ProductLots); a stale row version is refused.
    [Collection("Database")]
    public class ApplyChangesTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Connect puts the static session back to
        /// the administrator before every test, whatever an earlier test left in it.
        /// </summary>
        public ApplyChangesTests(DatabaseFixture db)
        {
            db.Connect();
        }

        /// <summary>
        /// Each call returns a separate, freshly filled copy, so two copies taken at different
        /// moments hold different row versions. The stale-edit checks rely on this.
        /// </summary>
        private static MetaDataTable Load(string queryName)
        {
            var table = new MetaDataTable();
            table.FillBusinessApplicationData(queryName);
            return table;
        }

        [Fact]
        public void InsertsUpdatesAndDeletesThroughTheCommandBuilder()
        {
            // A new Guid keeps the test row apart from the seed rows and from rows of earlier
            // runs.
            Guid id = Guid.NewGuid();
            MetaDataTable table = Load("Products");
            int updated = 0;
            // Counts the row-updated events, so the assertion below can check that a single insert
            // raises exactly one.
            table.OnRowUpdated += (s, e) => updated++;

            DataRow row = table.NewRow();
            row["ProductID"] = id;
            row["ProductCD"] = "T-100";
            row["ProductName"] = "Sugar";
            table.Rows.Add(row);
            // ApplyChanges returns the number of rows written; here that is the one added row.
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Equal(1, updated);
            // The creator audit column must hold the fixture's login, which no line above sets on
            // the row.
            Assert.Equal("sbxadmin", MetaCommand.GetDataById("Products", id)["Crtd_UId"]);

            // Loaded after the insert but before the update, so this copy keeps the row version
            // from the insert.
            MetaDataTable other = Load("Products");

            table.Rows.Find(id)["ProductName"] = "Brown sugar";
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Equal("Brown sugar", MetaCommand.GetDataById("Products", id)["ProductName"]);

            // The second copy still holds the first row version.
            other.Rows.Find(id)["ProductName"] = "White sugar";
            // The save from table changed the stored version, so the edit from other is refused
            // and the stored name stays "Brown sugar".
            Assert.Throws<DBConcurrencyException>(() => other.ApplyChanges(false));
            Assert.Equal("Brown sugar", MetaCommand.GetDataById("Products", id)["ProductName"]);

            // Deleting the row through the up-to-date copy also removes the test data.
            table.Rows.Find(id).Delete();
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Null(MetaCommand.GetDataById("Products", id));
        }

        [Fact]
        public void InsertsUpdatesAndDeletesThroughTheProcedures()
        {
            Guid id = Guid.NewGuid();
            // ProductLots is the definition whose changes are written through its procedures.
            MetaDataTable table = Load("ProductLots");

            DataRow row = table.NewRow();
            row["LotID"] = id;
            // The lot points at a seeded product, which its foreign key needs.
            row["ProductID_FK"] = Seed.Milk;
            row["LotCD"] = "T-200";
            row["Qty"] = 5m;
            table.Rows.Add(row);
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Equal(5m, MetaCommand.GetDataById("ProductLots", id)["Qty"]);

            MetaDataTable other = Load("ProductLots");

            table.Rows.Find(id)["Qty"] = 7m;
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Equal(7m, MetaCommand.GetDataById("ProductLots", id)["Qty"]);

            DataRow stale = other.Rows.Find(id);
            stale["Qty"] = 9m;
            // With true the refusal is not thrown: zero rows are counted, and the stale row is
            // flagged through HasErrors.
            Assert.Equal(0, other.ApplyChanges(true));
            Assert.True(stale.HasErrors);
            Assert.Equal(7m, MetaCommand.GetDataById("ProductLots", id)["Qty"]);

            // Saved beside a refused row, a new lot is written; the refused row keeps its edit.
            Guid added = Guid.NewGuid();
            // The new row is added to the same copy that still holds the refused, Modified row, so
            // the next save carries both rows.
            row = other.NewRow();
            row["LotID"] = added;
            row["ProductID_FK"] = Seed.Milk;
            row["LotCD"] = "T-201";
            row["Qty"] = 1m;
            other.Rows.Add(row);
            // Only the new lot is counted as written, and the refused row stays Modified with its
            // edited quantity of 9.
            Assert.Equal(1, other.ApplyChanges(true));
            Assert.Equal(1m, MetaCommand.GetDataById("ProductLots", added)["Qty"]);
            Assert.Equal(DataRowState.Modified, stale.RowState);
            Assert.Equal(9m, stale["Qty"]);
            // The extra lot is removed again through a newly loaded copy, so later tests see only
            // the seed lots.
            MetaDataTable fresh = Load("ProductLots");
            fresh.Rows.Find(added).Delete();
            Assert.Equal(1, fresh.ApplyChanges(false));

            // Removes the test lot through the copy that holds its current version.
            table.Rows.Find(id).Delete();
            Assert.Equal(1, table.ApplyChanges(false));
            Assert.Null(MetaCommand.GetDataById("ProductLots", id));
        }
    }
}
