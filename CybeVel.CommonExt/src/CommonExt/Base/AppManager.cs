/*
 * Holds process-wide session state in static members: connection settings, the signed-in user and
 * that user's option object, mail settings, and the access tables that permission checks read.
 * Many getters load lazily, from app.config appSettings, from AppOption, from the cached
 * application options table, or from meta values read from the database. They keep the first
 * result until a setter or ClearContext resets the backing field. SqlConnectionString builds the
 * connection string, and its output depends on IsConnected, so the order in which IsConnected,
 * server, database and credentials are set decides the result. The security helpers query the
 * DataSubjectAccess, DataFieldAccess, GroupListAccess and MetaColumnAccess tables, which are
 * assigned from outside this class through their public setters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Cache;
using CybeVel.CommonExt.Base;
using System.Configuration;

namespace CybeVel.CommonExt.Base
{
    ///
    /// summary>
    /// Current App Session manager
    /// /summary>
    public sealed class AppManager
    {
        #region variables

        #region Bypass connection
        /// <summary>
        /// ConnectionString returns this alternate string while BypassConnection is true.
        /// SqlConnectionString also falls back to it before a session connects when no connection
        /// config name is available.
        /// </summary>
        private static string _ByPassConnectionString;
        public static string ByPassConnectionString
        {
            get
            {
                return _ByPassConnectionString;
            }
            set
            {
                _ByPassConnectionString = value;
            }
        }
        
        /// <summary>
        /// When true, ConnectionString returns the bypass string instead of the built one. Nothing
        /// in this class resets it, ClearContext included.
        /// </summary>
        private static bool _useBypassConnection = false;
        public static bool BypassConnection
        {
            get
            {
                return _useBypassConnection;
            }
            set
            {
                _useBypassConnection = value;
            }
        }
        #endregion

        /// <summary>
        /// The current option object. The ApplicationOption getter rebuilds it when it is null or
        /// when it belongs to a different user than _userID.
        /// </summary>
        private static AppOption _applicationOption;
        /// <summary>
        /// Guid.Empty marks the unlock key as not yet loaded.
        /// </summary>
        private static Guid _unLockKey = Guid.Empty;
        /// <summary>
        /// Null and Guid.Empty are handled differently: ApplicationOption creates a default option
        /// object only when this is null, while UserID looks the user up only when it equals
        /// Guid.Empty.
        /// </summary>
        private static Guid? _userID;
        private static Guid _userSerialKey;
        private static string _clientSDK;
        private static string _defaultSDK;
        private static string _clientWinSDK;
        private static string _defaultWinSDK;
        private static string _unLockKeyClass;
        private static string _DbName;
        private static string _connectionString;
        private static string _connectionConfigName;
        private static string _defaultConnectionUser;
        private static string _smtpServer;
        /// <summary>
        /// Null means not loaded yet; the first read of SMTPPort fills it.
        /// </summary>
        private static int? _smtpPort = null;
        private static string _supportFROM;
        private static string _supportTO;
        /// <summary>
        /// The key under which the application options DataTable is stored in CacheExt.
        /// </summary>
        private static string _cacheAppOption = "CacheAppOption";
        /// <summary>
        /// The ConnectionString setter copies this from a parsed connection string, and later
        /// rebuilds of the string pass it through.
        /// </summary>
        public static bool TrustServerCertificate;
        #endregion

        /// <summary>
        /// Keeps the builder last used by SetDbCurrentLanguage.
        /// </summary>
        private static SqlConnectionStringBuilder _sqlConnectionBuilder;

        /// <summary>
        /// Rewrites the stored connection string to carry the database language and application
        /// title from ApplicationOption, then hands the result to Connection so that later commands
        /// use it. Reading ApplicationOption here may first create the option object.
        /// </summary>
        public static void SetDbCurrentLanguage()
        {
            _sqlConnectionBuilder = new SqlConnectionStringBuilder(_connectionString) { CurrentLanguage = AppManager.ApplicationOption.DBCurrentLanguage, ApplicationName = AppManager.ApplicationOption.ApplicationTitle };
            _connectionString = _sqlConnectionBuilder.ConnectionString;
            Base.Connection.dbConnectionString(_connectionString);
        }

        #region Accessor 
        public static string ConnectionString
        {
            get
            {
                if (String.IsNullOrEmpty(_connectionString))
                {
                    // Built only while empty, and the result depends on IsConnected at that
                    // moment. Before connecting it is the configured or bypass string. After
                    // connecting it is assembled from the server, database and credential
                    // properties.
                    _connectionString = SqlConnectionString(DbServerName, _DbName, UserName, Password, IsTrustedConnection, TrustServerCertificate);
                }

                // The lazily built string is stored even when the bypass string is returned, so
                // turning BypassConnection off later gives it back without a rebuild.
                if (_useBypassConnection == true)
                {
                    return _ByPassConnectionString;
                }
                else
                {
                    return _connectionString;
                }
                
            }
            set
            {
                // Stores the string as given, then splits it into the individual settings so that
                // a later rebuild through DbName keeps the same server, login and certificate
                // choice. For example, "Data Source=srv;Initial Catalog=db;Integrated
                // Security=true" sets DbServerName to srv, _DbName to db and IsTrustedConnection
                // to true, and leaves UserName and Password as empty strings.
                _connectionString = value;
                SqlConnectionStringBuilder oSqlConnectionString = new SqlConnectionStringBuilder(value);

                UserName = oSqlConnectionString.UserID;
                DbServerName = oSqlConnectionString.DataSource;
                _DbName = oSqlConnectionString.InitialCatalog;
                UserName = oSqlConnectionString.UserID;
                Password = oSqlConnectionString.Password;
                IsTrustedConnection = oSqlConnectionString.IntegratedSecurity;
                CurrentLanguage = oSqlConnectionString.CurrentLanguage;
                TrustServerCertificate = oSqlConnectionString.TrustServerCertificate;
            }
        }

        public static string ConnectionConfigName
        {
            get
            {
                // Read from the appSettings key DefaultConnectionStringName. While that key is
                // missing or empty, every read goes back to configuration.
                if (String.IsNullOrEmpty(_connectionConfigName))
                {
                    _connectionConfigName = System.Configuration.ConfigurationManager.AppSettings.Get("DefaultConnectionStringName");
                }
                return _connectionConfigName;
            }
            set
            {
                _connectionConfigName = value;
            }
        }

        public static string DefaultConnectionUser
        {
            get
            {
                // Read from the appSettings key DefaultConnectionUser, and re-read on every access
                // while the result is empty.
                if (String.IsNullOrEmpty(_defaultConnectionUser))
                {
                    _defaultConnectionUser = System.Configuration.ConfigurationManager.AppSettings.Get("DefaultConnectionUser");
                }
                return _defaultConnectionUser;
            }
            set
            {
                _defaultConnectionUser = value;
            }
        }

        public static string AutoConnectionStrings { get; set; }
        private static Microsoft.Extensions.Configuration.IConfigurationRoot _externalConfig;
        /// <summary>
        /// Created on first read from a new MetaContext and kept for the life of the process.
        /// </summary>
        public static Microsoft.Extensions.Configuration.IConfigurationRoot ExternalConfig { get { return _externalConfig ?? (_externalConfig = new MetaContext().ConfigRoot); } }
        /// <summary>
        /// Looks up one option value in the application options table cached under _cacheAppOption.
        /// Rows.Find searches by primary key, so the cached table needs one and repoMetaOption must
        /// be a key value. Returns the OptionValue column as a string, or null when no row matches.
        /// </summary>
        public static object GetMetaOptionFromCacheExt(object repoMetaOption)
        {
            DataRow oDataRow;
            MetaCommand cmd = new MetaCommand();

            cmd.ResultQuery = (DataTable)CacheExt.GetCacheObject(_cacheAppOption);

            oDataRow = cmd.ResultQuery.Rows.Find(repoMetaOption);
            if (oDataRow != null)
            {
                return oDataRow["OptionValue"].ToString();
            }
            else return null;
        }

        public static string DbName
        {
            get
            {
                return _DbName;
            }
            set
            {
                // Only a changed name rebuilds _connectionString, so assigning the current name
                // keeps any string already customised, for example by SetDbCurrentLanguage or the
                // ConnectionString setter.
                if (_DbName != value)
                {
                    _DbName = value;
                    // The rebuild goes through SqlConnectionString, so while IsConnected is false
                    // the new database name is not used and the configured or bypass string comes
                    // back instead.
                    _connectionString = SqlConnectionString(DbServerName, _DbName, UserName, Password, IsTrustedConnection, TrustServerCertificate);
                }
            }
        }

        public static string DbServerName { get; set; }


        public static bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            set
            {
                _isConnected = value;
            }
        }

        /// <summary>
        /// Reports the database name (Initial Catalog) of the bypass connection string. IsConnected
        /// is cleared while the connection object is created and restored right after. The
        /// connection is never opened, so Database only reflects the catalog named in the string.
        /// </summary>
        public static string ExportToMasterDB
        {
            get
            {
                bool _bIsConnected = IsConnected;
                IsConnected = false;

                SqlConnection sqlCxnt = new SqlConnection(AppManager.ByPassConnectionString);
                IsConnected = _bIsConnected;

                string strDB = sqlCxnt.Database;
                sqlCxnt.Dispose();

                return strDB;
            }
        }

        public static bool IsTrustedConnection { get; set; }

        /// <summary>
        /// Reads _applicationOption directly, without the lazy creation done by ApplicationOption,
        /// so an option object must already exist before this is read.
        /// </summary>
        public static string CurrentLanguage
        {
            get
            {
                return _applicationOption.DBCurrentLanguage;
            }
            private set { }
        }
        public static string Password { get; set; }
        public static string MetaChangeAuthorityName { get; set; }
        public static string MetaChangeAuthorityID { get; set; }

        /// <summary>
        /// This is the object inherited from Object always use when you get the value from the repos
        /// </summary>
        public static object StringType { get; private set; }

        private static System.Guid _LanguageId = System.Guid.Empty;
        public static System.Guid LanguageId
        {
            get
            {
                return _LanguageId;
            }
            set
            {
                _LanguageId = value;
            }
        }

        /// <summary>
        /// Defaults to "Caption" until set.
        /// </summary>
        private static string _LocalizedBy = "Caption";
        public static string LocalizedBy
        {
            get
            {
                return _LocalizedBy;
            }
            set
            {
                _LocalizedBy = value;
            }
        }

        public static string ClientSDK
        {
            set
            {
                _clientSDK = value;
            }
            get
            {
                // Resolves in order: the value assigned through the setter, then
                // AppOption.ClientSDK, then the cached option table. A found value stays until set
                // again, and assigning null makes the next read resolve again. If the option row
                // is missing, ToString on the null lookup result throws.
                if (_clientSDK == null)
                {
                    _clientSDK = AppOption.ClientSDK;
                    if (_clientSDK == null)
                    {
                        _clientSDK = AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_CLIENTPLSDK).ToString();
                    }
                }
                return _clientSDK;
            }
        }

        public static string ClientWinSDK
        {
            set
            {
                _clientWinSDK = value;
            }
            get
            {
                if (_clientWinSDK == null)
                {
                    // Unlike ClientSDK, this skips AppOption and reads the cached option table
                    // directly. A missing row throws on ToString.
                    _clientWinSDK = AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_CLIENTWINSDK).ToString();
                }
                return _clientWinSDK;
            }
        }


        public static string DefaultWinSDK
        {
            set
            {
                _defaultWinSDK = value;
            }
            get
            {
                if (_defaultWinSDK == null)
                {
                    // Read from the cached option table on first access; a missing row throws on
                    // ToString.
                    _defaultWinSDK = AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTWINSDK).ToString();
                }
                return _defaultWinSDK;
            }
        }

        public static string DefaultSDK
        {
            set
            {
                _defaultSDK = value;
            }
            get
            {
                // Uses the same resolution order as ClientSDK: the assigned value, then
                // AppOption.DefaultSDK, then the cached option table.
                if (_defaultSDK == null)
                {
                    _defaultSDK = AppOption.DefaultSDK;
                    if (_defaultSDK == null)
                    {
                        _defaultSDK = AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTPLSDK).ToString();
                    }
                }
                return _defaultSDK;
            }
        }

        public static string SMTPServer
        {
            get
            {
                // Loaded from the meta value OPT_SYSMAILSERVER. An empty result is not kept as
                // loaded, so every read queries again until a value is found or set.
                if (String.IsNullOrEmpty(_smtpServer))
                {
                    _smtpServer = MetaValue.GetMetaValueByCode("OPT_SYSMAILSERVER").Value;
                }
                return _smtpServer;
            }
            set
            {
                _smtpServer = value;
            }
        }
        public static string SupportFROM
        {
            get
            {
                // Loaded from the meta value OPT_SYSMAILSUPPORTFROM, and re-queried while the
                // result is empty.
                if (String.IsNullOrEmpty(_supportFROM))
                {
                    _supportFROM = MetaValue.GetMetaValueByCode("OPT_SYSMAILSUPPORTFROM").Value;
                }
                return _supportFROM;
            }
            set
            {
                _supportFROM = value;
            }
        }

        public static string SupportTO
        {
            get
            {
                // Loaded from the meta value OPT_SYSMAILSUPPORTTO, and re-queried while the result
                // is empty.
                if (String.IsNullOrEmpty(_supportTO))
                {
                    _supportTO = MetaValue.GetMetaValueByCode("OPT_SYSMAILSUPPORTTO").Value;
                }
                return _supportTO;
            }
            set
            {
                _supportTO = value;
            }
        }

        public static int? SMTPPort
        {
            get
            {
                string strSMTPPort = "";
                // Loaded once from OPT_SYSMAILSERVERPORT. For example, "587" gives 587, an empty
                // value gives 25, and a non-numeric value makes int.Parse throw FormatException.
                // After that the value is kept until the setter assigns null.
                if (_smtpPort == null)
                {
                    strSMTPPort = MetaValue.GetMetaValueByCode("OPT_SYSMAILSERVERPORT").Value;
                    if (!string.IsNullOrEmpty(strSMTPPort))
                    {
                        _smtpPort = int.Parse(strSMTPPort);
                    }
                    else
                    {
                        _smtpPort = 25;
                    }
                }
                return _smtpPort;
            }
            set
            {
                _smtpPort = value;
            }
        }

        public static Guid? UserID
        {
            get
            {
                // A lookup by UserName happens only when the field holds Guid.Empty; a null field
                // is returned as null. GetUserID also assigns _userID and replaces
                // ApplicationOption as side effects.
                if (_userID == Guid.Empty)
                {
                    _userID = GetUserID(UserName);

                }
                return _userID;
            }
            set
            {
                _userID = value;
            }
        }

        public static Guid UserSerialKey
        {
            get
            {
                return _userSerialKey;
            }
            set
            {
                _userSerialKey = value;
            }
        }

        public static Guid UnLockKey
        {
            get
            {
                // First tries AppOption.UnLockKey, then the cached option parsed with the Guid
                // constructor. That parse throws when the stored text is not a GUID.
                if (_unLockKey == Guid.Empty)
                {
                    _unLockKey = AppOption.UnLockKey;
                    if (_unLockKey == Guid.Empty)
                    {
                        _unLockKey = new Guid(AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_UNLOCKKEY).ToString());
                    }
                }
                return _unLockKey;
            }
            set
            {
                _unLockKey = value;
            }
        }

        public static string UnLockKeyClass
        {
            set
            {
                _unLockKeyClass = value;
            }
            get
            {
                // Uses the same resolution order as ClientSDK: the assigned value, then
                // AppOption.UnLockKeyClass, then the cached option table.
                if (_unLockKeyClass == null)
                {
                    _unLockKeyClass = AppOption.UnLockKeyClass;
                    if (_unLockKeyClass == null)
                    {
                        _unLockKeyClass = AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_UNLOCKKEYCLASS).ToString();
                    }
                }
                return _unLockKeyClass;
            }
        }

        /// summary>
        /// Current User
        /// /summary>
        public static string UserName { get; set; }
        /// summary>
        /// Email Address
        /// /summary>
        public static string Email { get; set; }
        /// summary>
        /// Society Access List
        /// /summary>
        /// Site Access List
        /// /summary>
        public static string SiteAccessList { get; set; }
        public static string SocietyAccessList { get; set; }

        /// <summary>
        /// These access tables are read by the security helpers below. ClearContext disposes and
        /// clears all of them except GroupListAccess.
        /// </summary>
        public static DataTable DataSubjectAccess { get; set; }
        public static DataTable DataFieldAccess { get; set; }
        public static DataTable GroupListAccess { get; set; }

        public static DataTable MetaColumnAccess { get; set; }


        public static AppOption ApplicationOption
        {
            get
            {
                // Three cases. If there is no option object and no user, a default AppOption is
                // created and its UserId and LanguageId are adopted. If there is no option object
                // but a non-empty user, one is built for that user. If the object's UserId differs
                // from _userID, it is rebuilt. When the option object is null and _userID is
                // Guid.Empty, no branch applies and null is returned.
                if ((_applicationOption == null) && (_userID == null))
                {
                    _applicationOption = new AppOption();
                    _userID = _applicationOption.UserId;
                    _LanguageId = _applicationOption.LanguageId;
                }
                else
                {
                    if ((_applicationOption == null) && (_userID != null) && (_userID != Guid.Empty))
                    {
                        _applicationOption = new AppOption(_userID);
                    }
                    else
                    {
                        if (((_applicationOption != null) && (_userID != _applicationOption.UserId)))
                        {
                            _applicationOption = new AppOption(_userID);
                        }
                    }
                }
                return _applicationOption;
            }
            set
            {
                _applicationOption = value;
            }
        }

        #endregion
        #region State of Connection variables & public accessors
        /// <summary>
        /// The backing state for IsConnected. Its public getter lets the value be read directly as
        /// well.
        /// </summary>
        public static bool _isConnected { get; private set; }
        #endregion
        #region General : Clear Context / Reset Cache / Sql Connection
        /// <summary>
        /// Returns the session to a signed-out state. The first statement reads ApplicationOption
        /// through its getter, which can build an option object just before _applicationOption is
        /// set to null. The bypass settings, unlock key, unlock key class, serial key, mail
        /// settings, WinSDK values and GroupListAccess keep their current values.
        /// </summary>
        public static void ClearContext()
        {
            ApplicationOption.UserId = null;
            _clientSDK = null;
            _defaultSDK = null;
            _applicationOption = null;
            _connectionString = null;
            _userID = null;
            UserName = null;
            Password = null;
            DbServerName = null;
            _DbName = null;
            IsTrustedConnection = false;
            _connectionString = null;
            _isConnected = false;

            if (DataSubjectAccess != null)
            {
                DataSubjectAccess.Dispose();
            }
            if (DataFieldAccess != null)
            {
                DataFieldAccess.Dispose();
            }

            if (MetaColumnAccess != null)
            {
                MetaColumnAccess.Dispose();
            }
            DataSubjectAccess = null;
            DataFieldAccess = null;
            MetaColumnAccess = null;
            SocietyAccessList = null;
            SiteAccessList = null;
        }

        public static void ResetCache()
        {
            // Drops the option object and everything in CacheExt, then reads ApplicationOption.
            // That read builds a new AppOption according to _userID, and OptionInit is called on
            // it after the cache is empty.
            ApplicationOption = null;
            CacheExt.ClearCache();
            ApplicationOption.OptionInit();
           
        }

        /// <summary>
        /// When a session is connected, this builds a pooled connection string with multiple active
        /// result sets enabled. Before connecting, it returns the app.config connection string named
        /// by ConnectionConfigName, or the bypass string when no name is configured.
        /// </summary>
        public static string SqlConnectionString(string serverName, string database, string userName, string password, bool trusted, bool trustedCert)
        {
            SqlConnectionStringBuilder oSqlConnection = new SqlConnectionStringBuilder();
            
            // Byapss !
            if (IsConnected == false)
            {
                // While not connected, all arguments are ignored. A name missing from the
                // connectionStrings section makes the indexer return null, and reading its
                // ConnectionString then throws.
                if (string.IsNullOrEmpty(AppManager.ConnectionConfigName))
                    oSqlConnection.ConnectionString = ByPassConnectionString;
                else
                    oSqlConnection.ConnectionString = ConfigurationManager.ConnectionStrings[AppManager.ConnectionConfigName].ConnectionString;

            }
            else
            {
                // MultipleActiveResultSets lets several readers stay open on one connection. With
                // LoadBalanceTimeout at 1, a connection that has lived longer than one second is
                // discarded rather than reused when it returns to the pool. At most 100 pooled
                // connections are kept.
                oSqlConnection = new SqlConnectionStringBuilder
                {
                    DataSource = serverName,
                    InitialCatalog = database,
                    IntegratedSecurity = trusted,
                    MultipleActiveResultSets = true,
                    Pooling = true,
                    MinPoolSize = 0,
                    MaxPoolSize = 100,
                    LoadBalanceTimeout = 1,
                    UserID = userName,
                    TrustServerCertificate = trustedCert
                };

                // With integrated security the password is left out entirely.
                if (!trusted)
                {
                    oSqlConnection.Password = password;
                }
            }
            return oSqlConnection.ConnectionString;
        }
        #endregion
        #region UserSecurity

        /// <summary>
        /// Loads the MetaUsers row for userName through the named meta query, records the user's ID
        /// and serial key in the static fields, and forces a new AppOption for that user. Returns
        /// null only when no meta query named MetaUsers exists.
        /// </summary>
        public static Guid? GetUserID(string userName)
        {
            using (MetaCommand cmd = MetaCommand.GetMetaQueryByName("MetaUsers", null))
            {
                if (cmd != null)
                {
                    // Quotes in the name are doubled before it is placed in the filter; for
                    // example, O'Neil becomes UserName = 'O''Neil'.
                    cmd.SQLWhere = (string.Format("UserName = '{0}'", userName?.Replace("'", "''")));
                    cmd.FillResultQuery(CommandBehavior.CloseConnection);

                    // Exactly one row is accepted; zero rows and several rows both throw the same
                    // ArgumentException.
                    if (cmd.ResultQuery.Rows.Count == 1)
                    {
                        _userID = new Guid(cmd.ResultQuery.Rows[0]["UserID"].ToString());
                        // The system box admin returns before UserSerialKey is read, so
                        // _userSerialKey keeps its previous value for that user.
                        if (_userID == IdRepository.USER_SQL_SYSTEMBOXADMIN)
                        {
                            ApplicationOption = new AppOption(_userID);
                            return _userID;
                        }
                        // TryParse leaves Guid.Empty in _userSerialKey when the column is empty or
                        // not a GUID.
                        Guid.TryParse(cmd.ResultQuery.Rows[0]["UserSerialKey"].ToString(), out _userSerialKey);
                        //Force app option
                        ApplicationOption = new AppOption(_userID);
                        return _userID;
                    }
                    else
                    {
                        throw new ArgumentException("User Name not unique");
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Reports whether exactly one user has the given serial key. TOP (2) is enough to tell one
        /// match from several, so true means exactly one row and false covers both none and
        /// duplicates.
        /// </summary>
        public static Boolean UniqueUserSerialKey(string serialKey)
        {
            SqlCommand sqlCmd = Connection.Command();
            SqlDataReader sqlMetaReader = null;
            DataTable users = new DataTable();
            try
            {
                sqlCmd.CommandText = "SELECT TOP (2) [UserID] ,[UserName],[UserSerialKey] FROM [dbo].[MetaUsers] WHERE UserSerialKey = @serialKey";
                sqlCmd.Parameters.AddWithValue("@serialKey", (object)serialKey ?? DBNull.Value);
                sqlMetaReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (sqlMetaReader.HasRows)
                {
                    users.Load(sqlMetaReader);
                    if (users.Rows.Count == 1)
                    { return true; }
                    else
                    { return false; }
                }
                else
                { return false; }
            }
            catch (Exception ex)
            {
                // Any failure is replaced by a new exception carrying the SQL text; the original
                // exception is not attached.
                throw new Exception(string.Format("Invalid SQL command: UniqueUserSerialKey: {0} {1}", "\r\n", sqlCmd.CommandText));
            }
            finally
            {
                // With CommandBehavior.CloseConnection, closing the reader also closes the
                // connection taken from Connection.Command().
                if (sqlMetaReader != null)
                {
                    sqlMetaReader.Close();
                }
                users.Dispose();
                sqlCmd.Dispose();
            }
        }
        /// <summary>
        /// Runs the caller's select with its parameters and maps only the first row into a
        /// MetaValue; further rows are ignored. Returns null when there are no rows. The result
        /// needs all seven mapped columns, and MetaValueID must hold a non-null GUID for the cast
        /// to succeed.
        /// </summary>
        internal static MetaValue GetMetaValue(string selectStatement, params SqlParameter[] parameters)
        {
            SqlCommand sqlCmd = Connection.Command();
            SqlDataReader sqlMetaReader = null;
            DataTable users = new DataTable();

            DataRow oRow = null;

            MetaValue oMeta = null;
            try
            {
                sqlCmd.CommandText = selectStatement;
                sqlCmd.Parameters.AddRange(parameters);
                sqlMetaReader = sqlCmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (sqlMetaReader.HasRows)
                {
                    users.Load(sqlMetaReader);
                    oRow = users.Rows[0];
                    oMeta = new MetaValue();
                    oMeta.MetaValueID = (Guid)oRow["MetaValueID"];
                    oMeta.ValueID = oRow["ValueID"].ToString();
                    oMeta.Value = oRow["Value"].ToString();
                    oMeta.ValueDescr_ALT = oRow["ValueDescr_ALT"].ToString();
                    oMeta.ValueDescr_PRM = oRow["ValueDescr_PRM"].ToString();
                    oMeta.Notes = oRow["Notes"].ToString();
                    oMeta.SystemRecord = Convert.ToBoolean(oRow["SystemRecord"]);
                }
            }
            catch (Exception)
            {
                // Every failure, whatever statement was passed, is reported with this message and
                // the command text.
                throw new Exception(string.Format("Invalid SQL command: MetaValue.GetMetaValueByCode{0} {1}", "\r\n", sqlCmd.CommandText));
            }
            finally
            {
                if (sqlMetaReader != null) { sqlMetaReader.Close(); }
                users.Dispose();
                sqlCmd.Dispose();
            }
            return oMeta;
        }
        #endregion
        #region UserAccess Data Table
        
        public static DataTable GetUserColumnSecurity(string queryName, Guid? userID)
        {
            DataRow[] arrUserFilter = null;
            var strFilter = string.Format("QueryName = '{0}'",
                                            queryName);
            // Filters MetaColumnAccess by query name. When nothing matches, it throws with a
            // message asking the user to refresh the profile. Otherwise the matches are returned
            // as a new table.
            arrUserFilter = MetaColumnAccess.Select(strFilter);
            if (arrUserFilter.Count() == 0)
            {
                throw new Exception("Refresh your profile to fix issue or call your SystemAdmin.");
            }
            return arrUserFilter.CopyToDataTable();
        }

        public static string GetGCCTSSecurity(string accessType, Guid listId)
        {
            // Takes the first DataFieldAccess row with matching Type and ListID and returns its
            // InValue. When there is no row, or InValue is blank or the two-character text '', it
            // returns the empty GUID wrapped in single quotes:
            // '00000000-0000-0000-0000-000000000000'.
            DataView dvGroupComputedColumnAccess = DataFieldAccess.AsEnumerable()
                                                                        .Where(oDataFieldSecurity => oDataFieldSecurity.Field<string>("Type") == accessType &&
                                                                               oDataFieldSecurity.Field<Guid>("ListID") == listId)
                                                                        .AsDataView();

            if ((dvGroupComputedColumnAccess.Count == 0) || (string.IsNullOrWhiteSpace(dvGroupComputedColumnAccess[0].Row["InValue"].ToString()))
                ||
                 (dvGroupComputedColumnAccess[0].Row["InValue"].ToString() == "''"))
            {
                return string.Format("'{0}'", Guid.Empty);
            }
            else
                return dvGroupComputedColumnAccess[0].Row["InValue"].ToString();
        }


        public static string GetGCCTSSecurity(string accessType, Guid listId,ref bool empty)
        {
            // Same lookup and fallback as the overload above. It also sets empty to true when the
            // quoted empty GUID is returned and to false when a real InValue is returned.
            DataView dvGroupComputedColumnAccess = DataFieldAccess.AsEnumerable()
                                                                        .Where(oDataFieldSecurity => oDataFieldSecurity.Field<string>("Type") == accessType &&
                                                                               oDataFieldSecurity.Field<Guid>("ListID") == listId)
                                                                        .AsDataView();

            if ((dvGroupComputedColumnAccess.Count == 0) || (string.IsNullOrWhiteSpace(dvGroupComputedColumnAccess[0].Row["InValue"].ToString()))
                ||
                 (dvGroupComputedColumnAccess[0].Row["InValue"].ToString() == "''"))
            {
                empty = true;
                return string.Format("'{0}'", Guid.Empty);
            }
            else
                empty = false;
                return dvGroupComputedColumnAccess[0].Row["InValue"].ToString();
        }
        /// summary> 
        /// return true if user Group is power user GroupName = Power_User
        /// /summary>
        public static bool IsPowerUser()
        {
            // Returns false when the group table is not loaded. Otherwise it is true when some row
            // pairs the current UserName, compared case-insensitively through ToLower, with either
            // the power user group or the system box admin group, so box admins also count as
            // power users.
            if (GroupListAccess == null)
            { return false; }
            var oQueryGroupFilter = from oDataSubjectAccess in GroupListAccess.AsEnumerable()
                                    where (oDataSubjectAccess.Field<string>("UserName").ToLower() == UserName.ToLower() && (oDataSubjectAccess.Field<Guid>("GroupID_FK") == IdRepository.META_METAUSERGROUP_SYSTEMBOXADMIN || oDataSubjectAccess.Field<Guid>("GroupID_FK") == IdRepository.META_METAUSERGROUP_POWERUSER))
                                    select oDataSubjectAccess;

            if (oQueryGroupFilter.Count() == 0)
            {
                return false;
            }
            return true;
        }
        /// summary> 
        /// return true if user Group is System_BOXAdmin GroupName = System_BOXAdmin 
        /// /summary>
        public static bool IsSysBOXAdmin()
        {
            // Same check as IsPowerUser, but only the system box admin group qualifies.
            if (GroupListAccess == null)
            { return false; }
            var oQueryGroupFilter = from oDataSubjectAccess in GroupListAccess.AsEnumerable()
                                    where (oDataSubjectAccess.Field<string>("UserName").ToLower() == UserName.ToLower() && oDataSubjectAccess.Field<Guid>("GroupID_FK") == IdRepository.META_METAUSERGROUP_SYSTEMBOXADMIN)
                                    select oDataSubjectAccess;

            if (oQueryGroupFilter.Count() == 0)
            {
                return false;
            }
            return true;
        }


        /// <summary> 
        /// Controls the Security Access
        /// controlType:  WINFORM,WINMETAQUERY,AGENDAEVENT,
        /// </summary>
        public static DataView GetControlSecurity(string controlCD, string controlType)
        {
            // Returns null when the access table is absent or no row has both the control code and
            // the control type. Otherwise it returns the view of a copied table, so changes to the
            // result do not touch DataSubjectAccess.
            if (DataSubjectAccess == null)
            {
                return null;
            }

            var dvControl = DataSubjectAccess.AsEnumerable()
                                                                        .Where(oDataSubjectAccess => oDataSubjectAccess.Field<string>("ControlCd") == controlCD &&
                                                                               oDataSubjectAccess.Field<string>("ControlType") == controlType)
                                                                        .AsDataView();
            if (dvControl.Count == 0)
            {
                return null;
            }

            return dvControl.ToTable().DefaultView;
        }

        /// <summary> 
        /// Controls the Security Access
        /// Return Query Name If Query is logical Group with Form Context
        /// </summary>
        public static string GetControlMqFromForm(string formCD, string queryName)
        {
            // Finds a METAQ row whose LogicalGroup contains formCD as a substring and whose
            // ControlName or ControlCD equals queryName. Because the test is a substring match,
            // formCD "FRM1" also matches a group text "FRM10". A null LogicalGroup is treated as
            // empty and never matches a non-empty formCD.
            DataView dvControl = null;
            if (DataSubjectAccess == null)
            {
                return null;
            }
            // Get Access to METAQ 
            dvControl = DataSubjectAccess.AsEnumerable()
                                                                        .Where(oDataSubjectAccess => (oDataSubjectAccess.Field<string>("LogicalGroup") ?? "").Contains(formCD) &&
                                                                               oDataSubjectAccess.Field<string>("ControlType") == "METAQ" &&
                                                                               (oDataSubjectAccess.Field<string>("ControlName") == queryName || oDataSubjectAccess.Field<string>("ControlCD") == queryName))
                                                                        .AsDataView();
            if (dvControl.Count == 0)
            {
                return null;
            }
            // When several rows match, the ControlCD of the first one is returned.
            return dvControl[0].Row["ControlCD"].ToString();
        }
        #endregion
    }
}
