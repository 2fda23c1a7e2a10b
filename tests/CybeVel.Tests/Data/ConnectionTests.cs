/*
 * Tests Connection's shared SqlConnection, a command on its own new connection, and a login
 * refused by SQL Server, all against the database signed in by DatabaseFixture. Both tests close
 * or replace the session connection, so each calls Connect again in finally to leave the
 * administrator signed in for later tests.
 */
using System.Data;
using CybeVel.CommonExt.Base;
using Microsoft.Data.SqlClient;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Connections and commands on the session's connection string; a refused SQL login.
    [Collection("Database")]
    public class ConnectionTests
    {
        private readonly DatabaseFixture _db;

        public ConnectionTests(DatabaseFixture db)
        {
            _db = db;
            db.Connect();
        }

        [Fact]
        public void CommandsRunOnTheSharedAndOnANewConnection()
        {
            try
            {
                // Db is the shared connection; Command binds to that same object, and the next
                // assert expects it to be open.
                SqlConnection shared = Connection.Db;
                Assert.Equal(DatabaseFixture.Catalog, shared.Database);

                SqlCommand cmd = Connection.Command();
                Assert.Same(shared, cmd.Connection);
                Assert.Equal(ConnectionState.Open, shared.State);
                cmd.CommandText = "SELECT COUNT(*) FROM [dbo].[MetaUsers] WHERE [UserName] = N'jdoe'";
                Assert.Equal(1, (int)cmd.ExecuteScalar());

                // CommandWithNewConnection gives its own connection, which the caller closes;
                // disposing a SqlCommand does not close its connection.
                using (SqlCommand other = Connection.CommandWithNewConnection())
                {
                    Assert.NotSame(shared, other.Connection);
                    other.CommandText = "SELECT [UserName] FROM [dbo].[MetaUsers] WHERE [UserID] = @id";
                    other.Parameters.AddWithValue("@id", IdRepository.USER_SQL_SYSTEMBOXADMIN);
                    Assert.Equal("sbxadmin", other.ExecuteScalar());
                    other.Connection.Close();
                }

                // CloseConnection closes the shared connection and also clears
                // AppManager.IsConnected.
                Connection.CloseConnection();
                Assert.False(AppManager.IsConnected);
                Assert.Equal(ConnectionState.Closed, shared.State);
            }
            finally
            {
                _db.Connect();
            }
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            try
            {
                AppManager.ConnectionString = AppManager.SqlConnectionString(DatabaseFixture.Server, DatabaseFixture.Catalog, DatabaseFixture.Login, "wrong", false, true);
                // Reading Db with the wrong password does not throw; the failure comes when
                // Command is called, as SQL Server's login-failed error 18456.
                SqlConnection db = Connection.Db;
                SqlException ex = Assert.Throws<SqlException>(() => Connection.Command());
                Assert.Equal(18456, ex.Number);
            }
            finally
            {
                _db.Connect();
            }
        }
    }
}
