/*
 * Holds one shared SQL Server connection in a static field and hands out commands bound to it.
 * Reading Db builds a fresh, unopened connection from AppManager.ConnectionString and hooks its
 * info-message and state-change events; Command then opens that connection if it is closed.
 * CommandWithNewConnection instead opens a separate connection for each call. CloseConnection
 * resets AppManager's connected flag and connection string and releases the shared connection.
 */
using Microsoft.Data.SqlClient;
using System;

namespace CybeVel.CommonExt.Base
{
    public sealed class Connection
    {
        /// <summary>
        /// Shared by every caller and null until Db is first read, so Command and
        /// dbConnectionString need Db to have been read beforehand.
        /// </summary>
        private static SqlConnection _db;
        public static string InfoMessage;

		public Connection() 
		{
            Db.StateChange += Db_StateChange;
		}

		private static void Db_StateChange(object sender, System.Data.StateChangeEventArgs e)
		{
		}

		public static SqlConnection Db
		{
			// Each read creates a new SqlConnection, replaces whatever _db held and returns it
			// without opening it.
			get 
			{
				try
				{
					if (true)
					{
						int attempts = 0;
                        _db = new SqlConnection();
                        _db.InfoMessage += _db_InfoMessage;
                        _db.ConnectionString = AppManager.ConnectionString;

						// Spins at most 1001 times while the state is Connecting, with no wait
						// between checks.
						while (_db.State == System.Data.ConnectionState.Connecting && attempts <= 1000) { attempts++; }

                        _db.StateChange += Db_StateChange;
					}
                    return _db;
                }
                catch (SqlException ex)
				{
					throw ex;
				}
			}
		}
        public static void dbConnectionString(string constr)
        {
            _db.ConnectionString = constr;
        }
        public static SqlCommand Command()
		{
            SqlCommand _cmd = new SqlCommand();

			try
			{
				if (true)
				{
					int attempts = 0;
					// Opens only when Closed, so a connection that is already Open is reused as
					// is.
					if (_db.State == System.Data.ConnectionState.Closed)
					{
						_db.Open();
					}
					while (_db.State == System.Data.ConnectionState.Connecting && attempts <= 1000) { attempts++; }

					_cmd = _db.CreateCommand();
					// Zero gives commands no time limit.
					_cmd.CommandTimeout = 0;
				}

                
				return _cmd;
			}
		
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Each call opens its own connection from AppManager.ConnectionString, separate from _db,
        /// and returns a command bound to it.
        /// </summary>
        public static SqlCommand CommandWithNewConnection()
        {
            SqlCommand _cmd = new SqlCommand();

            try
            {
                // Open a new SQL connection using the provided connection string
                var connection = new SqlConnection(AppManager.ConnectionString);
                connection.Open();

                var command = connection.CreateCommand();
                connection.StateChange += Con_StateChange;

                int attempts = 0;
                while (connection.State == System.Data.ConnectionState.Connecting && attempts <= 1000) { attempts++; }

                _cmd = connection.CreateCommand();
                _cmd.CommandTimeout = 0;

                return _cmd;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static void Con_StateChange(object sender, System.Data.StateChangeEventArgs e)
        {            
        }

        private void Open_db()
        {
           
        }

        public static void CloseConnection()
		{
            AppManager.IsConnected = false;
            AppManager.ConnectionString = string.Empty;

			// Close happens only for an Open connection, while pools are cleared whenever _db
			// exists.
			if (_db != null && _db.State == System.Data.ConnectionState.Open)
			{
				_db.Close();
				_db.Dispose();
			}
			if (_db != null)
			{
				SqlConnection.ClearAllPools();
				_db.Dispose();
			}
		}

		private static void _db_InfoMessage(object sender, SqlInfoMessageEventArgs e)
		{
            var _error = new System.Text.StringBuilder();
            // Joins the text of each server message, one per line.
            foreach (SqlError err in e.Errors)
			{
                _error.AppendLine(err.Message);
            }


            if (e.Errors.Count > 0)
            {
            }
        }
    }
}
