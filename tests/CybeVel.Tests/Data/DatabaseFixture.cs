using System;
using System.Data;
using CybeVel.CommonExt.Base;
using Microsoft.Data.SqlClient;
using Xunit;

// The session state (AppManager, Connection, the cache) is static and shared by every test, so
// tests must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CybeVel.Tests.Data
{
    /// <summary>
    /// Signs in to the SQL Server stand-in (127.0.0.1, port SQLSTANDIN_PORT or 14333, catalog
    /// CybeVelDB, login sbxadmin) the way the log-in dialog does: connection parts on AppManager,
    /// Connection.Db, then the user and the session language.
    /// </summary>
    public class DatabaseFixture
    {
        public const string Login = "sbxadmin";
        public const string Pwd = "Cybe!Vel2026";
        public const string Catalog = "CybeVelDB";
        public static readonly string Server = "127.0.0.1," + (Environment.GetEnvironmentVariable("SQLSTANDIN_PORT") ?? "14333");

        public DatabaseFixture()
        {
            Connect();
        }

        /// <summary>
        /// Puts the session back to the signed-in administrator.
        /// </summary>
        public void Connect()
        {
            AppManager.BypassConnection = false;
            AppManager.IsConnected = true;
            AppManager.DbServerName = Server;
            AppManager.UserName = Login;
            AppManager.Password = Pwd;
            AppManager.IsTrustedConnection = false;
            AppManager.TrustServerCertificate = true;
            AppManager.ConnectionString = AppManager.SqlConnectionString(Server, Catalog, Login, Pwd, false, true);
            AppManager.ByPassConnectionString = new SqlConnectionStringBuilder(AppManager.ConnectionString) { InitialCatalog = "CybeVelMaster" }.ConnectionString;
            SqlConnection db = Connection.Db;
            AppManager.UserID = null;
            AppManager.GetUserID(Login);
            AppManager.SetDbCurrentLanguage();
        }

        /// <summary>
        /// Runs one of the security-profile procedures for a user, as the security profiler does.
        /// </summary>
        public static DataTable Profile(string procedure, Guid userId)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = procedure;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@UserID_FK", userId);
                cmd.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
                var table = new DataTable();
                using (SqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection))
                {
                    table.Load(reader);
                }
                return table;
            }
        }
    }

    /// <summary>
    /// Ids of seed rows (CybeVel.CommonExt/sql/03_seed.sql).
    /// </summary>
    public static class Seed
    {
        public static readonly Guid JDoe = new Guid("718E6DD5-A7B0-5002-9B2A-F77191D90307");
        public static readonly Guid JDoeKey = new Guid("03A6D99C-A9ED-546C-B302-189309353011");
        public static readonly Guid ONeil = new Guid("E5A3F08C-37A7-5B8E-B3B1-5D121E75D169");
        public static readonly Guid Flour = new Guid("1676BF5D-3558-5898-A4D7-406EF3966BE6");
        public static readonly Guid Milk = new Guid("6324503B-FD1E-5147-ACC9-20D5A68CF66A");
        public static readonly Guid Society2 = new Guid("D09E5973-956D-5B08-90CB-44B35853409B");
        public static readonly Guid Kilogram = new Guid("BF106F40-F68B-5244-8F61-55C6848D36A4");
        public static readonly Guid ProductsQuery = new Guid("24F6163F-43F9-5060-9FD2-57B7D2944487");
        public static readonly Guid ProductsControl = new Guid("77116B96-BB35-5897-BA40-642C9A3BA421");
        public static readonly Guid ProductStockQuery = new Guid("9C50B70E-9DD2-5548-950F-A248637C3590");
        public static readonly Guid ReloadCommand = new Guid("A2E4943B-7838-54D9-8B81-ECE0932E8FBA");
        public static readonly Guid UnLockKey = new Guid("8B8247B9-5F2C-52A0-9ADB-78855F309BC8");
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
