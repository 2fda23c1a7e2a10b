/*
 * Reads the metadata of seeded definitions through MetaCommand: column and parameter rows, their
 * lists of values, and the child definitions with the display row that ties a child to its parent.
 * The tests call GetLOV_LKP or GetParamsLOV_LKP before reading LOVList and the maps keyed by
 * column name, parameter name or LOV id. Each test reconnects first through the shared database
 * fixture.
 */
using System;
using System.Data;
using System.Linq;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Column, parameter, LOV and child metadata of a definition.
    [Collection("Database")]
    public class MetadataTests
    {
        /// <summary>
        /// Id of the list of values that both the unit column of Products and the unit parameter of
        /// ProductStock point to.
        /// </summary>
        private static readonly Guid LovUnits = new Guid("DFA8B900-2669-4172-8473-50968BD0A7A4");

        public MetadataTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void ReadsColumnsAndTheirListsOfValues()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");
            Assert.Equal(new[] { "ProductID", "ProductCD", "ProductName", "UnitID_FK", "UnitPrice" },
                mq.MetaColumns.Rows.Cast<DataRow>().Select(r => r["ColumnName"].ToString()));
            // The key column comes first and is hidden, with pVisible 0.
            Assert.Equal(0, Convert.ToInt32(mq.MetaColumns.Rows[0]["pVisible"]));

            // Loads the column lists of values; LOVList, HasLov and ListOfVisibleLov are read only
            // after this call.
            mq.GetLOV_LKP();

            MetaLOV lov = Assert.Single(mq.LOVList);
            Assert.Equal("UnitID_FK", lov.MetaColumnNameRef);
            Assert.Equal(LovUnits, lov.LOVID);
            // Each LOV records the id of the definition that owns it, and its own definition is
            // reachable through LOVMetaQuery.
            Assert.Equal(mq.QueryID, lov.ParentMetaCommandRefID);
            Assert.True(lov.ShowFilter);
            Assert.False(lov.Is_Chained);
            Assert.Equal("LOV_Units", lov.LOVMetaQuery.QueryName);
            Assert.True(mq.HasLov);
            Assert.Equal(LovUnits, mq.ListOfVisibleLov["UnitID_FK"]);
        }

        [Fact]
        public void ReadsParametersAndTheirListsOfValues()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("ProductStock");
            Assert.Equal(new[] { "@UnitID_FK", "@MinQty" }, mq.MetaParams.Rows.Cast<DataRow>().Select(r => r["ColumnName"].ToString()));
            // Parameter types are stored as ids, looked up from SqlDbTypeToGUID by the SQL type
            // name, here decimal for @MinQty.
            Assert.Equal(IdRepository.SqlDbTypeToGUID["decimal"], mq.MetaParams.Rows[1]["pDataTypeID_FK"]);

            mq.GetParamsLOV_LKP();

            // ListOfLov maps a parameter name to its LOV id, and ListOfLOVID maps the id back to
            // the name.
            Assert.Equal(LovUnits, mq.ListOfLov["@UnitID_FK"]);
            Assert.Equal("@UnitID_FK", mq.ListOfLOVID[LovUnits]);
            // Assert.Same requires one and the same dictionary instance under both property names,
            // not two equal copies.
            Assert.Same(mq.ListOfVisibleLov, mq.ListOfVisibleLookup);

            // LOVTable on a fresh definition holds both groups.
            Assert.Equal(5, MetaCommand.GetMetaQueryByName("ProductStock").LOVTable.Rows.Count);
        }

        [Fact]
        public void ReadsTheChildDefinitions()
        {
            MetaCommand mq = MetaCommand.GetMetaQueryByName("Products");

            var children = mq.ChildQueries;
            // ChildQueries lists the CUD definition as well as the detail, in this order.
            Assert.Equal(new[] { "Products_CUD", "ProductLots" }, children.Select(c => c.QueryName));
            MetaCommand lots = children.Single(c => c.QueryName == "ProductLots");
            Assert.Equal("LotCD", lots.MetaColumns.Rows[2]["ColumnName"]);
            // A child definition carries its own columns and children: the third column is LotCD,
            // and it has three children.
            Assert.Equal(3, lots.ChildQueries.Count);

            // Unlike ChildQueries, the display query yields only the detail, one row naming
            // parent, relation and the key and foreign-key columns that join them.
            DataRow display = Assert.Single(mq.GetChildDisplayQuery().Rows.Cast<DataRow>());
            Assert.Equal("ProductLots", display["QueryName"]);
            Assert.Equal("Products", display["ParentQueryName"]);
            Assert.Equal("Products_ProductLots", display["Relation"]);
            Assert.Equal("ProductID", display["PKColumn_Name"]);
            Assert.Equal("ProductID_FK", display["FKColumn_Name"]);

            // GetMetaCUDCommand returns the child whose command class is the CUD class and whose
            // ParentID is this definition.
            MetaCommand cud = mq.GetMetaCUDCommand();
            Assert.Equal(IdRepository.METALIST_METACOMMANDCLASS_CUD, cud.CommandClassID);
            Assert.Equal(mq.QueryID, cud.ParentID);
        }
    }
}
