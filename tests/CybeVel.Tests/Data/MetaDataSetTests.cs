/*
 * Checks that MetaDataSet fills a master table, its detail table and the relation between them,
 * starting from a query name, from a query id with a filter, or from a control id. The security
 * profile set in the constructor shapes what comes back. Two tests edit rows of that profile in
 * memory before filling. Turning off read on the detail's control leaves its table empty, and
 * turning off visibility drops the table entirely.
 */
using System.Data;
using System.Linq;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // A master-detail data set built from a definition and its child definitions, within the
    // user's rights (MetaQueryAccess over the security profile).
    [Collection("Database")]
    public class MetaDataSetTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one. It reconnects
        /// and reloads the administrator's data-subject profile, which undoes the in-memory edits
        /// of the previous test.
        /// </summary>
        public MetaDataSetTests(DatabaseFixture db)
        {
            db.Connect();
            AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", IdRepository.USER_SQL_SYSTEMBOXADMIN);
        }

        [Fact]
        public void FillsMasterAndDetailWithTheirRelation()
        {
            var ds = new MetaDataSet { QueryName = "Products" };
            ds.FillDataSetByQueryName();

            // Tables come in master-then-detail order. The single relation is named parent name,
            // underscore, child name.
            Assert.Equal(new[] { "Products", "ProductLots" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
            DataRelation relation = Assert.Single(ds.Relations.Cast<DataRelation>());
            Assert.Equal("Products_ProductLots", relation.RelationName);
            // Rows.Find needs a primary key on Products, so the fill also sets one. The seeded
            // product is expected to have two lots.
            DataRow flour = ds.Tables["Products"].Rows.Find(Seed.Flour);
            Assert.Equal(2, flour.GetChildRows(relation).Length);
            // The detail's default view is expected to allow new rows but not deletes once filled.
            Assert.True(ds.Tables["ProductLots"].DefaultView.AllowNew);
            Assert.False(ds.Tables["ProductLots"].DefaultView.AllowDelete);

            // SQLWhere filters the master. The detail then holds only the lots of the one product
            // left, so exactly one lot row.
            var byId = new MetaDataSet { QueryID = Seed.ProductsQuery, SQLWhere = "ProductCD = 'P-002'" };
            byId.FillDataSetByQueryID();
            Assert.Equal(1, byId.Tables["Products"].Rows.Count);
            Assert.Equal("L-2001", Assert.Single(byId.Tables["ProductLots"].Rows.Cast<DataRow>())["LotCD"]);

            // Filling by control id resolves QueryName. Unfiltered, the detail holds all lots: 2
            // for the first product plus 1 for the second gives 3.
            var byControl = new MetaDataSet { ControlID = Seed.ProductsControl };
            byControl.FillDataSetByControlID();
            Assert.Equal("Products", byControl.QueryName);
            Assert.Equal(3, byControl.Tables["ProductLots"].Rows.Count);
        }

        [Fact]
        public void LoadsNoDetailRowsWithoutReadRight()
        {
            // Select works on the in-memory profile table only. Setting AllowRead to 0 for this
            // control keeps both master rows but loads no detail rows.
            foreach (DataRow row in AppManager.DataSubjectAccess.Select("ControlCD = 'MQ_90002' AND Property = 'AllowRead'"))
            {
                row["Value"] = "0";
            }

            var ds = new MetaDataSet { QueryName = "Products" };
            ds.FillDataSetByQueryName();

            Assert.Equal(2, ds.Tables["Products"].Rows.Count);
            Assert.Equal(0, ds.Tables["ProductLots"].Rows.Count);
        }

        [Fact]
        public void LeavesOutADetailTheUserMayNotSee()
        {
            // Unlike AllowRead, a Visible value of 0 removes the detail table from the set
            // altogether.
            foreach (DataRow row in AppManager.DataSubjectAccess.Select("ControlCD = 'MQ_90002' AND Property = 'Visible'"))
            {
                row["Value"] = "0";
            }

            var ds = new MetaDataSet { QueryName = "Products" };
            ds.FillDataSetByQueryName();

            Assert.Equal(new[] { "Products" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
        }
    }
}
