/*
 * Reads the column schema of a query definition's SELECT and the parameter schema of a stored
 * procedure. It checks that the session connection is closed after each read. A failed read with a
 * bad FROM must still leave the session able to run commands.
 */
using System.Data;
using System.Linq;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // The column schema of a statement and the parameter schema of a procedure.
    [Collection("Database")]
    public class SchemaInfoTests
    {
        /// <summary>
        /// Each test starts from the administrator session, because session state is static.
        /// </summary>
        public SchemaInfoTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void ReadsTheColumnsOfAStatementAndTheParametersOfAProcedure()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            // The WHERE text is placed before the definition's ORDER BY, as the EndsWith check on
            // the built statement shows.
            mq.SQLWhere = "ProductCD = 'P-001'";
            // One row per result column, with its name in ColumnName, in the order of the select
            // list.
            DataTable columns = mq.GetSQLSchemaInfo();
            Assert.Equal(new[] { "ProductID", "ProductCD", "ProductName", "UnitID_FK", "UnitPrice", "RecordVersion", "Crtd_UId", "Crtd_DT", "LUpd_UId", "LUpd_DT" },
                columns.Rows.Cast<DataRow>().Select(r => r["ColumnName"].ToString()));
            Assert.EndsWith("WHERE ProductCD = 'P-001' ORDER BY ProductCD", mq.SQLStatement);

            // Parameter rows also use ColumnName, and the name keeps its @ prefix.
            DataTable parameters = MetaCommand.GetMetaQueryByName("ProductStock").GetSPSchemaInfo();
            DataRow minQty = parameters.Rows.Cast<DataRow>().Single(r => r["ColumnName"].ToString() == "@MinQty");
            Assert.Equal("Decimal", minQty["DataTypeName"]);
            Assert.Equal("System.Decimal", minQty["DataType"]);
            // The session connection opened for the procedure's command is closed again, as after the statement's schema.
            var session = (Microsoft.Data.SqlClient.SqlConnection)typeof(Connection).GetField("_db", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Equal(ConnectionState.Closed, session.State);
        }

        [Fact]
        public void AFailedSchemaReadLeavesTheConnectionUsable()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            // A table that does not exist makes the schema read fail.
            mq.SQLFrom = "NoSuchTable";
            // Clearing SQLStatement makes the parts, including the unknown table, the source of
            // the statement.
            mq.SQLStatement = null;
            Assert.ThrowsAny<System.Exception>(() => mq.GetSQLSchemaInfo());

            // After the failure a command on the session still runs and counts the two seeded
            // products.
            using (var cmd = Connection.Command())
            {
                cmd.CommandText = "SELECT COUNT(*) FROM Products";
                Assert.Equal(2, System.Convert.ToInt32(cmd.ExecuteScalar()));
            }
        }
    }
}
