/*
 * Exercises the data extension methods: ToObject maps a DataRow onto a class's properties,
 * Push/Pull and Serialize/DeSerialize turn a table or data set into bytes and back, and
 * IsColumnChanged compares a row's original and current versions. MakeTable builds the small keyed
 * table that both the round trips and the change check use. Each test builds its own data, so no
 * state passes between tests.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Core
{
    // DataRow to object, compressed table/data set round trips.
    public class DataTests
    {
        /// <summary>
        /// Target of ToObject; several property types differ from the column types below (long to
        /// int, double to decimal), and one property matches only through its Display name.
        /// </summary>
        public class Item
        {
            public Guid Id { get; set; }
            public string Name { get; set; }
            public int Amount { get; set; }
            public int? Qty { get; set; }
            [Display(Name = "Unit Price")]
            public decimal UnitPrice { get; set; }
        }

        [Fact]
        public void ToObjectMapsByNameAndDisplayNameAndSkipsNulls()
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Amount", typeof(long));
            table.Columns.Add("Qty", typeof(int));
            // Named as in the Display attribute, not as the property UnitPrice.
            table.Columns.Add("Unit Price", typeof(double));
            var id = Guid.NewGuid();
            // The DBNull in Qty must leave the nullable property null rather than fail the
            // conversion.
            table.Rows.Add(id, "Bolt", 12L, DBNull.Value, 2.5);

            Item item = table.Rows[0].ToObject<Item>();

            Assert.Equal(id, item.Id);
            Assert.Equal("Bolt", item.Name);
            Assert.Equal(12, item.Amount);
            Assert.Null(item.Qty);
            Assert.Equal(2.5m, item.UnitPrice);
        }

        private static DataTable MakeTable(string name)
        {
            var table = new DataTable(name);
            table.Columns.Add("Id", typeof(Guid));
            table.Columns.Add("Name", typeof(string));
            // The primary key lets the pull test check that key metadata survives the byte round
            // trip.
            table.PrimaryKey = new[] { table.Columns["Id"] };
            table.Rows.Add(Guid.NewGuid(), "first");
            table.Rows.Add(Guid.NewGuid(), "second");
            return table;
        }

        [Fact]
        public void PushPullAndSerializeRoundTripTablesAndDataSets()
        {
            DataTable table = MakeTable("Items");

            // PullDataTable fills the receiving table from the bytes and returns it, so a new
            // empty DataTable is enough.
            DataTable pulled = new DataTable().PullDataTable(table.PushDataTable());
            Assert.Equal(2, pulled.Rows.Count);
            Assert.Equal(table.Rows[1]["Id"], pulled.Rows[1]["Id"]);
            Assert.Equal("Id", pulled.PrimaryKey[0].ColumnName);
            DataTable deserialized = new DataTable().DeSerializeDataTable(table.SerializeDataTable());
            Assert.Equal("second", deserialized.Rows[1]["Name"]);

            var set = new DataSet("Set");
            set.Tables.Add(MakeTable("Master"));
            DataTable detail = set.Tables.Add("Detail");
            detail.Columns.Add("MasterId", typeof(Guid));
            detail.Rows.Add(set.Tables["Master"].Rows[0]["Id"]);
            // The relation must survive the round trip for GetChildRows to find the single detail
            // row after the pull.
            set.Relations.Add("MasterDetail", set.Tables["Master"].Columns["Id"], detail.Columns["MasterId"]);

            DataSet pulledSet = new DataSet().PullDataSet(set.PushDataSet());
            Assert.Equal(2, pulledSet.Tables["Master"].Rows.Count);
            Assert.Single(pulledSet.Tables["Master"].Rows[0].GetChildRows("MasterDetail"));
            DataSet deserializedSet = new DataSet().DeSerializeDataSet(set.SerializeDataSet());
            Assert.Single(deserializedSet.Tables["Detail"].Rows);

            // A failed read returns null instead of throwing.
            Assert.Null(new DataTable().PullDataTable(new byte[] { 1, 2, 3 }));
        }

        [Fact]
        public void IsColumnChangedReportsOriginalAndCurrentValues()
        {
            DataTable table = MakeTable("Items");
            // AcceptChanges makes the current values the original ones, so the first check reports
            // no change.
            table.AcceptChanges();
            DataRow row = table.Rows[0];
            object current = null, original = null;

            // The ref outputs are read only after the call on the changed row.
            Assert.False(row.IsColumnChanged("Name", ref current, ref original));
            row["Name"] = "changed";
            Assert.True(row.IsColumnChanged("Name", ref current, ref original));
            Assert.Equal("first", original);
            Assert.Equal("changed", current);
        }
    }
}
