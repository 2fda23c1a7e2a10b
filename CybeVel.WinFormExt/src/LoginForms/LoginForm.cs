/*
 * Runs the DevExpress login dialog that picks a SQL Server, database and authentication mode, then
 * connects the application through the shared AppManager settings. The user can fill in the
 * connect tab by hand or double-click a saved recent connection, which first copies its values
 * back into that tab. Connect validates the inputs, builds the connection string, checks the user
 * ID and serial key, and pushes the recent entry to the front of the in-memory list. The list is
 * read from an XML file when the form loads and written back when the form closes, with passwords
 * protected by Windows DPAPI for the current user. Server and database combos are filled on demand
 * from a server-list file or from SMOExt.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CybeVel.CommonExt.Base;
using CybeVel.CommonSTD.Utils;
using CybeVel.WinFormExt.Forms;
using CybeVel.WinFormExt.Properties;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Microsoft.Data.SqlClient;
using SystemBOXSDK;

namespace CybeVel.WinFormExt.LoginForms
{
    /// <summary>
    /// Logon and connection window
    /// </summary>
    public class LoginForm : XtraForm
    {
        #region Private constants
        /// <summary>
        /// Warning if server version is not 2005 or superior
        /// <value>Invalid server version. SQL Server 2005 or later is required.</value>
        /// </summary>
        private const string CST_INVALIDSERVERVERSION_MSG =
          "Invalid server version. SQL Server 2005  or later is required.";
        /// <summary>
        /// Message when error finding servers occurs
        /// <value>Error finding servers</value>
        /// </summary>
        private const string CST_ERRORFINDINGSERVERS_MSG = "Error finding servers";
        /// <summary>
        /// Message when error getting database occurs
        /// <value>Error getting databases</value>
        /// </summary>
        private const string CST_ERRORGETTINGDATABASES_MSG = "Error getting databases";
        /// <summary>
        /// Message when no server is found at startup
        /// <value>No server found</value>
        /// </summary>
        private const string CST_NOSERVERFOUND_MSG = "No server found";
        /// <summary>
        /// Message when there are no databases on a server
        /// <value>No databases</value>
        /// </summary>
        private const string CST_NODATABASES_MSG = "No databases";
        /// <summary>
        /// Instructions when user haven't select a server
        /// <value>Select server</value>
        /// </summary>
        private const string CST_SELECTSERVER_MSG = "Select server";
        /// <summary>
        /// RecentCon registry key
        /// </summary>
        private const string CST_REGISTRYKEY = "RecentCon";
        /// <summary>
        /// Message when recent connections cannot be saved
        /// </summary>
        private const string CST_READONLY_FORMAT =
          "Unable to save recent connections. {0} is readonly.";
        /// <summary>
        /// Format to use for servers with a specific instance
        /// </summary>
        private const string CST_SERVERDATABASE_FORMAT = "{0}.{1}";

        /// <summary>
        /// Name of the recent connection dataset
        /// </summary>
        private const string CST_RECENTCONDATASET_NAME = "RecentConnections";
        /// <summary>
        /// Name of the recent connection data table
        /// </summary>
        private const string CST_RECENTCONDATATABLE_NAME = "RecentConnection";
        /// <summary>
        /// Name of the Datasource field
        /// </summary>
        private const string CST_FIELD_DATASOURCE = "Datasource";
        /// <summary>
        /// Name of the Database field
        /// </summary>
        private const string CST_FIELD_DATABASE = "Database";
        /// <summary>
        /// Name of the Trusted field
        /// </summary>
        private const string CST_FIELD_TRUSTED = "Trusted";
        /// <summary>
        /// Name of the Username field
        /// </summary>
        private const string CST_FIELD_USERNAME = "Username";
        #endregion

        #region Private Members

        /// <summary>
        /// Holds the stream opened by GetRecentConnection over recent.xml in the per-user
        /// application data folder; it stays null until that method runs.
        /// </summary>
        public FileStream _userConnection { get; private set; }

        /// <summary>
        /// Receives the shared connection from the constructor or from CommonExt.Base.Connection.Db
        /// after a successful Connect, which closes it before checking the user.
        /// </summary>
        private SqlConnection Connection;
        private bool IsInitialized;
        private bool IsLoaded;
        /// <summary>
        /// Servers shown in cmbServer. The two-argument constructor may set this to null, which
        /// PopulateServerList treats as "fetch again".
        /// </summary>
        private ArrayList ServerList = new ArrayList();
        /// <summary>
        /// In-memory recent connections, newest first, bound to listBoxConnections. Every change is
        /// followed by re-setting DataSource, because a plain ArrayList gives the list box no
        /// change notification.
        /// </summary>
        private ArrayList RecentConnections = new ArrayList();
        private bool serverChanged;
        private bool mustEnterDatabaseName;
        private bool mustEnterServerName;
        private const int MAX_RECENT = 15;

        private const bool CST_ALLOWDEFAULTCONNECTION_DEFAULT = true;

        #endregion

        #region Public Members

        /// <summary>
        /// True for Windows authentication. cmbAuth_SelectedValueChanged and Connect switch it, and
        /// ValidateConnectionInfo and PopulateDatabaseList read it to decide whether a password is
        /// needed.
        /// </summary>
        private bool IsTrusted = true;

        #endregion

        #region Constructor
        /// <summary>
        /// Designer-friendly constructor: it leaves Connection and ServerList at their defaults and
        /// IsInitialized false.
        /// </summary>
        public LoginForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Start new instance
        /// </summary>
        /// <param name="connection">SqlConnection</param>
        public LoginForm(SqlConnection connection, ArrayList servers = null)
        {
            // Stores the caller's connection and optional server list. Passing no list sets
            // ServerList to null, so the first dropdown queries SMOExt for servers.
            InitializeComponent();
            Connection = connection;
            ServerList = servers;
            IsInitialized = true;
        }
        #endregion
        #region Form Events

        private void linkOptions_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Opens the server manager modally; nothing in this form is refreshed afterwards.
            ServerManagerForm s = new ServerManagerForm();
            s.ShowDialog();
        }

        private void btnServerList_Click(object sender, EventArgs e)
        {
            ServerManagerForm s = new ServerManagerForm();
            s.ShowDialog();
        }

        /// <summary>
        /// Form load event
        /// Populate recent connection list
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            Logger.Info("Loading RecentConnection");
            // Loads recent.xml into RecentConnections and binds it, so the first saved entry can
            // be preselected just below.
            PopulateRecentConnectionsList();
            
            if (listBoxConnections.Items.Count > 0)
                listBoxConnections.SelectedIndex = 0;

            // Try to determine local user name
            txtUsername.Text = Environment.UserName;
            // Username defaults to the Windows account name and the password always starts empty,
            // even when a recent entry is selected.
            txtPassword.Text = String.Empty;
            IsLoaded = true;
        }
        #endregion

        #region Connection
        /// <summary>
        /// Connect and close login form
        /// </summary>
        private void ConnectAndClose()
        {
            // Connect returns true only after the connection string, user ID and serial-key checks
            // all pass; on false the form stays open and nothing below runs.
            if (Connect())
            {
                // Setting DialogResult before Close lets the caller's ShowDialog see OK. Close
                // also raises FormClosing, which writes the recent list to disk.
                DialogResult = DialogResult.OK;
                // The culture name comes from application options; the thread culture and UI
                // culture are both replaced before the separators are overridden on top of that
                // culture.
                string currentCulture = Convert.ToString(AppManager.ApplicationOption.Culture);
                Thread.CurrentThread.CurrentCulture = new CultureInfo(currentCulture);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(currentCulture);
                // GetSeparator is called before DecimalSeparator and ThousandsSeparator are read,
                // so the separators copied into the number format are the ones it leaves in
                // AppOption.
                AppOption.GetSeparator();
                Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator = AppOption.DecimalSeparator;
                Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = AppOption.ThousandsSeparator;
                AppManager.ByPassConnectionString = AppManager.ConnectionString;
                Logger.Info("Connection with culture " + currentCulture.ToString());
                Close();
            }
        }
        /// <summary>
        /// Connect to the database if connection is valid
        /// </summary>
        private bool Connect()
        {

            // The old cursor is kept so the finally block can restore it on every exit path,
            // including the early returns and exceptions.
            Cursor _oldcursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            Logger.Info("Connect started");
            // Clear errors so it doesn't overlap with previous validation
            ErrorProvider.ClearErrors();

            try
            {
                RecentConnection cnn;

                // The connect tab builds a new RecentConnection from the controls. When cmbAuth
                // index 0 is selected the stored password is blank, so Windows-authentication
                // entries never carry one.
                if (xtraTabConnect.SelectedTabPage == xtraTabConnectTo)
                {

                    if (cmbAuth.SelectedIndex == 0)
                    {
                        // IsTrusted is passed as it stands here; it follows the cmbAuth text, not
                        // the index tested above.
                        cnn = new RecentConnection(cmbServer.Text, cmbDataBase.Text, IsTrusted, txtUsername.Text, "");

                    }
                    else
                    {
                        cnn = new RecentConnection(cmbServer.Text, cmbDataBase.Text, IsTrusted, txtUsername.Text, txtPassword.Text);
                    }
                    Logger.Info("AppManager props");

                    AppManager.DbName = cnn.Database;
                    AppManager.DbServerName = cnn.Datasource;
                    AppManager.UserName = cnn.Username;
                    AppManager.IsTrustedConnection = cnn.Trusted;
                    AppManager.TrustServerCertificate = true;

                }

                else
                {
                    // Choosing from the recent list never connects directly. The entry's values
                    // are copied into the connect tab, that tab is selected, and false is
                    // returned, so the user must press Connect again from there.
                    RecentConnection s = ((RecentConnection)listBoxConnections.SelectedItem);
                    // Trusted entries disable the password box and select auth index 0. SQL
                    // entries restore the decrypted password, select index 1 and focus the
                    // password box with its text selected for retyping.
                    if (s.Trusted)
                    {
                        cnn = s;
                        AppManager.DbName = cnn.Database;
                        AppManager.DbServerName = cnn.Datasource;
                        AppManager.UserName = cnn.Username;
                        AppManager.IsTrustedConnection = cnn.Trusted;
                        AppManager.TrustServerCertificate = true;

                        cmbServer.Text = s.Datasource;
                        cmbDataBase.Text = s.Database;
                        txtUsername.Text = s.Username;
                        cmbAuth.SelectedIndex = 0;
                        IsTrusted = true;
                        xtraTabConnect.SelectedTabPage = xtraTabConnectTo;
                        AppManager.DbName = cmbDataBase.Text;
                        AppManager.DbServerName = cmbServer.Text;
                        AppManager.UserName = txtUsername.Text;
                        AppManager.IsTrustedConnection = IsTrusted;

                        txtPassword.Enabled = false;


                        return false;
                       
                    }
                    else
                    {
                        cmbServer.Text = s.Datasource;
                        cmbDataBase.Text = s.Database;
                        txtUsername.Text = s.Username;
                        txtPassword.Text = s.Password;
                        cmbAuth.SelectedIndex = 1;
                        IsTrusted = false;
                        xtraTabConnect.SelectedTabPage = xtraTabConnectTo;
                        AppManager.DbName = cmbDataBase.Text;
                        AppManager.DbServerName = cmbServer.Text;
                        AppManager.UserName = txtUsername.Text;
                        AppManager.IsTrustedConnection = IsTrusted;

                        txtPassword.Enabled = true;
                        txtPassword.Focus();
                        txtPassword.SelectAll();

                        return false;
                    }

                }

                #region Validations 
                Logger.Info("Validate connection info");

                //Server and Database must be filled

                if (!ValidateConnectionInfo())
                {
                    // Shown when any required field is blank; see ValidateConnectionInfo for the
                    // exact checks and their order.
                    MessageWindow.ShowMessage(
                    Properties.Resources.ConnectionValues,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    return false;
                }
                #endregion
                // Create connection and update properties

                AppManager.Password = txtPassword.Text;

                // IsConnected is raised before the string is built and the user is checked; the
                // catch block sets it back to false if any later step throws.
                AppManager.IsConnected = true;
                // Every part of the string comes from the AppManager properties set in the tab
                // branch above, plus the password typed in txtPassword.
                AppManager.ConnectionString = AppManager.SqlConnectionString(AppManager.DbServerName, AppManager.DbName, AppManager.UserName, AppManager.Password, AppManager.IsTrustedConnection, AppManager.TrustServerCertificate);
                // From here on the form uses the application-wide connection object rather than
                // the one passed to the constructor.
                Connection = global::CybeVel.CommonExt.Base.Connection.Db;

                // Save recent connection values
                AddRecentConnection(cnn);
                // Save connection string as defaut
                if (checkDefaultCon.Checked)
                {
                    // Saved only when "use as default" is checked. The string saved is the full
                    // connection string, including the password for SQL logins.
                    SaveDefaultConnection(AppManager.ConnectionString);
                }
                Logger.Info("CommonExt.Base.Connection prend la relève.");
                // The shared connection is closed and all pools are cleared, so the user lookup
                // below opens fresh connections built from the new connection string.
                Connection.Close();
                SqlConnection.ClearAllPools();
                // A missing or empty user ID turns into an exception with a localized message; the
                // catch below shows it to the user and returns false.
                var _userId = AppManager.GetUserID(txtUsername.Text);
                if (_userId == null || _userId == Guid.Empty) { throw new Exception(DeskTopManager.GetMetaString("MES-000173")); }
                // The serial-key check runs only after the installation delay has passed, and
                // never for the built-in SystemBox admin user; an empty key aborts the login.
                if(Util.InstDelayPassed() && (AppManager.UserID != IdRepository.USER_SQL_SYSTEMBOXADMIN))
                {
                    AppManager.UserSerialKey = Util.ValidateClientSerialKey();
                    if (AppManager.UserSerialKey == Guid.Empty) { throw new Exception(DeskTopManager.GetMetaString("MES-000250")); }
                }
                AppManager.SetDbCurrentLanguage(); 

                return true;
            }
            // Catch timeout and connect not established
            catch (Exception ex)
            {
                // Only the stack trace is logged; the message reaches the user through an error
                // icon or a message box.
                Logger.Error(ex.StackTrace);
                AppManager.IsConnected = false;
                // Recognised SQL errors and missing files are shown next to the relevant control
                // or in a warning. Anything else shows the message plus any inner message. Both
                // paths return false.
                if (!HandleConnectException(ex))
                {
                    MessageWindow.ShowMessage(
                    ex.Message + ex.InnerException?.Message,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    return false;
                }
                return false;
            }
            finally
            {
                Cursor = _oldcursor;
            }
        }


        /// <summary>
        /// Validate connection info
        /// </summary>
        private bool ValidateConnectionInfo()
        {
            // Checks run in order: server, database, username, then a password only when IsTrusted
            // is false, then that some auth mode is chosen. For example, a server, database and
            // user with an empty password and SQL auth returns false at the fourth check.
            if (String.IsNullOrEmpty(cmbServer.Text))
                return false;
            else if (String.IsNullOrEmpty(cmbDataBase.Text))
                return false;
            else if (String.IsNullOrEmpty(txtUsername.Text))
                return false;
            else if (String.IsNullOrEmpty(txtPassword.Text) && !IsTrusted)
                return false;
            else if (cmbAuth.SelectedIndex == -1)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Save default connection
        /// </summary>
        private void SaveDefaultConnection(string connection)
        {
            try
            {
                // Any exception from writing the setting is caught and shown, so a failure here
                // does not cancel the connection that already succeeded.
                AppManager.AutoConnectionStrings = connection;
            }
            catch (Exception Ex)
            {
                MessageWindow.ShowMessage(
                "Error writing app settings" + Ex.Message,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
        }

        #endregion

        #region GUI
        /// <summary>
        /// Manage connect exceptions
        /// </summary>
        /// <param name="ex">Exception message</param>
        /// <returns>True if the exception was handled else false</returns>
        private bool HandleConnectException(Exception ex)
        {
            // Handle Sql Errors
            SqlException myex = ex as SqlException;
            // Errors are matched on SqlException.Number against SQLErrorEnum; a match places an
            // error icon on the related control instead of showing a dialog.
            if (myex != null)
            {
                // InvalidInstance and InvalidServer both point the user at the server combo.
                if (myex.Number == (int)SQLErrorEnum.InvalidServer || myex.Number == (int)SQLErrorEnum.InvalidInstance)
                {
                    ErrorProvider.SetError(cmbServer, "Invalid server");
                    return true;
                }
                else if (myex.Number == (int)SQLErrorEnum.InvalidDatabase)
                {
                    ErrorProvider.SetError(cmbDataBase, "Invalid database");
                    return true;
                }
                else if (myex.Number == (int)SQLErrorEnum.InvalidCredentials)
                {
                    ErrorProvider.SetError(txtPassword, "Invalid credentials");
                    return true;
                }
                else if (myex.Number == (int)SQLErrorEnum.UserNotTruster)
                {
                    ErrorProvider.SetError(cmbAuth, "Current user not associated");
                    return true;
                }
                else if (myex.Number == (int)SQLErrorEnum.UserLockedOut)
                {
                    ErrorProvider.SetError(txtUsername, "User locked out");
                    return true;
                }
                else
                    return false;
            }
            else
            {
                // A FileNotFoundException is the only non-SQL exception treated as handled; it is
                // shown as a warning.
                FileNotFoundException myex2 = ex as FileNotFoundException;
                if (myex2 != null)
                {
                    MessageWindow.ShowMessage(
                         myex2.Message,
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Warning);
                    return true;
                }
                else
                    return false;
                }
        }

        /// <summary>
        /// Load the recent connections from the user file
        /// </summary>
        public void GetRecentConnection()
        {
            // OpenOrCreate creates an empty file when none exists. This reads recent.xml directly
            // in UserAppDataPath, whereas GetRecentConnectionFileName uses that path's parent
            // folder.
            _userConnection = new System.IO.FileStream(Application.UserAppDataPath + @"\recent.xml", FileMode.OpenOrCreate);
            using (DataSet dSet = new DataSet())
            {
                // Rows read here get an empty password; only LoadRecentConnectionsFromXML restores
                // passwords.
                dSet.ReadXml(_userConnection);
                // Clear the current list of connections
                RecentConnections.Clear();
                // If a connection was found, add it to the list
                if (dSet.Tables.Contains(CST_RECENTCONDATATABLE_NAME))
                {
                    // Rows are read only from the RecentConnection table; a file without it leaves
                    // the list empty after the Clear above.
                    foreach (DataRow dRow in dSet.Tables[CST_RECENTCONDATATABLE_NAME].Rows)
                    {
                        RecentConnections.Add(
                      new RecentConnection(dRow[CST_FIELD_DATASOURCE].ToString(),
                                       dRow[CST_FIELD_DATABASE].ToString(),
                                       Convert.ToBoolean(dRow[CST_FIELD_TRUSTED]),
                                       dRow[CST_FIELD_USERNAME].ToString(), "")
                      );
                    }
                }
            }
        }
        /// <summary>
        /// Fixed path checked before SMOExt is asked; when the file exists, its contents alone
        /// decide the server list.
        /// </summary>
        string ServerListFile = @"c:\ServerList.xml";

        /// <summary>
        /// Set once the server combo has been filled, so later dropdowns without a server-list file
        /// do not add the same servers twice.
        /// </summary>
        bool ListServerloaded = false;
        /// <summary>
        /// Populate the list of available servers
        /// </summary>
        private void PopulateServerList(bool refresh)
        {
            // The cursor is reset to DefaultCursor at the end rather than to the cursor that was
            // active on entry.
            this.Cursor = Cursors.WaitCursor;

            if (File.Exists(ServerListFile))
            {

                // The file path rebuilds everything each time: it clears the combo items, replaces
                // the list and clears the loaded flag so the fill step below runs again.
                cmbServer.Properties.Items.Clear();
                ServerList = new ArrayList();
                ListServerloaded = false;
                XmlDocument xmlDoc = new XmlDocument();
                // With XmlResolver set to null, Load does not fetch external resources such as
                // DTDs referenced by the file.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(ServerListFile);
                // Only top-level nodes named ServerListItem are read. Each child must carry a
                // Server attribute, and its value becomes one entry.
                foreach (XmlNode node in xmlDoc)
                {
                    if (node.Name == "ServerListItem")
                    {
                        foreach (XmlNode child in node.ChildNodes)
                        {
                            ServerList.Add(child.Attributes["Server"].Value);
                            cmbServer.Enabled = true;
                        }
                    }

                }

            }

            else
            {

                // Get servers list
                if (refresh || ServerList == null || ServerList.Count == 0)
                    ServerList = SMOExt.GetServerList(refresh);
            }
            // A null list shows an error text in the combo and an empty list shows "No server
            // found"; only a non-empty list that is not loaded yet fills the combo items.
            if (ServerList == null)
            {
                cmbServer.Text = CST_ERRORFINDINGSERVERS_MSG;
            }
            else
            {
                if (ServerList.Count == 0)
                {
                    cmbServer.Text = CST_NOSERVERFOUND_MSG;
                }
                else if (ServerList.Count > 0 && !ListServerloaded)
                {

                    cmbServer.Properties.Items.AddRange(ServerList);
                    cmbServer.Enabled = true;
                    ListServerloaded = true;
                }
            }
            this.Cursor = this.DefaultCursor;
        }
        /// <summary>
        /// Populate the list of available databases
        /// </summary>
        private void PopulateDatabaseList()
        {
            // Uses the current server text and credentials, so for SQL logins the username and
            // password must be entered before the database dropdown is opened.
            this.Cursor = Cursors.WaitCursor;

            // Get database list
            ArrayList dbList = SMOExt.GetDatabaseList(cmbServer.Text, IsTrusted, txtUsername.Text, txtPassword.Text);
            // Update combo box item
            cmbDataBase.Properties.Items.Clear();


            // When no server is chosen, the list fetched above is ignored and the combo shows a
            // "Select server" prompt instead.
            if (Convert.ToString(cmbServer.EditValue) == string.Empty)
            {
                cmbDataBase.Properties.Items.Add(CST_SELECTSERVER_MSG);
                cmbDataBase.Text = CST_SELECTSERVER_MSG;

            }


            else

            if (dbList == null)
            {
                cmbDataBase.Text = CST_ERRORGETTINGDATABASES_MSG;
            }
            else if (dbList.Count == 0)
            {
                cmbDataBase.Text = CST_NODATABASES_MSG;
                cmbDataBase.Enabled = false;
            }

            else if (dbList.Count > 0)
            {
                // Connect is enabled only here, when at least one database was found, and the
                // dropdown opens at once.
                cmbDataBase.Properties.Items.AddRange(dbList);
                cmbDataBase.Enabled = true;
                cmbDataBase.ShowPopup();
                btnConnect.Enabled = true;
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Connect to selected database
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Same path as double-clicking a recent entry.
            ConnectAndClose();
        }
        /// <summary>
        /// Cancel login
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Connect to selected database
        /// </summary>
        private void listBoxConnections_DoubleClick(object sender, EventArgs e)
        {
            ConnectAndClose();
        }

        private void CheckAllowDefaultConnection()
        {
            // Starts at true. A missing or empty AllowDefaultConnection app setting keeps that
            // value, and text that is not a boolean throws FormatException to the caller.
            bool _AllowDefaultConnection = CST_ALLOWDEFAULTCONNECTION_DEFAULT;
            try
            {

                string _AllowDefaultConnectionString = Convert.ToString(ConfigurationManager.AppSettings["AllowDefaultConnection"]);
                if (!String.IsNullOrEmpty(_AllowDefaultConnectionString))
                {
                    _AllowDefaultConnection = bool.Parse(_AllowDefaultConnectionString);
                }
            }
            catch (FormatException)
            {
                throw;
            }
        }


        #endregion

        #region Recent connections

        /// <summary>
        /// Populate the list of availables recent connections
        /// </summary>
        private void PopulateRecentConnectionsList()
        {
            // When the file is absent, RecentConnections keeps whatever it held, which is empty on
            // first load.
            LoadRecentConnections();
            listBoxConnections.DataSource = RecentConnections;
        }

        public string GetRecentConnectionFileName()
        {
            // Taking the parent removes the last folder of the per-user application data path, so
            // the file sits one level above it.
            var currentDir = Convert.ToString(Directory.GetParent(Application.UserAppDataPath).FullName);
            return string.Format("{0}/recent.xml", currentDir);
        }

        private void LoadRecentConnections()
        {

            if (File.Exists(GetRecentConnectionFileName()))
            {
                LoadRecentConnectionsFromXML();
            }
        }

        private void LoadRecentConnectionsFromXML()
        {
            using (DataSet dSet = new DataSet())
            {
                // Unlike GetRecentConnection, this reads the Password column and decrypts it. A
                // file without that column would fail when a row's Password is looked up.
                dSet.ReadXml(GetRecentConnectionFileName());
                // Clear the current list of connections
                RecentConnections.Clear();
                // If a connection was found, add it to the list
                if (dSet.Tables.Contains(CST_RECENTCONDATATABLE_NAME))
                {
                    foreach (DataRow dRow in dSet.Tables[CST_RECENTCONDATATABLE_NAME].Rows)
                    {
                        RecentConnections.Add(
                      new RecentConnection(dRow[CST_FIELD_DATASOURCE].ToString(),
                                       dRow[CST_FIELD_DATABASE].ToString(),
                                       Convert.ToBoolean(dRow[CST_FIELD_TRUSTED]),  dRow[CST_FIELD_USERNAME].ToString(), UnprotectPassword(dRow["Password"].ToString()))
                      );
                    }
                }
            }
        }

        private void SaveRecentConnections()
        {
            // Overwrites the whole file on each save, so deletions and clears in the list are
            // persisted too.
            RecentConnectionsAsDataSet().WriteXml(GetRecentConnectionFileName());
        }

        private DataSet RecentConnectionsAsDataSet()
        {
            DataSet dSet = BuildRecentConnectionDataSet();
            DataTable dTable = dSet.Tables[CST_RECENTCONDATATABLE_NAME];
            foreach (RecentConnection recentConnection in RecentConnections)
            {

                // Rows.Add with an object array fills columns by position, so ToValueArray must
                // return Datasource, Database, Trusted, Username and Password in that order.
                DataRow dRow = dTable.Rows.Add(recentConnection.ToValueArray());
                // The plain password just placed in the row is replaced by its protected Base64
                // form before the file is written.
                dRow["Password"] = ProtectPassword(Convert.ToString(dRow["Password"]));
            }
            return dSet;
        }

        private static string ProtectPassword(string password)
        {
            if (String.IsNullOrEmpty(password))
                return password;
            // DPAPI with CurrentUser scope ties the data to this Windows account, so only the same
            // user can decrypt it. Empty or null passwords are stored as they are.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(data);
        }

        private static string UnprotectPassword(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;
            // A value that is not Base64, or cannot be decrypted for the current user, is returned
            // unchanged, so plain-text entries still load.
            try
            {
                byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return value;
            }
            catch (CryptographicException)
            {
                return value;
            }
        }
        /// <summary>
        /// The column names and types here define the XML schema that both loaders expect to read.
        /// </summary>
        private DataSet BuildRecentConnectionDataSet()
        {
            DataSet dSet = new DataSet(CST_RECENTCONDATASET_NAME);
            DataTable dTable = dSet.Tables.Add(CST_RECENTCONDATATABLE_NAME);
            dTable.Columns.Add(CST_FIELD_DATASOURCE, typeof(string));
            dTable.Columns.Add(CST_FIELD_DATABASE, typeof(string));
            dTable.Columns.Add(CST_FIELD_TRUSTED, typeof(bool));
            dTable.Columns.Add(CST_FIELD_USERNAME, typeof(string));
            dTable.Columns.Add("Password", typeof(string));

            return dSet;
        }
        /// <summary>
        /// Add a connection to the list of recent #connections
        /// </summary>
        /// <param name="recentConnection"></param>
        public void AddRecentConnection(RecentConnection recentConnection)
        {
            if (recentConnection != null)
            {
                // ArrayList.Remove drops the first item that Equals the new entry, and the entry
                // is then inserted at index 0. Whether an older copy is replaced therefore depends
                // on how RecentConnection compares.
                RecentConnections.Remove(recentConnection);
                RecentConnections.Insert(0, recentConnection);
                if (checkDefaultCon.Checked)
                {

                }
            }
        }

        private void ShowRecentConnectionLocation()
        {
            MessageBox.Show(GetRecentConnectionFileName());
        }

        private void ClearRecentConnections()
        {
            Cursor oldcur = Cursor;
            Cursor = Cursors.WaitCursor;
            // The list box is unbound before clearing and rebound afterwards so it redraws from
            // the empty list. The file changes only when the form closes.
            listBoxConnections.DataSource = null;
            RecentConnections.Clear();
            listBoxConnections.DataSource = RecentConnections;
            Cursor = oldcur;
        }

        #endregion


        private void listBoxConnections_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete first shows the key name in a message box, then removes the selected entry
            // and rebinds the list box.
            if (e.KeyCode == Keys.Delete)
            {
                MessageWindow.ShowMessage(
                         e.KeyCode.ToString(),
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Information);

                RecentConnections.Remove(listBoxConnections.SelectedItem);
                listBoxConnections.DataSource = null;
                listBoxConnections.DataSource = RecentConnections;

            }
        }

        private void LinkClearConnection_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {

            ClearRecentConnections();
        }

        private void cmbServer_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // False reuses the known servers unless the server-list file exists, which is always
            // reread.
            PopulateServerList(false);
            cmbServer.ShowPopup();
        }

        private void cmbDataBase_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            PopulateDatabaseList();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void cmbAuth_SelectedValueChanged(object sender, EventArgs e)
        {

            // Matches the displayed text, so items with any other text leave IsTrusted and the
            // enabled boxes unchanged. Connect itself tests the SelectedIndex instead.
            switch (cmbAuth.Text)
            {
                case "SQL":
                    txtUsername.Enabled = true;
                    txtPassword.Enabled = true;
                    IsTrusted = false;
                    break;

                case "Windows":
                    txtUsername.Enabled = false;
                    txtPassword.Enabled = false;
                    IsTrusted = true;
                    break;
            }
        }

        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Runs on every close, whether the user connected or cancelled, so the edited recent
            // list is always written.
            SaveRecentConnections();
        }
        /// <summary>
        /// Mirrors the default-connection checkbox for callers; Connect reads the checkbox itself.
        /// </summary>
        public bool IsUseAsDefault = false;
        private void checkDefaultCon_CheckedChanged(object sender, EventArgs e)
        {
            IsUseAsDefault = checkDefaultCon.Checked;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Disposes the designer container, which owns ErrorProvider and styleController1, before
        /// the base form cleans up its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        private DevExpress.XtraTab.XtraTabControl xtraTabConnect;
        private DevExpress.XtraTab.XtraTabPage xtraTabConnectTo;
        internal SimpleButton btnCancel;
        internal SimpleButton btnConnect;
        internal LabelControl LabelControl5;
        internal LabelControl LabelControl4;
        internal LabelControl LabelControl3;
        internal CheckEdit chkEncrypted;
        internal HyperLinkEdit linkOptions;
        internal TextEdit txtPassword;
        internal TextEdit txtUsername;
        internal LabelControl LabelControl2;
        internal LabelControl LabelControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabConnectionList;
        private ListBoxControl listBoxConnections;
        internal CheckEdit checkDefaultCon;
        private HyperlinkLabelControl LinkClearConnection;
        private ComboBoxEdit cmbServer;
        private ComboBoxEdit cmbAuth;
        private ComboBoxEdit cmbDataBase;

        /// <summary>
        /// Connect clears all its errors at the start, and HandleConnectException sets an error on
        /// the control that matches the SQL error.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider ErrorProvider;
        private StyleController styleController1;

        /// <summary>
        /// Sql Errors constants
        /// </summary>
        /// <remarks>
        /// http://msdn2.microsoft.com/en-us/library/aa337545.aspx
        /// </remarks>
        public enum SQLErrorEnum
        {

            /// <summary>
            /// Values are compared with SqlException.Number in HandleConnectException.
            /// InvalidInstance and InvalidServer lead to the same server error.
            /// </summary>
            InvalidInstance = -1,
            InvalidServer = 53,
            InvalidDatabase = 4060,
            UserNotTruster = 18452,
            InvalidCredentials = 18456,
            UserLockedOut = 18486
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.xtraTabConnect = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabConnectTo = new DevExpress.XtraTab.XtraTabPage();
            this.cmbDataBase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbAuth = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cmbServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.checkDefaultCon = new DevExpress.XtraEditors.CheckEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.LabelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkEncrypted = new DevExpress.XtraEditors.CheckEdit();
            this.linkOptions = new DevExpress.XtraEditors.HyperLinkEdit();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtUsername = new DevExpress.XtraEditors.TextEdit();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabConnectionList = new DevExpress.XtraTab.XtraTabPage();
            this.LinkClearConnection = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.listBoxConnections = new DevExpress.XtraEditors.ListBoxControl();
            this.ErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.styleController1 = new DevExpress.XtraEditors.StyleController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabConnect)).BeginInit();
            this.xtraTabConnect.SuspendLayout();
            this.xtraTabConnectTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataBase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDefaultCon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncrypted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).BeginInit();
            this.xtraTabConnectionList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).BeginInit();
            this.SuspendLayout();
           
            resources.ApplyResources(this.xtraTabConnect, "xtraTabConnect");
            this.xtraTabConnect.LookAndFeel.SkinName = "Visual Studio 2013 Blue";
            this.xtraTabConnect.Name = "xtraTabConnect";
            this.xtraTabConnect.SelectedTabPage = this.xtraTabConnectTo;
            this.xtraTabConnect.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabConnectTo,
            this.xtraTabConnectionList});
            // 
            // xtraTabConnectTo
            // 
            resources.ApplyResources(this.xtraTabConnectTo, "xtraTabConnectTo");
            this.xtraTabConnectTo.Controls.Add(this.cmbDataBase);
            this.xtraTabConnectTo.Controls.Add(this.cmbAuth);
            this.xtraTabConnectTo.Controls.Add(this.cmbServer);
            this.xtraTabConnectTo.Controls.Add(this.checkDefaultCon);
            this.xtraTabConnectTo.Controls.Add(this.btnCancel);
            this.xtraTabConnectTo.Controls.Add(this.btnConnect);
            this.xtraTabConnectTo.Controls.Add(this.LabelControl5);
            this.xtraTabConnectTo.Controls.Add(this.LabelControl4);
            this.xtraTabConnectTo.Controls.Add(this.LabelControl3);
            this.xtraTabConnectTo.Controls.Add(this.chkEncrypted);
            this.xtraTabConnectTo.Controls.Add(this.linkOptions);
            this.xtraTabConnectTo.Controls.Add(this.txtPassword);
            this.xtraTabConnectTo.Controls.Add(this.txtUsername);
            this.xtraTabConnectTo.Controls.Add(this.LabelControl2);
            this.xtraTabConnectTo.Controls.Add(this.LabelControl1);
            this.xtraTabConnectTo.Name = "xtraTabConnectTo";
            // 
            // cmbDataBase
            // 

            resources.ApplyResources(this.cmbDataBase, "cmbDataBase");
            this.cmbDataBase.Name = "cmbDataBase";
            this.cmbDataBase.Properties.AccessibleDescription = resources.GetString("cmbDataBase.Properties.AccessibleDescription");
            this.cmbDataBase.Properties.AccessibleName = resources.GetString("cmbDataBase.Properties.AccessibleName");
            this.cmbDataBase.Properties.AutoHeight = ((bool)(resources.GetObject("cmbDataBase.Properties.AutoHeight")));
            this.cmbDataBase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDataBase.Properties.Buttons"))))});
            this.cmbDataBase.Properties.NullValuePrompt = resources.GetString("cmbDataBase.Properties.NullValuePrompt");
            this.cmbDataBase.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cmbDataBase.Properties.NullValuePromptShowForEmptyValue")));

            this.cmbDataBase.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmbDataBase_ButtonPressed);
            // 
            // cmbAuth
            // 

            resources.ApplyResources(this.cmbAuth, "cmbAuth");
            this.cmbAuth.Name = "cmbAuth";
            this.cmbAuth.Properties.AccessibleDescription = resources.GetString("cmbAuth.Properties.AccessibleDescription");
            this.cmbAuth.Properties.AccessibleName = resources.GetString("cmbAuth.Properties.AccessibleName");
            this.cmbAuth.Properties.AutoHeight = ((bool)(resources.GetObject("cmbAuth.Properties.AutoHeight")));
            this.cmbAuth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbAuth.Properties.Buttons"))))});
            this.cmbAuth.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbAuth.Properties.Items"),
            resources.GetString("cmbAuth.Properties.Items1")});
            this.cmbAuth.Properties.NullValuePrompt = resources.GetString("cmbAuth.Properties.NullValuePrompt");
            this.cmbAuth.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cmbAuth.Properties.NullValuePromptShowForEmptyValue")));
            this.cmbAuth.SelectedValueChanged += new System.EventHandler(this.cmbAuth_SelectedValueChanged);
            // 
            // cmbServer
            // 
            resources.ApplyResources(this.cmbServer, "cmbServer");
            this.cmbServer.Name = "cmbServer";
            this.cmbServer.Properties.AccessibleDescription = resources.GetString("cmbServer.Properties.AccessibleDescription");
            this.cmbServer.Properties.AccessibleName = resources.GetString("cmbServer.Properties.AccessibleName");
            this.cmbServer.Properties.AutoHeight = ((bool)(resources.GetObject("cmbServer.Properties.AutoHeight")));
            this.cmbServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbServer.Properties.Buttons"))))});
            this.cmbServer.Properties.NullValuePrompt = resources.GetString("cmbServer.Properties.NullValuePrompt");
            this.cmbServer.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cmbServer.Properties.NullValuePromptShowForEmptyValue")));
            this.cmbServer.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cmbServer_ButtonPressed);
            // 
            // checkDefaultCon
            // 
            resources.ApplyResources(this.checkDefaultCon, "checkDefaultCon");
            this.checkDefaultCon.Name = "checkDefaultCon";
            this.checkDefaultCon.Properties.AccessibleDescription = resources.GetString("checkDefaultCon.Properties.AccessibleDescription");
            this.checkDefaultCon.Properties.AccessibleName = resources.GetString("checkDefaultCon.Properties.AccessibleName");
            this.checkDefaultCon.Properties.AutoHeight = ((bool)(resources.GetObject("checkDefaultCon.Properties.AutoHeight")));
            this.checkDefaultCon.Properties.Caption = resources.GetString("checkDefaultCon.Properties.Caption");
            this.checkDefaultCon.Properties.DisplayValueChecked = resources.GetString("checkDefaultCon.Properties.DisplayValueChecked");
            this.checkDefaultCon.Properties.DisplayValueGrayed = resources.GetString("checkDefaultCon.Properties.DisplayValueGrayed");
            this.checkDefaultCon.Properties.DisplayValueUnchecked = resources.GetString("checkDefaultCon.Properties.DisplayValueUnchecked");
            this.checkDefaultCon.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("checkDefaultCon.Properties.GlyphVerticalAlignment")));
            this.checkDefaultCon.CheckedChanged += new System.EventHandler(this.checkDefaultCon_CheckedChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ImageOptions.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageOptions.ImageIndex")));
            this.btnCancel.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnCancel.ImageOptions.SvgImage")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.ImageOptions.ImageIndex = ((int)(resources.GetObject("btnConnect.ImageOptions.ImageIndex")));
            this.btnConnect.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnConnect.ImageOptions.SvgImage")));
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // LabelControl5
            // 
            resources.ApplyResources(this.LabelControl5, "LabelControl5");
            this.LabelControl5.Name = "LabelControl5";
            // 
            // LabelControl4
            // 
            resources.ApplyResources(this.LabelControl4, "LabelControl4");
            this.LabelControl4.Name = "LabelControl4";
            // 
            // LabelControl3
            // 
            resources.ApplyResources(this.LabelControl3, "LabelControl3");
            this.LabelControl3.Name = "LabelControl3";
            // 
            // chkEncrypted
            // 
            resources.ApplyResources(this.chkEncrypted, "chkEncrypted");
            this.chkEncrypted.Name = "chkEncrypted";
            this.chkEncrypted.Properties.AccessibleDescription = resources.GetString("chkEncrypted.Properties.AccessibleDescription");
            this.chkEncrypted.Properties.AccessibleName = resources.GetString("chkEncrypted.Properties.AccessibleName");
            this.chkEncrypted.Properties.AutoHeight = ((bool)(resources.GetObject("chkEncrypted.Properties.AutoHeight")));
            this.chkEncrypted.Properties.Caption = resources.GetString("chkEncrypted.Properties.Caption");
            this.chkEncrypted.Properties.DisplayValueChecked = resources.GetString("chkEncrypted.Properties.DisplayValueChecked");
            this.chkEncrypted.Properties.DisplayValueGrayed = resources.GetString("chkEncrypted.Properties.DisplayValueGrayed");
            this.chkEncrypted.Properties.DisplayValueUnchecked = resources.GetString("chkEncrypted.Properties.DisplayValueUnchecked");
            this.chkEncrypted.Properties.GlyphVerticalAlignment = ((DevExpress.Utils.VertAlignment)(resources.GetObject("chkEncrypted.Properties.GlyphVerticalAlignment")));
            // 
            // linkOptions
            // 
            resources.ApplyResources(this.linkOptions, "linkOptions");
            this.linkOptions.Name = "linkOptions";
            this.linkOptions.Properties.AccessibleDescription = resources.GetString("linkOptions.Properties.AccessibleDescription");
            this.linkOptions.Properties.AccessibleName = resources.GetString("linkOptions.Properties.AccessibleName");
            this.linkOptions.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("linkOptions.Properties.Appearance.BackColor")));
            this.linkOptions.Properties.Appearance.FontSizeDelta = ((int)(resources.GetObject("linkOptions.Properties.Appearance.FontSizeDelta")));
            this.linkOptions.Properties.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("linkOptions.Properties.Appearance.FontStyleDelta")));
            this.linkOptions.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("linkOptions.Properties.Appearance.GradientMode")));
            this.linkOptions.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("linkOptions.Properties.Appearance.Image")));
            this.linkOptions.Properties.Appearance.Options.UseBackColor = true;
            this.linkOptions.Properties.AutoHeight = ((bool)(resources.GetObject("linkOptions.Properties.AutoHeight")));
            this.linkOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.linkOptions.Properties.Caption = resources.GetString("linkOptions.Properties.Caption");
            this.linkOptions.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("linkOptions.Properties.Mask.AutoComplete")));
            this.linkOptions.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("linkOptions.Properties.Mask.BeepOnError")));
            this.linkOptions.Properties.Mask.EditMask = resources.GetString("linkOptions.Properties.Mask.EditMask");
            this.linkOptions.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("linkOptions.Properties.Mask.IgnoreMaskBlank")));
            this.linkOptions.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("linkOptions.Properties.Mask.MaskType")));
            this.linkOptions.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("linkOptions.Properties.Mask.PlaceHolder")));
            this.linkOptions.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("linkOptions.Properties.Mask.SaveLiteral")));
            this.linkOptions.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("linkOptions.Properties.Mask.ShowPlaceHolders")));
            this.linkOptions.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("linkOptions.Properties.Mask.UseMaskAsDisplayFormat")));
            this.linkOptions.Properties.NullValuePrompt = resources.GetString("linkOptions.Properties.NullValuePrompt");
            this.linkOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("linkOptions.Properties.NullValuePromptShowForEmptyValue")));
            this.linkOptions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.linkOptions_OpenLink);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.AccessibleDescription = resources.GetString("txtPassword.Properties.AccessibleDescription");
            this.txtPassword.Properties.AccessibleName = resources.GetString("txtPassword.Properties.AccessibleName");
            this.txtPassword.Properties.AutoHeight = ((bool)(resources.GetObject("txtPassword.Properties.AutoHeight")));
            this.txtPassword.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtPassword.Properties.Mask.AutoComplete")));
            this.txtPassword.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtPassword.Properties.Mask.BeepOnError")));
            this.txtPassword.Properties.Mask.EditMask = resources.GetString("txtPassword.Properties.Mask.EditMask");
            this.txtPassword.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtPassword.Properties.Mask.IgnoreMaskBlank")));
            this.txtPassword.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtPassword.Properties.Mask.MaskType")));
            this.txtPassword.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtPassword.Properties.Mask.PlaceHolder")));
            this.txtPassword.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtPassword.Properties.Mask.SaveLiteral")));
            this.txtPassword.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtPassword.Properties.Mask.ShowPlaceHolders")));
            this.txtPassword.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtPassword.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtPassword.Properties.NullValuePrompt = resources.GetString("txtPassword.Properties.NullValuePrompt");
            this.txtPassword.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtPassword.Properties.NullValuePromptShowForEmptyValue")));
            this.txtPassword.Properties.PasswordChar = '*';
            // 
            // txtUsername
            // 
            resources.ApplyResources(this.txtUsername, "txtUsername");
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Properties.AccessibleDescription = resources.GetString("txtUsername.Properties.AccessibleDescription");
            this.txtUsername.Properties.AccessibleName = resources.GetString("txtUsername.Properties.AccessibleName");
            this.txtUsername.Properties.AutoHeight = ((bool)(resources.GetObject("txtUsername.Properties.AutoHeight")));
            this.txtUsername.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtUsername.Properties.Mask.AutoComplete")));
            this.txtUsername.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtUsername.Properties.Mask.BeepOnError")));
            this.txtUsername.Properties.Mask.EditMask = resources.GetString("txtUsername.Properties.Mask.EditMask");
            this.txtUsername.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtUsername.Properties.Mask.IgnoreMaskBlank")));
            this.txtUsername.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtUsername.Properties.Mask.MaskType")));
            this.txtUsername.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtUsername.Properties.Mask.PlaceHolder")));
            this.txtUsername.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtUsername.Properties.Mask.SaveLiteral")));
            this.txtUsername.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtUsername.Properties.Mask.ShowPlaceHolders")));
            this.txtUsername.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtUsername.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtUsername.Properties.NullValuePrompt = resources.GetString("txtUsername.Properties.NullValuePrompt");
            this.txtUsername.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtUsername.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // LabelControl2
            // 
            resources.ApplyResources(this.LabelControl2, "LabelControl2");
            this.LabelControl2.Name = "LabelControl2";
            // 
            // LabelControl1
            // 
            resources.ApplyResources(this.LabelControl1, "LabelControl1");
            this.LabelControl1.Name = "LabelControl1";
            // 
            // xtraTabConnectionList
            // 
            resources.ApplyResources(this.xtraTabConnectionList, "xtraTabConnectionList");
            this.xtraTabConnectionList.Controls.Add(this.LinkClearConnection);
            this.xtraTabConnectionList.Controls.Add(this.listBoxConnections);
            this.xtraTabConnectionList.Name = "xtraTabConnectionList";
            // 
            // LinkClearConnection
            // 
            resources.ApplyResources(this.LinkClearConnection, "LinkClearConnection");
            this.LinkClearConnection.Appearance.FontSizeDelta = ((int)(resources.GetObject("LinkClearConnection.Appearance.FontSizeDelta")));
            this.LinkClearConnection.Appearance.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("LinkClearConnection.Appearance.FontStyleDelta")));
            this.LinkClearConnection.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("LinkClearConnection.Appearance.GradientMode")));
            this.LinkClearConnection.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("LinkClearConnection.Appearance.Image")));

            this.LinkClearConnection.AppearanceDisabled.FontSizeDelta = ((int)(resources.GetObject("LinkClearConnection.AppearanceDisabled.FontSizeDelta")));
            this.LinkClearConnection.AppearanceDisabled.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("LinkClearConnection.AppearanceDisabled.FontStyleDelta")));
            this.LinkClearConnection.AppearanceDisabled.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("LinkClearConnection.AppearanceDisabled.GradientMode")));
            this.LinkClearConnection.AppearanceDisabled.Image = ((System.Drawing.Image)(resources.GetObject("LinkClearConnection.AppearanceDisabled.Image")));

            this.LinkClearConnection.AppearanceHovered.FontSizeDelta = ((int)(resources.GetObject("LinkClearConnection.AppearanceHovered.FontSizeDelta")));
            this.LinkClearConnection.AppearanceHovered.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("LinkClearConnection.AppearanceHovered.FontStyleDelta")));
            this.LinkClearConnection.AppearanceHovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("LinkClearConnection.AppearanceHovered.GradientMode")));
            this.LinkClearConnection.AppearanceHovered.Image = ((System.Drawing.Image)(resources.GetObject("LinkClearConnection.AppearanceHovered.Image")));

            this.LinkClearConnection.AppearancePressed.FontSizeDelta = ((int)(resources.GetObject("LinkClearConnection.AppearancePressed.FontSizeDelta")));
            this.LinkClearConnection.AppearancePressed.FontStyleDelta = ((System.Drawing.FontStyle)(resources.GetObject("LinkClearConnection.AppearancePressed.FontStyleDelta")));
            this.LinkClearConnection.AppearancePressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("LinkClearConnection.AppearancePressed.GradientMode")));
            this.LinkClearConnection.AppearancePressed.Image = ((System.Drawing.Image)(resources.GetObject("LinkClearConnection.AppearancePressed.Image")));
            this.LinkClearConnection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LinkClearConnection.Name = "LinkClearConnection";
            this.LinkClearConnection.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LinkClearConnection_HyperlinkClick);
            // 
            // listBoxConnections
            // 
            resources.ApplyResources(this.listBoxConnections, "listBoxConnections");
            this.listBoxConnections.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxConnections.Name = "listBoxConnections";
            this.listBoxConnections.DoubleClick += new System.EventHandler(this.listBoxConnections_DoubleClick);
            this.listBoxConnections.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBoxConnections_KeyDown);
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // styleController1
            // 
            this.styleController1.LookAndFeel.SkinName = "Office 2010 Blue";
            this.styleController1.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabConnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "LoginForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Load += new System.EventHandler(this.LoginForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabConnect)).EndInit();
            this.xtraTabConnect.ResumeLayout(false);
            this.xtraTabConnectTo.ResumeLayout(false);
            this.xtraTabConnectTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDataBase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDefaultCon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncrypted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUsername.Properties)).EndInit();
            this.xtraTabConnectionList.ResumeLayout(false);
            this.xtraTabConnectionList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.styleController1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region Protected Members 
        /// <summary>
        /// One NLog logger shared by all instances of the form, named after the class.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        #endregion

    }
}
