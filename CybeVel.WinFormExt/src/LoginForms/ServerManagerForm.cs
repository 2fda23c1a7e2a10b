/*
 * Fills two server lists and a grid when the form loads, then lists the databases of whichever
 * network server is picked. The user picks a branch folder through a file dialog used as a folder
 * picker, selects databases, and presses the process button. ImportMeta then walks that folder for
 * four metadata file kinds, hands each file to Utils, shows a report and writes it to
 * importlog.txt in the same folder.
 */
using CybeVel.CommonSTD.Utils;
using CybeVel.WinFormExt.Common;
using CybeVel.WinFormExt.Forms;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using SystemBOXSDK;
using SystemBOXSDK.PL;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using CybeVel.CommonExt.Base;

namespace CybeVel.WinFormExt.LoginForms
{
    public partial class ServerManagerForm : DevExpress.XtraEditors.XtraForm
    {
        public ServerManagerForm()
        {
            InitializeComponent();
        }

        private void ServerManagerForm_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// Runs once from Load. The grid is bound to the table from SMOExt. The two list boxes are
        /// filled from SMOExt lists, and a null or empty list leaves its box unchanged.
        /// </summary>
        private void InitData()
        {
            var table = SMOExt.GetNetworkServerTable();
            ArrayList list = null;

            // The network tab is filled from a lookup seeded with "(local)", while the local tab
            // gets its own list below.
            list = SMOExt.GetNetworkServerList("(local)", false);

            if (list != null && list.Count > 0)
            {
                foreach (var server in list)
                {
                    ListNetworkServer.Items.Add(server);
                }
            }

            list = null;
            list = SMOExt.GetLocalServerList(false);
            if (list != null && list.Count > 0)
            {
                foreach (var server in list)
                {
                    ListLocalServer.Items.Add(server);
                }
            }

            GridControl1.DataSource = table;
        }

        private void ListLocalServer_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each database name is appended to ListBoxDb, and the first one is then selected. Any
        /// exception from connecting, enumerating or selecting is swallowed, so ListBoxDb keeps
        /// whatever was added before the failure.
        /// </summary>
        private void ListNetworkServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The databases are read from the selected server with the session's credentials (a
            // ready connection, as SMOExt hands SMO).
            var serverConnection = new ServerConnection(new SqlConnection(new SqlConnectionStringBuilder { DataSource = ListNetworkServer.SelectedItem.ToString(), IntegratedSecurity = AppManager.IsTrustedConnection, UserID = AppManager.UserName ?? "", Password = AppManager.Password ?? "", Encrypt = false }.ConnectionString));
            try
            {
                var server = new Server(serverConnection);
                foreach (Database database in server.Databases)
                {
                    ListBoxDb.Items.Add(database.Name);
                }
                ListBoxDb.SelectedIndex = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs one full import of the folder in BranchDirtxt for each selected database entry. The
        /// database name is only written to the console and is not passed on, so selecting three
        /// databases imports the same folder three times.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            foreach (int idx in ListBoxDb.SelectedIndices)
            {
                Console.WriteLine(ListBoxDb.Items[idx].ToString());
                ImportMeta(BranchDirtxt.Text);
            }
        }

        /// <summary>
        /// Imports four file kinds in a fixed order, each searched through all subfolders: *.msxml
        /// as strings, *.mcxml as controls, then *.lovxml and *.mqxml, which both go to the queries
        /// export. A file whose import returns true adds only its "importing" line to the report. A
        /// false result adds "Data is Up to date" if errorMessage is empty, or the file path
        /// followed by the error otherwise.
        /// </summary>
        private void ImportMeta(string adir)
        {
            StringBuilder stbReport = new StringBuilder();
            var tempFilePath = "";
            var masterConfigName = "";

            var appName = AppManager.ExternalConfig.GetSection("ConfigSettings")["ApplicationName"];
            var mastFile = AppManager.ExternalConfig.GetSection("ConfigSettings")["MasterConfigNode"];

            masterConfigName = appName + "." + mastFile + ".Connection";

            masterConfigName = masterConfigName.Replace(".App.Web", "").Replace(".Desktop.", ".");

            try
            {
                StringBuilder stbResult = new StringBuilder();
                string errorMessage = "";
                string[] Files = null;

                stbReport.AppendLine();

                // Directory.Exists is false for an empty or missing path, so nothing is imported
                // and no message is shown.
                if (Directory.Exists(adir))
                {
                    tempFilePath = adir;

                    Files = Directory.GetFiles(tempFilePath, "*.msxml", SearchOption.AllDirectories);

                    // The wait cursor is reset to the default before the report box appears.
                    Cursor = Cursors.WaitCursor;

                    foreach (var file in Files)
                    {
                        stbReport.AppendLine(string.Concat("importing Meta string : ", file));
                        // errorMessage is passed by ref and reused by every file in all four
                        // loops.
                        if (!Utils.ImportMeta(file, PLTypeOf.Void_PL, "MetaStringsExport", ref errorMessage, MissingSchemaAction.Add))
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                                stbReport.AppendLine(file + " : Data is  Up to date");
                            else
                            {
                                stbReport.AppendLine(file + errorMessage);
                                Console.WriteLine(file);
                            }
                        }
                    }
                    Files = Directory.GetFiles(tempFilePath, "*.mcxml", SearchOption.AllDirectories);
                    foreach (var file in Files)
                    {
                        stbReport.AppendLine(string.Concat("importing Control: ", file));
                        if (!Utils.ImportMetaControl(file, PLTypeOf.Void_PL, "MetaControlsExport", ref errorMessage, MissingSchemaAction.Add))
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                                stbReport.AppendLine(file + " : Data is  Up to date");
                            else
                            {
                                stbReport.AppendLine(file + errorMessage);
                                Console.WriteLine(file);
                            }
                        }
                    }
                    Files = Directory.GetFiles(tempFilePath, "*.lovxml", SearchOption.AllDirectories);
                    foreach (var file in Files)
                    {
                        stbReport.AppendLine(string.Concat("importing LOV : ", file));
                        if (!Utils.ImportMeta(file, PLTypeOf.Void_PL, "MetaQueriesExport", ref errorMessage, MissingSchemaAction.Add))
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                                stbReport.AppendLine(file + " : Data is  Up to date");
                            else
                            {
                                stbReport.AppendLine(file + errorMessage);
                                Console.WriteLine(file);
                            }
                        }
                    }
                    Files = Directory.GetFiles(tempFilePath, "*.mqxml", SearchOption.AllDirectories);
                    foreach (var file in Files)
                    {
                        stbReport.AppendLine(string.Concat("importing Query : ", file));
                        if (!Utils.ImportMeta(file, PLTypeOf.Void_PL, "MetaQueriesExport", ref errorMessage, MissingSchemaAction.Add))
                        {
                            if (string.IsNullOrEmpty(errorMessage))
                                stbReport.AppendLine(file + " : Data is  Up to date");
                            else
                            {
                                stbReport.AppendLine(file + errorMessage);
                                Console.WriteLine(file);
                            }
                        }
                    }
                    Cursor = Cursors.Default;
                    MessageWindow.ShowMessage(stbReport.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
                // Runs only when the folder exists, so tempFilePath holds that folder's path.
                if (tempFilePath != "")
                    using (StreamWriter file = new StreamWriter(tempFilePath + "\\importlog.txt"))
                    {
                        file.WriteLine(stbReport.ToString());
                    }
            }
            catch (Exception ex)
            {
                // On any exception, the partial report plus the error is written to importlog.txt
                // under the folder that was passed in, and the exception text is shown to the
                // user.
                stbReport.AppendLine(string.Format("Error ON : {0}  exception : {1}   ", tempFilePath, ex.Message));
                using (StreamWriter file = new StreamWriter(adir + "\\importlog.txt"))
                {
                    file.WriteLine(stbReport.ToString());
                }
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
            }
        }

        /// <summary>
        /// Uses an OpenFileDialog as a folder picker. Name and existence checks are off, and the
        /// file name is a placeholder, so the user can browse into a folder and press OK without
        /// choosing a file. The folder is then taken from the returned path. Example: accepting
        /// inside C:\Branch returns C:\Branch\Select Path., and Path.GetDirectoryName turns that
        /// into C:\Branch.
        /// </summary>
        private void Dir1_Click(object sender, EventArgs e)
        {
            using (var dirDlg = new OpenFileDialog())
            {
                dirDlg.ValidateNames = false;
                dirDlg.CheckFileExists = false;
                dirDlg.CheckPathExists = true;
                dirDlg.FileName = BranchDirtxt.Text;

                // The dialog starts in the current text if it names an existing folder, otherwise
                // in that path's parent. For example, C:\Branch\x.txt starts the dialog in
                // C:\Branch. If Path.GetDirectoryName throws on a malformed path, the exception is
                // ignored and the dialog opens in its default folder.
                try
                {
                    if (dirDlg.FileName != null && dirDlg.FileName != "")
                    {
                        if (Directory.Exists(dirDlg.FileName))
                            dirDlg.InitialDirectory = dirDlg.FileName;
                        else
                            dirDlg.InitialDirectory = Path.GetDirectoryName(dirDlg.FileName);
                    }
                }
                catch (Exception)
                { }

                // The placeholder is set after InitialDirectory is chosen because the same
                // FileName property held the previous path until this point.
                dirDlg.FileName = "Select Path.";
                var dlgResult = dirDlg.ShowDialog();

                if (dlgResult == DialogResult.OK && !string.IsNullOrWhiteSpace(dirDlg.FileName))
                {
                    var path = Path.GetDirectoryName(dirDlg.FileName);
                    BranchDirtxt.Text = path;
                }
            }
        }
    }
}
