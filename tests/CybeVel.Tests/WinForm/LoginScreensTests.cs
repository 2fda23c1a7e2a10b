/*
 * Drives the log-in, connection-bypass, server-manager and option forms against the seeded
 * database by setting their controls and firing their handlers through reflection. The constructor
 * and Dispose bracket every test: they save, swap and then restore the process-wide state that the
 * forms change, which is the message-box hook, the thread cultures, the auto connection strings,
 * the config name and the recent-connection file. Each test first resets the session statics with
 * FreshSession or starts from the fixture's connection, then walks a screen and checks the static
 * AppManager/AppOption values, the recorded message texts and the database rows. Rows and files a
 * test creates are removed in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using CybeVel.Example;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using CybeVel.WinFormExt.LoginForms;
using DevExpress.XtraEditors;
using Microsoft.Data.SqlClient;
using SystemBOXSDK;
using SystemBOXSDK.PL.MetaSDK;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // Log-in, connection and option screens, on the seeded data.
    [Collection("Database")]
    public class LoginScreensTests : IDisposable
    {
        /// <summary>
        /// The shared database fixture; its Connect re-applies the fixture's session connection and
        /// is called again in Dispose after tests that log in elsewhere.
        /// </summary>
        readonly DatabaseFixture db;
        /// <summary>
        /// Text of every message box raised during one test, in order; tests assert on its count
        /// and its indexes, so any extra message box in a test shifts them.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// Field initializers run before the constructor body, so this keeps the real message-box
        /// hook before the constructor replaces it; Dispose puts it back.
        /// </summary>
        readonly Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> answer = MessageWindow.Answer;
        /// <summary>
        /// Captured at construction so Dispose can undo the culture and separator changes that
        /// log-in and option saving apply to the current thread.
        /// </summary>
        readonly CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        readonly string autoConnection = AppManager.AutoConnectionStrings;
        /// <summary>
        /// Path of the recent-connections file, taken from a throwaway LoginForm; recentContent
        /// holds its prior text, or null when no file existed.
        /// </summary>
        readonly string recentFile;
        readonly string recentContent;

        /// <summary>
        /// Construction runs before each test: the fixture connects, message boxes are recorded and
        /// answered OK without showing, and any existing recent-connections file is moved aside
        /// into memory so each test starts with an empty recent list.
        /// </summary>
        public LoginScreensTests(DatabaseFixture db)
        {
            this.db = db;
            db.Connect();
            // Every box answers OK, so a handler that asks a question always takes its OK branch.
            MessageWindow.Answer = (text, buttons, icon) => { messages.Add(text); return DialogResult.OK; };
            using (var login = new LoginForm()) recentFile = login.GetRecentConnectionFileName();
            recentContent = File.Exists(recentFile) ? File.ReadAllText(recentFile) : null;
            // The file is deleted only after its text is held, so Dispose can write it back.
            if (recentContent != null) File.Delete(recentFile);
        }

        /// <summary>
        /// Undoes the constructor and the tests' global changes in reverse: the hook, both
        /// cultures, the auto strings and a null config name; the recent file is rewritten if it
        /// existed before, or else deleted if a test created it, and the fixture connection is
        /// re-applied last.
        /// </summary>
        public void Dispose()
        {
            MessageWindow.Answer = answer;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            AppManager.AutoConnectionStrings = autoConnection;
            AppManager.ConnectionConfigName = null;
            if (recentContent != null) File.WriteAllText(recentFile, recentContent);
            else if (File.Exists(recentFile)) File.Delete(recentFile);
            db.Connect();
        }

        /// <summary>
        /// Reads a form's control by field name, public or not, on the object's runtime type;
        /// private fields declared only on a base class are not found, and a wrong name makes
        /// GetField return null and GetValue throw.
        /// </summary>
        static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Calls an event handler or protected method by name on the runtime type, with args passed
        /// as the handler's parameters.
        /// </summary>
        static void Invoke(object form, string method, params object[] args)
        {
            form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>A session not yet logged in, as when the program starts.</summary>
        static void FreshSession()
        {
            // All six statics are cleared, so a test never inherits the previous test's log-in,
            // bypass string or user.
            AppManager.IsConnected = false;
            AppManager.BypassConnection = false;
            AppManager.ByPassConnectionString = null;
            AppManager.ConnectionConfigName = null;
            AppManager.ConnectionString = "";
            AppManager.UserID = null;
        }

        /// <summary>The user fills the "Connect to" page (SQL authentication) and presses Connect.</summary>
        static void Connect(LoginForm login, string password, string user = DatabaseFixture.Login)
        {
            Field<ComboBoxEdit>(login, "cmbServer").Text = DatabaseFixture.Server;
            Field<ComboBoxEdit>(login, "cmbAuth").SelectedIndex = 1; // SQL
            Field<TextEdit>(login, "txtUsername").Text = user;
            Field<TextEdit>(login, "txtPassword").Text = password;
            Field<ComboBoxEdit>(login, "cmbDataBase").Text = DatabaseFixture.Catalog;
            // PerformClick raises Click synchronously, so the caller can read DialogResult, the
            // error provider and AppManager as soon as this returns.
            Field<SimpleButton>(login, "btnConnect").PerformClick();
        }

        /// <summary>
        /// The stored install value that the licence delay is measured from, read as text in the
        /// hex date form.
        /// </summary>
        static string InstallDate { get { return MetaValue.GetMetaValueById(IdRepository.META_METAVALUE_DT_4F753094_67F1).Value; } }

        /// <summary>
        /// Overwrites that value directly in MetaValue on a new connection, so the licence checks
        /// see the new date without going through the application's own setters.
        /// </summary>
        static void SetInstallDate(string hexDate)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = "UPDATE [dbo].[MetaValue] SET [Value] = @Value WHERE [MetaValueID] = @MetaValueID";
                cmd.Parameters.AddWithValue("@Value", hexDate);
                cmd.Parameters.AddWithValue("@MetaValueID", IdRepository.META_METAVALUE_DT_4F753094_67F1);
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        static int Count(string sql, Guid id)
        {
            using (SqlCommand cmd = Connection.CommandWithNewConnection())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@ID", id);
                int n = Convert.ToInt32(cmd.ExecuteScalar() ?? 0);
                cmd.Connection.Close();
                return n;
            }
        }

        // Log in with SQL authentication, the session set up, the recent connection saved with its
        // password protected, read back, and a double-click on it fills the page to connect again.
        [Fact]
        public void SqlLoginSetsUpTheSessionAndTheRecentConnectionIsSavedAndReadBack()
        {
            FreshSession();
            DialogResult result;
            using (LoginForm login = Program.CreateLoginForm())
            {
                // The form is shown so its load code runs and its controls exist before they are
                // filled.
                login.Show();
                // Checking the default-connection box is what makes the log-in record the
                // connection into AppManager.AutoConnectionStrings, asserted below.
                Field<CheckEdit>(login, "checkDefaultCon").Checked = true;
                Connect(login, DatabaseFixture.Pwd);
                result = login.DialogResult;
            }

            // No message box at all means the log-in ran without warnings; the next lines check
            // the session it set up: user, culture, decimal separator and the bypass string equal
            // to the connection string.
            Assert.Empty(messages);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(IdRepository.USER_SQL_SYSTEMBOXADMIN, AppManager.UserID);
            Assert.Equal(AppManager.ApplicationOption.Culture, Thread.CurrentThread.CurrentCulture.Name);
            Assert.Equal(AppOption.DecimalSeparator, Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            Assert.Equal(AppManager.ConnectionString, AppManager.ByPassConnectionString);
            Assert.Contains("Initial Catalog=" + DatabaseFixture.Catalog, AppManager.AutoConnectionStrings);
            // The saved recent file must name the server but not hold the password text in clear.
            string saved = File.ReadAllText(recentFile);
            Assert.Contains(DatabaseFixture.Server, saved);
            Assert.DoesNotContain(DatabaseFixture.Pwd, saved);

            // A second fresh session with the same recent file shows that the connection saved
            // above is read back on a new form.
            FreshSession();
            using (LoginForm login = Program.CreateLoginForm())
            {
                login.Show();
                var list = Field<ListBoxControl>(login, "listBoxConnections");
                Field<DevExpress.XtraTab.XtraTabControl>(login, "xtraTabConnect").SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(login, "xtraTabConnectionList");
                // Displayed as server.catalog followed by three spaces and the login in « », and
                // it is preselected.
                Assert.Equal(DatabaseFixture.Server + "." + DatabaseFixture.Catalog + "   «" + DatabaseFixture.Login + "»", list.SelectedItem.ToString());
                // The double-click handler fills the Connect page from the selected entry,
                // including the password decoded from the file and the SQL auth choice.
                Invoke(login, "listBoxConnections_DoubleClick", list, EventArgs.Empty);
                Assert.Equal(DatabaseFixture.Pwd, Field<TextEdit>(login, "txtPassword").Text);
                Assert.Equal("SQL", Field<ComboBoxEdit>(login, "cmbAuth").Text);
                Field<SimpleButton>(login, "btnConnect").PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        // A wrong password is refused (the password box shows the error) and the form stays open;
        // the corrected password then connects.
        [Fact]
        public void WrongPasswordIsRefusedAndTheCorrectedPasswordConnects()
        {
            FreshSession();
            using (LoginForm login = Program.CreateLoginForm())
            {
                login.Show();
                // A refused log-in leaves the form visible with DialogResult None, so the same
                // form can be retried.
                Connect(login, "not-the-password");
                Assert.True(login.Visible);
                Assert.Equal(DialogResult.None, login.DialogResult);
                // The refusal is shown as an error on the password box, not as a message box.
                Assert.Equal("Invalid credentials", Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(login, "ErrorProvider").GetError(Field<TextEdit>(login, "txtPassword")));
                Assert.False(AppManager.IsConnected);

                // The retry on the same form instance succeeds, so a failed attempt leaves nothing
                // behind that blocks it.
                Connect(login, DatabaseFixture.Pwd);
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
        }

        // With SQL authentication and no password the form shows its message and does not connect.
        [Fact]
        public void EmptyPasswordShowsTheMessageAndDoesNotConnect()
        {
            FreshSession();
            using (LoginForm login = Program.CreateLoginForm())
            {
                login.Show();
                // An empty password is caught before any connection attempt: exactly one message
                // box, form still open, not connected.
                Connect(login, "");
                Assert.Single(messages);
                Assert.True(login.Visible);
                Assert.Equal(DialogResult.None, login.DialogResult);
                Assert.False(AppManager.IsConnected);
            }
        }

        // The server list comes from the server list file when there is one (c:\ServerList.xml,
        // pointed here at a temporary file), without the "No server found" text.
        [Fact]
        public void ServerListFileFillsTheServerList()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<ServerListItem><Server Server=\"srvA\" /><Server Server=\"" + DatabaseFixture.Server + "\" /></ServerListItem>");
            try
            {
                // Built directly rather than through Program.CreateLoginForm, so the private
                // ServerListFile field can be pointed at the temp file before Show.
                using (LoginForm login = new LoginForm())
                {
                    login.GetType().GetField("ServerListFile", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(login, file);
                    login.Show();
                    var server = Field<ComboBoxEdit>(login, "cmbServer");
                    // The button handler fills the combo from the file; the popup it opens is
                    // closed again so it does not stay open over the test.
                    Invoke(login, "cmbServer_ButtonPressed", server, null);
                    server.ClosePopup();
                    // The items match the Server attributes in file order, and the text box stays
                    // empty instead of holding a placeholder.
                    Assert.Equal(new object[] { "srvA", DatabaseFixture.Server }, server.Properties.Items.Cast<object>());
                    Assert.Equal("", server.Text);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        // With the server and the log-in filled, the Database list offers the server's catalogs.
        [Fact]
        public void DatabaseListOffersTheCatalogsOfTheServer()
        {
            // The server and credentials are set by hand, without pressing Connect, so the catalog
            // list comes from those fields alone.
            using (LoginForm login = Program.CreateLoginForm())
            {
                login.Show();
                Field<ComboBoxEdit>(login, "cmbServer").Text = DatabaseFixture.Server;
                Field<ComboBoxEdit>(login, "cmbAuth").SelectedIndex = 1; // SQL
                Field<TextEdit>(login, "txtUsername").Text = DatabaseFixture.Login;
                Field<TextEdit>(login, "txtPassword").Text = DatabaseFixture.Pwd;
                var database = Field<ComboBoxEdit>(login, "cmbDataBase");
                Invoke(login, "cmbDataBase_ButtonPressed", database, null);
                database.ClosePopup();
                // Except leaves what is missing, so an empty result means both seeded catalogs are
                // offered; other catalogs on the server are allowed.
                Assert.Empty(new[] { "CybeVelDB", "CybeVelMaster" }.Except(database.Properties.Items.Cast<string>()));
            }
        }

        // Del removes the selected recent connection from the list shown; the link clears the list.
        [Fact]
        public void DelRemovesTheSelectedRecentConnectionAndTheLinkClearsTheList()
        {
            using (LoginForm login = Program.CreateLoginForm())
            {
                // srvB is added first, then srvA with the true flag and no password.
                login.AddRecentConnection(new RecentConnection("srvB", "dbB", false, "joe", "pw"));
                login.AddRecentConnection(new RecentConnection("srvA", "dbA", true, "ann"));
                login.Show();
                var list = Field<ListBoxControl>(login, "listBoxConnections");
                // Index 0 is selected on show; deleting it leaves only srvB, which shows that the
                // entry added last (srvA) is listed first.
                Assert.Equal(0, list.SelectedIndex);

                Invoke(login, "listBoxConnections_KeyDown", list, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "srvB.dbB   «joe»" }, list.Items.Cast<object>().Select(o => o.ToString()));

                // The clear link's handler is called with null sender and args and empties the
                // list.
                Invoke(login, "LinkClearConnection_HyperlinkClick", null, null);
                Assert.Equal(0, list.Items.Count);
            }
        }

        // The licence delay stays in force. Inside the delay no key is asked; once passed, a
        // user needs a client key (no client SDK here, so it is refused), and the system
        // administrator still logs in.
        [Fact]
        public void LicenceDelayIsCheckedAndTheSystemAdministratorLogsInAfterIt()
        {
            // The seeded install value is kept so the finally block can put it back whatever the
            // assertions do.
            string seeded = InstallDate;
            try
            {
                // Install date today is inside the delay.
                SetInstallDate(Util.DateTimeToHexStr(DateTime.Today));
                Assert.False(Util.InstDelayPassed());

                // A far-past install date is past the delay, and with no client SDK the key check
                // throws an error whose text contains "is not found".
                SetInstallDate(Util.DateTimeToHexStr(new DateTime(2000, 1, 1)));
                Assert.True(Util.InstDelayPassed());
                Assert.Contains("is not found", Assert.ThrowsAny<Exception>(() => Util.ValidateClientSerialKey()).Message);

                FreshSession();
                using (LoginForm login = Program.CreateLoginForm())
                {
                    login.Show();
                    // Past the delay, the seeded system administrator's log-in still succeeds with
                    // no message box.
                    Connect(login, DatabaseFixture.Pwd);
                    Assert.Empty(messages);
                    Assert.Equal(DialogResult.OK, login.DialogResult);
                }
            }
            finally
            {
                // The fixture connection is re-applied before the write-back, so the restore runs
                // on the fixture's database whatever the log-in left in the session.
                db.Connect();
                SetInstallDate(seeded);
            }
        }

        // The hex date form and the control lookup.
        [Fact]
        public void HexDatesRoundTripAndControlsAreFoundByName()
        {
            var date = new DateTime(2026, 12, 13, 8, 30, 5);
            // The exact hex text expected for this date, and converting it back gives the same
            // DateTime down to the second.
            Assert.Equal("3230323631323133303833303035", Util.DateTimeToHexStr(date));
            Assert.Equal(date, Util.HexDateToDateTime(Util.DateTimeToHexStr(date)));
            using (LoginForm login = new LoginForm())
            {
                // The lookup returns the same control instance the form's field holds, and null
                // for a name no control has.
                Assert.Same(Field<TextEdit>(login, "txtPassword"), Util.GetControlByName("txtPassword", login));
                Assert.Null(Util.GetControlByName("noSuchControl", login));
            }
        }

        // Connect with a saved connection in a new process (no password in the session yet), and
        // encrypt then decrypt a text file in place.
        [Fact]
        public void RecentConnectionConnectsAndEncryptsTextFiles()
        {
            FreshSession();
            // No password in the session, so the connection is built only from the saved entry.
            AppManager.Password = null;
            // Returns true and sets AppManager.ConnectionString to the saved server and catalog;
            // the query below checks that it points at CybeVelMaster.
            Assert.True(RecentConnection.ConnectWithRecentConnection(new RecentConnection(DatabaseFixture.Server, "CybeVelMaster", false, DatabaseFixture.Login, DatabaseFixture.Pwd)));
            // The saved connection validates the server certificate, which the stand-in's self-signed one fails: trusted here.
            using (var connection = new SqlConnection(new SqlConnectionStringBuilder(AppManager.ConnectionString) { TrustServerCertificate = true }.ConnectionString))
            using (var cmd = new SqlCommand("SELECT DB_NAME()", connection))
            {
                connection.Open();
                Assert.Equal("CybeVelMaster", cmd.ExecuteScalar());
            }

            // A random folder under the temp path keeps the encrypted test file apart from real
            // files; it is removed with its contents in finally.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "connection.txt"), "Data Source=srv;Password=secret");
                // Encrypts the file named in the folder in place: afterwards the secret text is
                // absent from the file, and decryption returns the exact original text.
                Assert.True(RecentConnection.EncryptTextFileContent("connection.txt", dir));
                Assert.DoesNotContain("secret", File.ReadAllText(Path.Combine(dir, "connection.txt")));
                Assert.Equal("Data Source=srv;Password=secret", RecentConnection.DecryptTextFileContent("connection.txt", dir));
                // A name that is not in the folder makes decryption throw FileNotFoundException.
                Assert.Throws<FileNotFoundException>(() => RecentConnection.DecryptTextFileContent("missing.txt", dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The bypass string split into the fields, Test Connection with a good and a bad
        // password, OK storing the new string.
        [Fact]
        public void BypassFormTestsTheConnectionAndStoresTheNewString()
        {
            using (var form = new ConnectionByPassForm())
            {
                // On show the form splits the current bypass string into server, database, user
                // and password fields, checked below.
                form.Show();
                var server = Field<ComboBox>(form, "cboServer");
                var database = Field<ComboBox>(form, "cboDatabase");
                var password = Field<TextEdit>(form, "CopyToMasterPassword");
                Assert.Equal(DatabaseFixture.Server, server.Text);
                Assert.Equal("CybeVelMaster", database.Text);
                Assert.Equal(DatabaseFixture.Login, Field<TextEdit>(form, "CopyToMasterUser").Text);
                Assert.Equal(DatabaseFixture.Pwd, password.Text);

                database.Text = DatabaseFixture.Catalog;
                // One test with the good password and one with a bad password; the good one
                // reports success first, the bad one reports a login failure second, each as a
                // message box.
                Field<SimpleButton>(form, "TestConnection").PerformClick();
                password.Text = "not-the-password";
                Field<SimpleButton>(form, "TestConnection").PerformClick();
                Assert.Equal("Connection successed", messages[0]);
                Assert.Contains("Login failed", messages[1]);

                password.Text = DatabaseFixture.Pwd;
                // OK stores the chosen catalog in ExportToMasterDB and rebuilds
                // ByPassConnectionString with the user from the form.
                Field<SimpleButton>(form, "OKButton").PerformClick();
                Assert.Equal(DatabaseFixture.Catalog, AppManager.ExportToMasterDB);
                Assert.Contains("User ID=" + DatabaseFixture.Login, AppManager.ByPassConnectionString);
            }
        }

        /// <summary>
        /// Ids of the four rows that the meta files in the Branch folder insert: a string, a
        /// control and two queries; the import test counts them and deletes them afterwards.
        /// </summary>
        static readonly Guid BranchString = new Guid("628bd2a8-db57-4fcf-a7cb-16d977949a22");
        static readonly Guid BranchControl = new Guid("5ab58c41-5e45-42ac-af00-839c2fea3951");
        static readonly Guid BranchLov = new Guid("3b6988d6-93b1-4daf-9516-41516fa391bd");
        static readonly Guid BranchQuery = new Guid("09f57cac-d8de-4361-8432-9d74b8979408");

        /// <summary>
        /// CallerFilePath gives the path of this source file at compile time, so the Branch folder
        /// is found next to it, not relative to the build output.
        /// </summary>
        static string BranchFolder([CallerFilePath] string here = "")
        {
            return Path.Combine(Path.GetDirectoryName(here), "Branch");
        }

        // Selecting a server lists its databases; "Process Branch" imports a folder of meta files
        // into the meta tables, reports each file and writes importlog.txt; a second run finds the data
        // up to date. (The server lists come from SMO's enumeration, which finds nothing under Mono:
        // the server entry is put in the list as it would.)
        [Fact]
        public void ProcessBranchImportsTheMetaFilesWithItsReportAndLog()
        {
            // The meta files are copied into a random temp folder, so the import log written there
            // never lands in the source folder.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(BranchFolder()))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            try
            {
                using (var form = new ServerManagerForm())
                {
                    form.Show();
                    var servers = Field<ListBoxControl>(form, "ListNetworkServer");
                    // The server is added to the list by hand, and selecting it fills the database
                    // list.
                    servers.Items.Add(DatabaseFixture.Server);
                    string configName = AppManager.ConnectionConfigName;
                    servers.SelectedIndex = 0;
                    var databases = Field<ListBoxControl>(form, "ListBoxDb");
                    Assert.Contains(DatabaseFixture.Catalog, databases.Items.Cast<string>());
                    // Selecting a server must not change the session's ConnectionConfigName.
                    Assert.Equal(configName, AppManager.ConnectionConfigName);
                    databases.ClearSelected();
                    // Only the fixture's catalog is selected, so the import writes to it alone.
                    databases.SetSelected(databases.Items.IndexOf(DatabaseFixture.Catalog), true);
                    Field<TextEdit>(form, "BranchDirtxt").Text = dir;

                    Field<Button>(form, "btnImportBranch").PerformClick();
                    Assert.Single(messages);
                    // One message box whose report has four "importing" lines and four non-blank
                    // lines in all, so there is exactly one line per file and nothing else.
                    Assert.Equal(4, messages[0].Split('\n').Count(l => l.StartsWith("importing")));
                    Assert.Equal(4, messages[0].Split('\n').Count(l => l.Trim().Length > 0));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM MetaStrings WHERE StringID = @ID", BranchString));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM MetaControls WHERE ControlID = @ID", BranchControl));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM MetaQueries WHERE QueryID = @ID", BranchLov));
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM MetaQueries WHERE QueryID = @ID", BranchQuery));
                    // The log is read from the folder if it is there; otherwise from the name
                    // built with a backslash, which outside Windows is a file next to the folder
                    // rather than inside it.
                    string log = File.Exists(Path.Combine(dir, "importlog.txt")) ? Path.Combine(dir, "importlog.txt") : dir + "\\importlog.txt";
                    Assert.Contains("importing Query", File.ReadAllText(log));

                    Field<Button>(form, "btnImportBranch").PerformClick();
                    // A second run over the same files reports each of the four as up to date (the
                    // message text has two spaces) instead of importing again.
                    Assert.Equal(4, messages[1].Split('\n').Count(l => l.Contains("Data is  Up to date")));
                }
            }
            finally
            {
                // The imported rows are deleted by id through Count, whose null result becomes 0;
                // the folder and the possible backslash-named log file are removed too.
                Count("DELETE FROM MetaStrings WHERE StringID = @ID", BranchString);
                Count("DELETE FROM MetaControls WHERE ControlID = @ID", BranchControl);
                Count("DELETE FROM MetaQueries WHERE QueryID = @ID", BranchLov);
                Count("DELETE FROM MetaQueries WHERE QueryID = @ID", BranchQuery);
                Directory.Delete(dir, true);
                if (File.Exists(dir + "\\importlog.txt")) File.Delete(dir + "\\importlog.txt");
            }
        }

        // The connection options dialog opens with its fields.
        [Fact]
        public void OptionsFormOpensWithItsFields()
        {
            using (var form = new OptionsForm())
            {
                form.Show();
                // Only visibility after Show is checked for the two timeout spins and the encrypt
                // box; their values are not.
                Assert.True(Field<SpinEdit>(form, "spinConnectionTimeout").Visible);
                Assert.True(Field<SpinEdit>(form, "spinExecuteTimeout").Visible);
                Assert.True(Field<CheckEdit>(form, "chkEncrypt").Visible);
            }
        }

        /// <summary>Shows the dialog and presses one of its buttons; a dialog still open a moment later is ended with Abort.</summary>
        static DialogResult Press(Form dialog, string button)
        {
            // ShowDialog runs a modal message loop in which this WinForms timer still ticks every
            // 200 ms: the first tick clicks the button and, if the dialog is still open at the
            // second tick, Abort ends it so the test cannot hang. The return value is whatever
            // closed it, so an Abort result means the button did not close the dialog.
            using (dialog)
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                int ticks = 0;
                timer.Tick += (s, e) => { if (++ticks == 1) Field<SimpleButton>(dialog, button).PerformClick(); else dialog.DialogResult = DialogResult.Abort; };
                timer.Start();
                return dialog.ShowDialog();
            }
        }

        // The server manager and the connection options dialogs close with OK and with Cancel.
        [Fact]
        public void ServerManagerAndOptionsDialogsCloseWithOkAndCancel()
        {
            // On the server manager, SimpleButton2 closes with OK and SimpleButton1 with Cancel.
            Assert.Equal(DialogResult.OK, Press(new ServerManagerForm(), "SimpleButton2"));
            Assert.Equal(DialogResult.Cancel, Press(new ServerManagerForm(), "SimpleButton1"));
            Assert.Equal(DialogResult.OK, Press(new OptionsForm(), "btnOK"));
            Assert.Equal(DialogResult.Cancel, Press(new OptionsForm(), "btnCancel"));

            // The log-in's "Options..." link opens the server manager.
            using (LoginForm login = Program.CreateLoginForm())
            {
                login.Show();
                ServerManagerForm shown = null;
                // This timer ticks inside the modal loop the link opens; once the server manager
                // is among the open forms it stops itself and presses Cancel, and shown stays null
                // if the form never opens.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => { shown = Application.OpenForms.OfType<ServerManagerForm>().FirstOrDefault(); if (shown != null) { timer.Dispose(); Field<SimpleButton>(shown, "SimpleButton1").PerformClick(); } };
                timer.Start();
                // OnClick is the link control's protected method, reached by reflection, and
                // returns only after the dialog it opens has closed.
                Invoke(Field<HyperLinkEdit>(login, "linkOptions"), "OnClick", EventArgs.Empty);
                Assert.NotNull(shown);
            }
        }

        // The option lists filled from their meta queries; Save writes the options through
        // bsp_MetaUserOptions_Save and re-reads culture and separators (kept by a grid built afterwards);
        // Reset cache; Regenerate the security profile files (read back) and copy them to another user.
        [Fact]
        public void UserOptionsAreSavedAndTheSecurityProfileIsRegeneratedAndCopied()
        {
            // The profile files already present are noted so finally deletes only the .stbx files
            // this test creates.
            string folder = DeskTopManager.ApplicationDataFolder;
            string[] before = Directory.GetFiles(folder, "*.stbx");
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.ApplicationOption.LanguageId);
            // The host writes the profile files at log-in.
            SecurityProfiler_PL.WriteSecurityProfile(DeskTopManager.SecurityFileNameUserColumnSecurity, DeskTopManager.SecurityFileNameDataFieldSecurity,
                DeskTopManager.SecurityFileNameDataSubjectSecurity, DeskTopManager.SecurityFileNameSiteSecurity,
                DeskTopManager.SecurityFileNameSocietySecurity, DeskTopManager.SecurityFileNameGroupListSecurity);
            // Culture and separators are set up as after a log-in, so the form's save and re-read
            // have a known starting point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(AppManager.ApplicationOption.Culture); // as the log-in does
            AppOption.GetSeparator();
            // Made outside the try so finally can restore the separators and dispose it; dec and
            // thousands hold the values the form showed on creation.
            var form = new AppOptionForm();
            var tabs = Field<DevExpress.XtraTab.XtraTabControl>(form, "OptionTabControl");
            string dec = Field<TextEdit>(form, "TextEditDecimalSeparator").Text, thousands = Field<TextEdit>(form, "TextEditThousandsSeparator").Text;
            try
            {
                form.Show();
                // Both lookups get rows from their meta queries, and the language lookup also gets
                // a value.
                Assert.True(((DataTable)Field<GridLookUpEdit>(form, "GridLookUpEditLng").Properties.DataSource).Rows.Count > 0);
                Assert.True(((DataTable)Field<GridLookUpEdit>(form, "GridLookUpEditSessionSite").Properties.DataSource).Rows.Count > 0);
                Assert.NotNull(Field<GridLookUpEdit>(form, "GridLookUpEditLng").EditValue);

                Field<TextEdit>(form, "TextEditDecimalSeparator").Text = ",";
                Field<TextEdit>(form, "TextEditThousandsSeparator").Text = " ";
                // Save writes the options and re-applies them: the comma and space become the
                // AppOption separators and the thread culture's number separators, and the culture
                // name is left unchanged.
                Field<SimpleButton>(form, "SaveButton").PerformClick();
                Assert.Equal(",", AppOption.DecimalSeparator);
                Assert.Equal(" ", AppOption.ThousandsSeparator);
                Assert.Equal(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                Assert.Equal(" ", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator);
                Assert.Equal(AppManager.ApplicationOption.Culture, Thread.CurrentThread.CurrentCulture.Name);
                using (var grid = new GridExtPL()) // a grid loaded afterwards keeps the user's separators
                {
                    // Loading a grid's options afterwards must not put back the culture's default
                    // decimal separator.
                    grid.GridLoadOption();
                    Assert.Equal(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }
                // Exactly one option row for this user holds the comma, so the save writes to the
                // database, not only to memory.
                Assert.Equal(1, Count("SELECT COUNT(*) FROM MetaUserOptions WHERE UserID_FK = @ID AND OptionValue = ','", AppManager.UserID.Value));

                tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "SysAdminTab");
                // The reset-cache button sits on the system-administrator tab, which is selected
                // first; success is read from the last message.
                Field<SimpleButton>(form, "CCButton").PerformClick();
                Assert.Equal("Reset Cache Successful", messages.Last());

                tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "GeneralTab");
                // Regenerating the profile rewrites the files; the data-subject file is decrypted
                // and read as XML to check it has as many rows as the in-memory table.
                Field<SimpleButton>(form, "RefreshSecurity").PerformClick();
                Assert.StartsWith(" Files be be refreshed", messages.Last());
                var profile = new DataTable();
                using (var reader = new StringReader(FileExt.DecryptTextFileContent(DeskTopManager.SecurityFileNameDataSubjectSecurity)))
                    profile.ReadXml(reader);
                Assert.Equal(SecurityProfiler_PL.SecurityProfileDS.Tables["DataSubjectSecurity"].Rows.Count, profile.Rows.Count);

                tabs.SelectedTabPage = Field<DevExpress.XtraTab.XtraTabPage>(form, "SysAdminTab");
                Field<TextEdit>(form, "TextEditUserName").Text = "JDoe";
                // Copying to JDoe builds the new name from "GroupListSecurity", the lowercased
                // user, server and database, encoded with the stbx extension; the form shows that
                // path and the copy's text equals the source group-list file.
                Field<SimpleButton>(form, "SimpleButtonCopyTo").PerformClick();
                Assert.Equal("Copy of new security file done.", messages.Last());
                string copy = Path.Combine(folder, FileExt.EncodedFileName("GroupListSecurity" + "jdoe" + Field<TextEdit>(form, "TextEditServer").Text.ToLower() + Field<TextEdit>(form, "TextEditDB").Text.ToLower(), "stbx"));
                Assert.Equal(copy, Field<TextEdit>(form, "TextEditNewFIleName").Text);
                Assert.Equal(File.ReadAllText(DeskTopManager.SecurityFileNameGroupListSecurity), File.ReadAllText(copy));
            }
            finally
            {
                // Restoring the captured separators and saving again undoes the option rows and
                // thread separators this test changed, before the form is disposed.
                Field<TextEdit>(form, "TextEditDecimalSeparator").Text = dec;
                Field<TextEdit>(form, "TextEditThousandsSeparator").Text = thousands;
                Field<SimpleButton>(form, "SaveButton").PerformClick();
                form.Dispose();
                // Only the .stbx files absent at the start are deleted, so profile files already
                // there are kept.
                foreach (string file in Directory.GetFiles(folder, "*.stbx").Except(before))
                    File.Delete(file);
            }
        }
    }
}
