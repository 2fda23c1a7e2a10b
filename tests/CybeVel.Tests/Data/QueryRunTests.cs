/*
 * Runs seeded definitions against the database. A select gets the caller's SQLWhere inserted
 * between its column list and its ORDER BY, a text command reports its affected row count, and
 * static helpers read single rows by id, returning null when no row matches.
 */
using System;
using System.Data;
using System.Linq;
using CybeVel.CommonExt;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Running a definition with a SQLWhere, a text command, and the single-row reads.
    [Collection("Database")]
    public class QueryRunTests
    {
        public QueryRunTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void RunsTheStatementWithTheCallersFilter()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            mq.SQLWhere = "ProductCD = 'P-001'";
            // SQLStatement is the definition's column list including the audit and version
            // columns, then the FROM, then SQLWhere as the WHERE clause, then the definition's
            // ORDER BY.
            Assert.Equal("SELECT ProductID, ProductCD, ProductName, UnitID_FK, UnitPrice, RecordVersion, Crtd_UId, Crtd_DT, LUpd_UId, LUpd_DT FROM Products WHERE ProductCD = 'P-001' ORDER BY ProductCD", mq.SQLStatement);

            mq.FillResultQuery();

            // ResultQuery takes the definition's name as its table name.
            Assert.Equal("Products", mq.ResultQuery.TableName);
            DataRow row = Assert.Single(mq.ResultQuery.Rows.Cast<DataRow>());
            Assert.Equal(Seed.Flour, row["ProductID"]);
            Assert.Equal("Flour", row["ProductName"]);
            Assert.Equal(Seed.Kilogram, row["UnitID_FK"]);
            Assert.Equal(1.25m, row["UnitPrice"]);
            // SQL Server rowversion values are 8 bytes long.
            Assert.Equal(8, ((byte[])row["RecordVersion"]).Length);
        }

        [Fact]
        public void ExecutesATextCommandAndKeepsTheSessionConnectionUsable()
        {
            MetaCommand touch = MetaCommand.GetMetaQueryByName("ProductTouch");
            touch.SQLWhere = "ProductCD = 'P-002'";

            // ExecuteQuery returns the number of rows affected, here the one product matched by
            // the filter.
            Assert.Equal(1, touch.ExecuteQuery());

            // The next command on the session connection still runs.
            Assert.Equal("Milk", MetaCommand.FetchRow("Products", "ProductID", Seed.Milk)["ProductName"]);
        }

        [Fact]
        public void ReadsOneRowById()
        {
            // An unknown id gives null rather than an exception.
            Assert.Equal("P-002", MetaCommand.GetDataById("Products", Seed.Milk)["ProductCD"]);
            Assert.Null(MetaCommand.GetDataById("Products", Guid.NewGuid()));
            // FetchRow accepts the table name bracketed or in plain schema.table form.
            Assert.Equal("Flour", MetaCommand.FetchRow("[dbo].[Products]", "ProductID", Seed.Flour)["ProductName"]);
            Assert.Null(MetaCommand.FetchRow("dbo.Products", "ProductID", Guid.NewGuid()));

            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            Assert.Equal("P-001", mq.RefetchRow(Seed.Flour)["ProductCD"]);
            // RefetchRowVersion reads the column named by RecordVersionField and returns null when
            // the id has no row.
            Assert.Equal("RecordVersion", mq.RecordVersionField);
            Assert.Equal(8, mq.RefetchRowVersion(Seed.Flour).Length);
            Assert.Null(mq.RefetchRowVersion(Guid.NewGuid()));
        }
    }
}
