/*
 * Fills a MetaDataTable from a stored query definition and checks what the fill sets up: the table
 * name, the primary key, lookups by key, audit column defaults, the GUID field and the LOV flag.
 * The shape-only fills must give columns and a key with no rows. A procedure definition is filled
 * from a command whose parameters the caller sets itself.
 */
using System.Data;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // A bindable table filled from a definition, with its key, audit defaults and LOVs.
    [Collection("Database")]
    public class MetaDataTableTests
    {
        /// <summary>
        /// Each test starts from the administrator session, because session state is static.
        /// </summary>
        public MetaDataTableTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void FillsRowsWithKeyAuditDefaultsAndLovs()
        {
            var table = new MetaDataTable();
            int beforeSql = 0;
            // Counts the BeforeSql events; one fill must raise exactly one.
            table.BeforeSql += (mq, e) => beforeSql++;

            table.FillBusinessApplicationData("Products");

            Assert.Equal(1, beforeSql);
            Assert.Equal("Products", table.TableName);
            // The key comes from the definition and is a single column.
            Assert.Equal("ProductID", Assert.Single(table.PrimaryKey).ColumnName);
            // GetFromTable finds a row by its key Guid.
            Assert.Equal("Flour", table.GetFromTable(Seed.Flour)["ProductName"]);
            // Both audit user columns default to the session user name, so new rows carry it
            // without the caller setting it.
            Assert.Equal(AppManager.UserName, table.Columns["Crtd_UId"].DefaultValue);
            Assert.Equal(AppManager.UserName, table.Columns["LUpd_UId"].DefaultValue);
            // RecordVersion must accept DBNull so that new rows without a stored version can be
            // added.
            Assert.True(table.Columns["RecordVersion"].AllowDBNull);
            Assert.Equal("ProductID", table.GUIDField);
            Assert.True(table.HasLov);
            Assert.Equal(5, table.MetaData.Rows.Count);
        }

        [Fact]
        public void FillsTheShapeOnly()
        {
            // FillTop0 needs only QueryName: it gives the columns and the key but no rows.
            var top0 = new MetaDataTable { QueryName = "Products" };
            top0.FillTop0();
            Assert.Equal(0, top0.Rows.Count);
            Assert.Equal("ProductID", Assert.Single(top0.PrimaryKey).ColumnName);
            Assert.True(top0.Columns.Contains("LUpd_DT"));
            // The definition's own statement still returns the rows.
            top0.MetaCommand.FillResultQuery();
            // The two seeded products.
            Assert.Equal(2, top0.MetaCommand.ResultQuery.Rows.Count);

            var schema = new MetaDataTable { QueryName = "Products" };
            // FillSchemaQuery is called after GetMetaCommand, which loads the definition by
            // QueryName first.
            schema.GetMetaCommand();
            schema.FillSchemaQuery();
            Assert.Equal(0, schema.Rows.Count);
            // Ten columns, the same ten that the schema test in SchemaInfoTests lists.
            Assert.Equal(10, schema.Columns.Count);
            Assert.Equal("ProductID", Assert.Single(schema.PrimaryKey).ColumnName);
        }

        [Fact]
        public void FillsFromTheCallersProcedureCommand()
        {
            var table = new MetaDataTable();
            table.GetMetaCommand("ProductStock");
            // InitQueryParams returns the procedure's command with its parameters created; the
            // test then gives each one a value.
            var cmd = table.MetaCommand.InitQueryParams();
            // With the unit left as DBNull and a minimum quantity of zero, both seeded products
            // are returned.
            cmd.Parameters["@UnitID_FK"].Value = System.DBNull.Value;
            cmd.Parameters["@MinQty"].Value = 0m;

            table.FillResultQuery(cmd);

            Assert.Equal(2, table.Rows.Count);

            // A plain command for a SELECT definition gets the definition's statement.
            var products = new MetaDataTable();
            products.GetMetaCommand("Products");
            // A bare command from the session carries no statement of its own.
            products.FillResultQuery(Connection.Command());
            Assert.Equal(2, products.Rows.Count);
        }
    }
}
