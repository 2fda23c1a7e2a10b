/*
 * Builds SqlCommand objects for the stored procedure behind a definition in two ways.
 * GetSPCmdByMeta* takes the parameters from the server, and InitQueryParams takes them from the
 * definition's parameter rows. Both are then run against seeded data. The tests also cover how
 * SourceColumn is derived and that a definition which is not a procedure throws.
 */
using System;
using System.Data;
using System.Linq;
using CybeVel.CommonExt;
using Microsoft.Data.SqlClient;
using Xunit;

namespace CybeVel.Tests.Data
{
    // A stored-procedure definition turned into a command with the server's parameters, and
    // into one with the parameters of its metadata.
    [Collection("Database")]
    public class ProcedureCommandTests
    {
        public ProcedureCommandTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void DerivesTheParametersFromTheServer()
        {
            // The command is disposed at the end of the using block. Its parameters come from the
            // server with their SQL types.
            using (SqlCommand cmd = MetaCommand.GetSPCmdByMetaName("ProductStock"))
            {
                Assert.Equal(CommandType.StoredProcedure, cmd.CommandType);
                Assert.Equal("bsp_ProductStock", cmd.CommandText);
                Assert.Equal(SqlDbType.UniqueIdentifier, cmd.Parameters["@UnitID_FK"].SqlDbType);
                Assert.Equal(SqlDbType.Decimal, cmd.Parameters["@MinQty"].SqlDbType);
                // By default SourceColumn is the parameter name without its leading @. Passing
                // false below keeps the @.
                Assert.Equal("MinQty", cmd.Parameters["@MinQty"].SourceColumn);

                // With no unit and a minimum of 50, the seeded stock yields one product with a
                // total of 140.
                cmd.Parameters["@UnitID_FK"].Value = DBNull.Value;
                cmd.Parameters["@MinQty"].Value = 50m;
                var table = new DataTable();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    table.Load(reader);
                }
                DataRow row = Assert.Single(table.Rows.Cast<DataRow>());
                Assert.Equal("P-001", row["ProductCD"]);
                Assert.Equal(140m, row["TotalQty"]);
            }

            using (SqlCommand byId = MetaCommand.GetSPCmdByMetaID(Seed.ProductStockQuery))
            {
                Assert.Equal("bsp_ProductStock", byId.CommandText);
            }
            using (SqlCommand untrimmed = MetaCommand.GetSPCmdByMeta(MetaCommand.GetMetaQueryByName("ProductStock"), false))
            {
                Assert.Equal("@MinQty", untrimmed.Parameters["@MinQty"].SourceColumn);
            }
            // Products is a plain query definition, so asking for its procedure command throws.
            // Assert.Throws requires exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => MetaCommand.GetSPCmdByMetaName("Products"));
        }

        [Fact]
        public void RunsTheProcedureWithTheParametersOfItsMetadata()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("ProductStock");
            // Parameters are created in the order of the metadata rows, with types mapped from the
            // stored type ids.
            SqlCommand cmd = mq.InitQueryParams();
            Assert.Equal(new[] { "@UnitID_FK", "@MinQty" }, cmd.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName));
            Assert.Equal(SqlDbType.UniqueIdentifier, cmd.Parameters["@UnitID_FK"].SqlDbType);

            cmd.Parameters["@UnitID_FK"].Value = Seed.Kilogram;
            cmd.Parameters["@MinQty"].Value = 0m;
            // FillResultQuery runs the given command and puts its rows in ResultQuery; filtering
            // by the kilogram unit leaves one product.
            mq.FillResultQuery(CommandBehavior.Default, cmd);

            DataRow row = Assert.Single(mq.ResultQuery.Rows.Cast<DataRow>());
            Assert.Equal("Flour", row["ProductName"]);
        }
    }
}
