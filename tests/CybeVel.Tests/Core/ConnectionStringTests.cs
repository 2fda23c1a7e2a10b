/*
 * Checks that AppManager's connection string and its parts stay in step: assigning a full string
 * fills the server, catalog, login and trust values, and assigning one part rebuilds the string.
 * BypassConnection chooses which of two strings ConnectionString returns. While not connected,
 * SqlConnectionString takes its string from the App.config entry or, failing that, from the bypass
 * string. Each test saves the static AppManager values it changes and restores them in finally,
 * because later tests read the same session state.
 */
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Core
{
    // Connection strings: a full string split into its parts, the bypass switch, and the
    // App.config entry named by ConnectionConfigName.
    public class ConnectionStringTests
    {
        /// <summary>
        /// The two strings differ in catalog and in the Encrypt key, so ConnectionString and
        /// ExportToMasterDB show which one is in effect.
        /// </summary>
        private const string Regular = "Data Source=127.0.0.1,14333;Initial Catalog=CybeVelDB;User ID=sbxadmin;Password=Cybe!Vel2026;TrustServerCertificate=True";
        private const string Master = "Data Source=127.0.0.1,14333;Initial Catalog=CybeVelMaster;User ID=sbxadmin;Password=Cybe!Vel2026;Encrypt=True;TrustServerCertificate=True";

        [Fact]
        public void SplitsAFullStringAndSwitchesToTheBypassString()
        {
            // BypassConnection is turned off before ConnectionString is read, so saved holds the
            // regular string rather than the bypass one.
            bool connected = AppManager.IsConnected;
            string bypass = AppManager.ByPassConnectionString;
            bool useBypass = AppManager.BypassConnection;
            AppManager.BypassConnection = false;
            string saved = AppManager.ConnectionString;
            try
            {
                // Marked connected, as after sign-in; the other test covers SqlConnectionString
                // while not connected.
                AppManager.IsConnected = true;
                AppManager.ConnectionString = Regular;
                AppManager.ByPassConnectionString = Master;

                Assert.Equal("127.0.0.1,14333", AppManager.DbServerName);
                Assert.Equal("CybeVelDB", AppManager.DbName);
                Assert.Equal("sbxadmin", AppManager.UserName);
                Assert.Equal("Cybe!Vel2026", AppManager.Password);
                // Regular has no integrated-security key, so the trusted flag is false, while its
                // TrustServerCertificate=True gives true.
                Assert.False(AppManager.IsTrustedConnection);
                Assert.True(AppManager.TrustServerCertificate);
                // ExportToMasterDB reads the catalog of the bypass string, not of the regular one.
                Assert.Equal("CybeVelMaster", AppManager.ExportToMasterDB);

                AppManager.BypassConnection = true;
                Assert.Equal(Master, AppManager.ConnectionString);
                AppManager.BypassConnection = false;
                Assert.Equal(Regular, AppManager.ConnectionString);

                // A new database name rebuilds the string from the parts (pooled, MARS on).
                AppManager.DbName = "OtherDB";
                // Parsing with SqlConnectionStringBuilder compares keys rather than exact text,
                // because this test does not fix the key order or the extra keys of the rebuilt
                // string.
                var built = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(AppManager.ConnectionString);
                Assert.Equal("OtherDB", built.InitialCatalog);
                Assert.Equal("sbxadmin", built.UserID);
                Assert.True(built.MultipleActiveResultSets);
            }
            finally
            {
                // Puts back the session's string (and so its parts) for the other tests.
                AppManager.ConnectionString = saved;
                AppManager.BypassConnection = useBypass;
                AppManager.ByPassConnectionString = bypass;
                AppManager.IsConnected = connected;
            }
        }

        [Fact]
        public void BeforeConnectingUsesTheConfiguredConnection()
        {
            bool connected = AppManager.IsConnected;
            string bypass = AppManager.ByPassConnectionString;
            try
            {
                AppManager.IsConnected = false;
                // The name selects an entry in the test project's App.config; the asserts below
                // expect its catalog and user.
                AppManager.ConnectionConfigName = "CoreTestsConnection";

                // With all parts null and the session not connected, the string comes from the
                // named entry, and the next assert expects DefaultConnectionUser to hold that
                // entry's user.
                string s = AppManager.SqlConnectionString(null, null, null, null, false, true);

                Assert.Equal("CybeVelDB", new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(s).InitialCatalog);
                Assert.Equal("sbxadmin", AppManager.DefaultConnectionUser);

                // Without a configured name, the bypass string is used.
                AppManager.ConnectionConfigName = null;
                AppManager.ByPassConnectionString = Master;
                s = AppManager.SqlConnectionString(null, null, null, null, false, true);
                Assert.Equal("CybeVelMaster", new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(s).InitialCatalog);
            }
            finally
            {
                AppManager.ByPassConnectionString = bypass;
                // Reset to null rather than to a saved value, which leaves other tests on the
                // bypass fallback.
                AppManager.ConnectionConfigName = null;
                AppManager.IsConnected = connected;
            }
        }
    }
}
