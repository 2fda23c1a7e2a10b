/*
 * Wraps SQL Server Management Objects to find SQL Server instances, list a server's databases,
 * check T-SQL syntax without running it, script objects, and ask a stored procedure for a flag.
 * The discovery methods call SmoApplication.EnumAvailableSqlServers, and several of them keep
 * their result in their own static ArrayList, reused until a call passes refresh = true. Most
 * methods catch exceptions and return null. ParseSQLStatement lets errors through, and it and the
 * extended-property check get their connection from members of CommonExt.Base.
 */
using System;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Collections;
using System.Data;
using System.Text;

namespace CybeVel.CommonSTD.Utils
{
    public sealed class SMOExt
    {
        /// <summary>
        /// Each list caches the result of one discovery method; null means not yet loaded. The same
        /// instance is handed to every caller until a refresh replaces it.
        /// </summary>
        private static ArrayList GetServerList_serverList;
        private static ArrayList GetNetworkServerList_serverList;
        private static ArrayList GetNetworkServerList_serverList2;
        private static ArrayList GetLocalServerList_serverList;

    #region Server Facts
    /// <summary>
    /// The non-short-circuit | evaluates both operands, but the meaning matches ||: enumerate when
    /// nothing is cached yet or when refresh is true. Otherwise return the cached list, which holds
    /// the boxed "Name" column values.
    /// </summary>
    public static ArrayList GetServerList(bool refresh = false)
        {
            if (GetServerList_serverList == null | refresh)
            {
                DataTable tbl = null;
                try
                {
                    // This parameterless overload does not limit the search to local instances,
                    // unlike the true and false overloads used below.
                    tbl = SmoApplication.EnumAvailableSqlServers();

                    GetServerList_serverList = new ArrayList();
                    if (tbl.Rows.Count > 0)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            GetServerList_serverList.Add(row["Name"]);
                        }
                    }
                    return GetServerList_serverList;
                }
                catch
                {

                    // Returns null on failure; a failure in the enumeration itself leaves the
                    // previous cache in place.
                    return null;
                }
                finally
                {
                    if (tbl != null)
                    {
                        tbl.Dispose();
                    }
                }
            }
            else
            {
                return GetServerList_serverList;
            }

        }

        /// <summary>
        /// Returns null both when the enumeration finds no rows and when it throws, so callers
        /// cannot tell these two cases apart.
        /// </summary>
        public static DataTable GetNetworkServerTable()
        {
            DataTable tbl = null;
            try
            {
                tbl = SmoApplication.EnumAvailableSqlServers(false);
                if (tbl.Rows.Count > 0)
                {
                    return tbl;
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                if (tbl != null)
                {
                    tbl.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Connects to each instance found and adds one "Name,  Version,  Service, Edition" string
        /// per server. If any server fails to connect or to answer, the whole call returns null
        /// instead of a partial list.
        /// </summary>
        public static ArrayList GetNetworkServerVersion()
        {
            ServerConnection conn = null;
            ArrayList networkServerListBackEndVersion = new ArrayList();
            try
            {
                DataTable tbl = SmoApplication.EnumAvailableSqlServers(false);

                if ((tbl != null) && (tbl.Rows.Count > 0))
                {
                    string sName;
                    foreach (DataRow row in tbl.Rows)
                    {
                        sName = row["Name"].ToString();
                        conn = new Microsoft.SqlServer.Management.Common.ServerConnection();
                        conn.ServerInstance = sName;
                        // An empty name skips Connect; SMO then works on the unconnected
                        // ServerConnection when the properties below are read.
                        if (!string.IsNullOrEmpty(sName))
                        {
                            conn.Connect();
                        }
                        Microsoft.SqlServer.Management.Smo.Server srv = new Microsoft.SqlServer.Management.Smo.Server(conn);
                        string sServer = string.Format("{0},  {1},  {2}, {3}", srv.Name, srv.VersionString, srv.ServiceName, srv.Edition);
                        networkServerListBackEndVersion.Add(sServer);
                        conn.Disconnect();
                        conn = null;
                    }
                }
                return networkServerListBackEndVersion;
            }
            catch (Exception)
            {

                return null;
            }
            finally
            {

            }
        }

        /// <summary>
        /// Enumerates again on every call with no caching. It prints each name to the console and
        /// stores the fresh list in its static field before returning it.
        /// </summary>
        public static ArrayList GetNetworkServerList()
        {
            try
            {
                DataTable tbl = SmoApplication.EnumAvailableSqlServers(false);
                GetNetworkServerList_serverList = new ArrayList();
                if ((tbl != null) && (tbl.Rows.Count > 0))
                {
                    foreach (DataRow row in tbl.Rows)
                    {
                        Console.WriteLine(row["Name"].ToString());
                        GetNetworkServerList_serverList.Add(row["Name"].ToString());
                    }

                }
                return GetNetworkServerList_serverList;

            }
            catch
            {
                return null;
            }
            finally
            {

            }
        }
        /// <summary>
        /// Cached like GetServerList, but each entry is a formatted "Name,  Server,  Instance,
        /// Version" string built from the enumeration's columns rather than the bare name.
        /// </summary>
        public static ArrayList GetNetworkServerList(string computerName, bool refresh = false)
        {
            if (GetNetworkServerList_serverList2 == null | refresh)
            {
                DataTable tbl = null;
                try
                {
                    tbl = SmoApplication.EnumAvailableSqlServers(false);
                    GetNetworkServerList_serverList2 = new ArrayList();
                    if (tbl.Rows.Count > 0)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            string aServer = string.Format("{0},  {1},  {2}, {3}", row["Name"].ToString(), row["Server"].ToString(), row["Instance"].ToString(), row["Version"].ToString());
                            GetNetworkServerList_serverList2.Add(aServer);
                        }
                    }
                    return GetNetworkServerList_serverList2;
                }
                catch
                {

                    return null;
                }
                finally
                {
                    if (tbl != null)
                    {
                        tbl.Dispose();
                    }
                }
            }
            else
            {
                return GetNetworkServerList_serverList2;
            }

        }
        public static ArrayList GetLocalServerList(bool refresh = false)
        {
            if (GetLocalServerList_serverList == null | refresh)
            {
                // False should: Find me all servers that are local/accesible on Network and Local Servers which is not what our app requires.
                // True should: Find only Local Servers which is needed
                DataTable tbl = null;
                try
                {
                    // Passing true limits the enumeration to local instances.
                    tbl = SmoApplication.EnumAvailableSqlServers(true);
                    GetLocalServerList_serverList = new ArrayList();
                    if (tbl.Rows.Count > 0)
                    {
                        foreach (DataRow row in tbl.Rows)
                        {
                            GetLocalServerList_serverList.Add(row["Name"]);
                        }
                    }
                    return GetLocalServerList_serverList;
                }
                catch
                {

                    return null;
                }
                finally
                {
                    if (tbl != null)
                    {
                        tbl.Dispose();
                    }
                }
            }
            else
            {
                return GetLocalServerList_serverList;
            }
        }




        #endregion

        #region Databse Facts
        /// <summary>
        /// Null credentials become empty strings, and integrated security is used when isTrusted is
        /// true. Returns the names of all databases the login can enumerate, or null if connecting
        /// or enumeration fails.
        /// </summary>
        public static ArrayList GetDatabaseList(string serverName, bool isTrusted, string? userName, string? password)
        {
            // Create New Array to store the database list
            System.Collections.ArrayList databaseList = new System.Collections.ArrayList();

            // Connecting to server instance, windows creds or userName and password. SMO's .NET
            // Framework build can't build its own connection string over the managed SqlClient
            // (no NetworkLibrary), so it is handed a ready connection.
            ServerConnection conn = new ServerConnection(new SqlConnection(new SqlConnectionStringBuilder { DataSource = serverName, IntegratedSecurity = isTrusted, UserID = userName ?? "", Password = password ?? "", Encrypt = false }.ConnectionString));

            Server srv = new Server(conn);

            try
            {
                // Use foreach loop to get the name of databases of the selected server siteing
                foreach (Database db in srv.Databases)
                {
                    if (db.Name != null)
                        databaseList.Add(db.Name);
                }
            }
            catch
            {
                databaseList = null;
            }

            return databaseList;
        }

        /// <summary>
        /// Returns normally only if the statement parses. A syntax error, or a failure to connect
        /// to AppManager's server or database, comes back to the caller as an exception because
        /// nothing here catches it.
        /// </summary>
        public static void ParseSQLStatement(string sqlStatement)
        {
            // Connecting to server instance, windows creds or userName and password (a ready
            // connection, as in GetDatabaseList)
            ServerConnection conn = new ServerConnection(new SqlConnection(new SqlConnectionStringBuilder { DataSource = CommonExt.Base.AppManager.DbServerName, IntegratedSecurity = CommonExt.Base.AppManager.IsTrustedConnection, UserID = CommonExt.Base.AppManager.UserName ?? "", Password = CommonExt.Base.AppManager.Password ?? "", Encrypt = false }.ConnectionString));


            Server srv = new Server(conn);
            Database db = null;

            db = srv.Databases[CommonExt.Base.AppManager.DbName];

            // NoCommands only sends the text as one batch: PARSEONLY keeps the statement from running.
            db.ExecuteNonQuery("SET PARSEONLY ON" + Environment.NewLine + sqlStatement + Environment.NewLine + "SET PARSEONLY OFF", ExecutionTypes.NoCommands);
        }

        #endregion


        #region Script Generation
        /// <summary>
        /// Every statement the Scripter produces is followed by a GO line and a blank line. For
        /// example, two statements give "s1⏎GO⏎⏎s2⏎GO⏎⏎", which tools that split on GO treat as
        /// separate batches.
        /// </summary>
        private string ScriptObject(Microsoft.SqlServer.Management.Sdk.Sfc.Urn[] urns, Scripter scripter)
        {
            //System collection for storing generated T-SQL
            System.Collections.Specialized.StringCollection sqlCollection = scripter.Script(urns);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

            foreach (string sqlString in sqlCollection)
            {
                stringBuilder.Append(sqlString + System.Environment.NewLine + "GO" + System.Environment.NewLine + System.Environment.NewLine);
            }
            return stringBuilder.ToString();
        }
        #endregion
        #region Extended Property  
        /// <summary>
        /// Runs ssp_GetExtProp_sc_customize for the named procedure and returns true when its
        /// return value is non-zero. Any failure also returns true, so an error reads the same as a
        /// set flag.
        /// </summary>
        public static bool GetProcedure_ExtProp_sc_customize(string ExtPropName)
        {
            using (var sqlCmd = CommonExt.Base.Connection.Command())
            {
                try
                {
                    sqlCmd.CommandText = "ssp_GetExtProp_sc_customize";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.AddWithValue("@objName", ExtPropName);
                    sqlCmd.Parameters.AddWithValue("@objType", "procedure");
                    // A ReturnValue parameter picks up the procedure's RETURN code once
                    // ExecuteNonQuery has completed, which is why its Value is read only after the
                    // call.
                    var param = sqlCmd.Parameters.Add("@ReturnVal", SqlDbType.Int);
                    param.Direction = ParameterDirection.ReturnValue;
                    sqlCmd.ExecuteNonQuery();
                    return (int)param.Value != 0;
                }
                catch (Exception)
                {

                    return true;
                }

            }
        }
        #endregion

    }





}
