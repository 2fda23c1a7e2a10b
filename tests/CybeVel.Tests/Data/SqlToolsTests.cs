/*
 * Calls the SMOExt helpers on the test server. It lists the server's databases with the fixture
 * login, checks a statement by parsing it without running it, and reads the sc_customize extended
 * property of two seeded procedures.
 */
using System;
using System.Collections;
using CybeVel.CommonSTD.Utils;
using Xunit;

namespace CybeVel.Tests.Data
{
    // The database list of a server, a parse-only check of a statement, and the
    // sc_customize extended property of a procedure.
    [Collection("Database")]
    public class SqlToolsTests
    {
        /// <summary>
        /// Each test starts from the administrator session, because session state is static.
        /// </summary>
        public SqlToolsTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void ListsTheDatabases()
        {
            ArrayList databases = SMOExt.GetDatabaseList(DatabaseFixture.Server, false, DatabaseFixture.Login, DatabaseFixture.Pwd);
            Assert.Contains(DatabaseFixture.Catalog, databases.ToArray());
            // A wrong password gives null instead of throwing.
            Assert.Null(SMOExt.GetDatabaseList(DatabaseFixture.Server, false, DatabaseFixture.Login, "wrong"));
        }

        [Fact]
        public void ParsesAStatementWithoutRunningIt()
        {
            // Parsing must not run the DELETE.
            SMOExt.ParseSQLStatement("DELETE FROM Products WHERE ProductCD = 'P-001'");
            // Parsed only: the row is still there.
            Assert.NotNull(CybeVel.CommonExt.MetaCommand.GetDataById("Products", Seed.Flour));
            // A misspelled keyword fails the parse with an exception.
            Assert.ThrowsAny<Exception>(() => SMOExt.ParseSQLStatement("SELEC ProductCD FROM Products"));
        }

        [Fact]
        public void ReadsTheCustomizedMarkOfAProcedure()
        {
            // The Update procedure carries the customized mark; the Create procedure does not.
            Assert.True(SMOExt.GetProcedure_ExtProp_sc_customize("bsp_ProductLots_Update"));
            Assert.False(SMOExt.GetProcedure_ExtProp_sc_customize("bsp_ProductLots_Create"));
        }
    }
}
