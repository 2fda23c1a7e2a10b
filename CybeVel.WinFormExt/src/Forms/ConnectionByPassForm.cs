/*
 * Edits the bypass connection string held in AppManager.ByPassConnectionString. On construction,
 * init splits the current string on semicolons and copies its Data Source, Initial Catalog, User
 * ID and Password values into the server, database, user and password fields. The server and
 * database combo boxes fill lazily on drop-down through SMOExt lookups. Any server text change
 * sets serverChanged, so the next database drop-down reloads with the typed credentials. Test
 * Connection opens a SqlConnection built from the fields, and OK writes a string built from them
 * back to AppManager and closes the form.
 */
using System;
using System.ComponentModel;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using CybeVel.CommonExt.Base;
using CybeVel.CommonSTD.Utils;
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraEditors;

namespace CybeVel.WinFormExt.Forms
{
    public class ConnectionByPassForm : DevExpress.XtraEditors.XtraForm
    {
        #region Constants

        /// <summary>
        /// Status texts are written into the combo boxes in place of values; CboServer_GotFocus
        /// compares against the two server ones to clear them when the user enters the field.
        /// </summary>
        private const string CST_ERRORFINDINGSERVERS_MSG = "Error finding servers";        
        private const string CST_ERRORGETTINGDATABASES_MSG = "Error getting databases";
        private const string CST_NOSERVERFOUND_MSG = "No server found";
        private const string CST_NODATABASES_MSG = "No databases";
        private const string CST_SELECTSERVER_MSG = "Select server";
        #endregion

        /// <summary>
        /// Result of the last server lookup; null means not loaded yet or the lookup failed, and
        /// either way the next drop-down tries again.
        /// </summary>
        private System.Collections.ArrayList Servers;
        internal DevExpress.XtraEditors.SimpleButton CncelButton;
        internal DevExpress.XtraEditors.SimpleButton OKButton;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label10;
        internal DevExpress.XtraEditors.TextEdit CopyToMasterPassword;
        internal System.Windows.Forms.Label Label3;
        internal DevExpress.XtraEditors.PanelControl PanelControl1;
        internal DevExpress.XtraEditors.TextEdit CopyToMasterUser;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.ComboBox cboServer;
        internal System.Windows.Forms.ComboBox cboDatabase;
        internal DevExpress.XtraEditors.SimpleButton TestConnection;
        /// <summary>
        /// Set by every server text change, including those init and PopulateServerList make in
        /// code, and cleared only when CboDatabase_DropDown reloads the databases.
        /// </summary>
        private bool serverChanged;
        private bool mustEnterServerName;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #region ConstructorAndDestructor

        public ConnectionByPassForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            init();
        }
        #endregion

        #region Privates
        /// <summary>
        /// With refresh false, as the drop-down passes, the lookup runs only while Servers is null,
        /// so the first drop-down loads the list and later ones reuse it.
        /// </summary>
        private void PopulateServerList(bool refresh = true)
        {
            System.Windows.Forms.Cursor prevCursor = this.Cursor;
            // Adding Servers to list take some time
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if (refresh || Servers == null)
            {
                Servers = CommonSTD.Utils.SMOExt.GetServerList(refresh);
            }

            cboServer.Items.Clear();

            // Items were cleared above, so on null or an empty result the box offers no choices
            // and shows only the status text.
            if (Servers == null)
            {
                cboServer.Text = CST_ERRORFINDINGSERVERS_MSG;
            }
            else
            {
                if (Servers.Count == 0)
                {
                    cboServer.Text = CST_NOSERVERFOUND_MSG;
                }
                else if (Servers.Count > 0)
                {
                    foreach (string server in Servers)
                    {
                        cboServer.Items.Add(server);
                        cboServer.Enabled = true;
                    }
                    // Selecting the first server raises TextChanged when the text differs, marking
                    // serverChanged so the next database drop-down reloads for that server.
                    cboServer.SelectedIndex = 0;
                }
            }
            this.Cursor = prevCursor;
        }

        private void PopulateDatabaseList()
        {
            System.Windows.Forms.Cursor prevCursor = this.Cursor;
            // Adding databases to list take some time
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Get the list of available databases
            System.Collections.ArrayList databases = CommonSTD.Utils.SMOExt.GetDatabaseList(cboServer.Text, false, CopyToMasterUser.Text, CopyToMasterPassword.Text);
            // Now clear the database list
            cboDatabase.Items.Clear();

            // The lookup above used the typed user and password; with an empty server its result
            // is not used, and the prompt is added as an item as well as set as text.
            if (cboServer.Text == string.Empty)
            {
                cboDatabase.Items.Add(CST_SELECTSERVER_MSG);
                cboDatabase.Text = CST_SELECTSERVER_MSG;
            }
            else
            {
                if (databases == null)
                {
                    // An error occured getting the database list
                    cboDatabase.Text = CST_ERRORGETTINGDATABASES_MSG;
                }
                else if (databases.Count == 0)
                {
                    cboDatabase.Text = CST_NODATABASES_MSG;
                    // The box stays disabled until a later reload finds databases; the null branch
                    // above leaves Enabled as it was.
                    cboDatabase.Enabled = false;
                }
                else if (databases.Count > 0)
                {
                    foreach (string database in databases)
                    {
                        cboDatabase.Items.Add(database);
                    }
                    cboDatabase.SelectedIndex = 0;
                    cboDatabase.Enabled = true;
                }
            }

            this.Cursor = prevCursor;
        }
        #endregion

        #region Methodes

        public void init()
        {
            try
            {

                string[] bypass = AppManager.ByPassConnectionString.Split(';');
                for (int i = 0; i <= bypass.Length - 1; i++) 
                {
                    // The key is the segment's text up to and including the first '='. For "Data
                    // Source=srv1;Initial Catalog=db1", segment 0 has '=' at index 11, so
                    // Substring(0, 12) is "Data Source=" and cboServer gets "srv1". A segment
                    // without '=' gives IndexOf -1 and an empty key, so it matches no case. Keys
                    // with other case or spacing are skipped the same way, as are keys such as
                    // Encrypt.
                    switch (bypass[i].Substring(0, bypass[i].IndexOf("=")+1))
                    {
                        case "Data Source=":
                            cboServer.Text = bypass[i].Replace("Data Source=", "");
                            break;

                        case "Initial Catalog=":
                            cboDatabase.Text = bypass[i].Replace("Initial Catalog=", "");
                            break;

                        case "User ID=":
                            CopyToMasterUser.Text = bypass[i].Replace("User ID=", "");
                            break;

                        case "Password=":
                            CopyToMasterPassword.Text = bypass[i].Replace("Password=", "");
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, for example Split on a null string, is only reported; fields not
                // yet filled keep their designer text.
                MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);

            }
        }
        #endregion

        #region Bouttons Event

        public void OKButton_Click(object sender, System.EventArgs e)
        {
            // Carries the same four keys init parses, so reopening the form restores them; the
            // security and encryption options are fixed. Values go in as typed, so one containing
            // ';' is split into separate segments when init reads it back.
            string strBypassConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=False;User ID={2};Password={3};Encrypt=True;TrustServerCertificate=True ", this.cboServer.Text, this.cboDatabase.Text, this.CopyToMasterUser.Text, this.CopyToMasterPassword.Text);

            // The only place the form writes the setting; Cancel closes through its DialogResult
            // and leaves it unchanged.
            AppManager.ByPassConnectionString = strBypassConnectionString;

            this.Close();
        }

        public void CboDatabase_DropDown(object sender, System.EventArgs e)
        {
            // The flag is cleared before loading, so a lookup that failed is not repeated until
            // the server text changes again.
            if (cboServer.Text != string.Empty && serverChanged)
            {
                serverChanged = false;
                // Get the list of available database if the servername as beed changed
                PopulateDatabaseList();
            }
        }

        public void CboServer_GotFocus(object sender, System.EventArgs e)
        {
            if (mustEnterServerName)
            {
                // Clear the server name box
                cboServer.Text = "";
                mustEnterServerName = false;
            }
            // Remove any error messages
            if (cboServer.Text == CST_ERRORFINDINGSERVERS_MSG || cboServer.Text == CST_NOSERVERFOUND_MSG)
            {
                cboServer.Text = "";
            }
        }

        public void CboServer_TextChanged(object sender, System.EventArgs e)
        {
            serverChanged = true;

        }

        public void CboServer_DropDown(object sender, System.EventArgs e)
        {
            PopulateServerList(false);
        }

        public void TestConnection_Click(object sender, System.EventArgs e)
        {
            // Builds the same string as OKButton_Click but saves nothing; the using block disposes
            // the connection whether Open succeeds or throws, and a failure is shown by its
            // message.
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = string.Format("Data Source={0};Initial Catalog={1};Integrated Security=False;User ID={2};Password={3};Encrypt=True;TrustServerCertificate=True", this.cboServer.Text, this.cboDatabase.Text, this.CopyToMasterUser.Text, this.CopyToMasterPassword.Text);

                try
                {
                    conn.Open();
                    MessageWindow.ShowMessage("Connection successed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                    conn.Close();
                }
                catch (Exception ex)
                {
                    MessageWindow.ShowMessage(ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
                }
            }
        }


        #endregion

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionByPassForm));
            this.CncelButton = new DevExpress.XtraEditors.SimpleButton();
            this.OKButton = new DevExpress.XtraEditors.SimpleButton();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.CopyToMasterPassword = new DevExpress.XtraEditors.TextEdit();
            this.Label3 = new System.Windows.Forms.Label();
            this.PanelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cboDatabase = new System.Windows.Forms.ComboBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.cboServer = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.CopyToMasterUser = new DevExpress.XtraEditors.TextEdit();
            this.Label2 = new System.Windows.Forms.Label();
            this.TestConnection = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.CopyToMasterPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).BeginInit();
            this.PanelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CopyToMasterUser.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // CncelButton
            // 
            this.CncelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CncelButton.Location = new System.Drawing.Point(325, 279);
            this.CncelButton.Name = "CncelButton";
            this.CncelButton.Size = new System.Drawing.Size(75, 23);
            this.CncelButton.TabIndex = 9;
            this.CncelButton.Text = "Cancel";
            // 
            // OKButton
            // 
            this.OKButton.Location = new System.Drawing.Point(244, 279);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 10;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(14, 91);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(53, 13);
            this.Label4.TabIndex = 43;
            this.Label4.Text = "Password";
            // 
            // Label10
            // 
            this.Label10.AutoSize = true;
            this.Label10.Location = new System.Drawing.Point(12, 9);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(124, 13);
            this.Label10.TabIndex = 47;
            this.Label10.Text = "BYPASS Copy to Master ";
            // 
            // CopyToMasterPassword
            // 
            this.CopyToMasterPassword.Location = new System.Drawing.Point(111, 88);
            this.CopyToMasterPassword.Name = "CopyToMasterPassword";
            this.CopyToMasterPassword.Properties.PasswordChar = '*';
            this.CopyToMasterPassword.Size = new System.Drawing.Size(274, 20);
            this.CopyToMasterPassword.TabIndex = 42;
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(14, 65);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(29, 13);
            this.Label3.TabIndex = 41;
            this.Label3.Text = "User";
            // 
            // PanelControl1
            // 
            this.PanelControl1.Controls.Add(this.cboDatabase);
            this.PanelControl1.Controls.Add(this.Label6);
            this.PanelControl1.Controls.Add(this.cboServer);
            this.PanelControl1.Controls.Add(this.Label1);
            this.PanelControl1.Controls.Add(this.Label4);
            this.PanelControl1.Controls.Add(this.CopyToMasterPassword);
            this.PanelControl1.Controls.Add(this.Label3);
            this.PanelControl1.Controls.Add(this.CopyToMasterUser);
            this.PanelControl1.Controls.Add(this.Label2);
            this.PanelControl1.Location = new System.Drawing.Point(15, 25);
            this.PanelControl1.Name = "PanelControl1";
            this.PanelControl1.Size = new System.Drawing.Size(397, 159);
            this.PanelControl1.TabIndex = 46;
            // 
            // cboDatabase
            // 
            this.cboDatabase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDatabase.ItemHeight = 13;
            this.cboDatabase.Location = new System.Drawing.Point(111, 114);
            this.cboDatabase.Name = "cboDatabase";
            this.cboDatabase.Size = new System.Drawing.Size(274, 21);
            this.cboDatabase.TabIndex = 49;
            this.cboDatabase.Text = "Enter/Select Database Name";
            this.cboDatabase.DropDown += new System.EventHandler(this.CboDatabase_DropDown);
            // 
            // Label6
            // 
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(108, 33);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(232, 16);
            this.Label6.TabIndex = 2;
            this.Label6.Text = "Use format \'Server\\Instance\' for manual entry";
            // 
            // cboServer
            // 
            this.cboServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboServer.ItemHeight = 13;
            this.cboServer.Location = new System.Drawing.Point(111, 9);
            this.cboServer.Name = "cboServer";
            this.cboServer.Size = new System.Drawing.Size(274, 21);
            this.cboServer.TabIndex = 48;
            this.cboServer.Text = "Enter/Select Server Name";
            this.cboServer.DropDown += new System.EventHandler(this.CboServer_DropDown);
            this.cboServer.TextChanged += new System.EventHandler(this.CboServer_TextChanged);
            this.cboServer.GotFocus += new System.EventHandler(this.CboServer_GotFocus);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(14, 12);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(39, 13);
            this.Label1.TabIndex = 47;
            this.Label1.Text = "Server";
            // 
            // CopyToMasterUser
            // 
            this.CopyToMasterUser.Location = new System.Drawing.Point(111, 62);
            this.CopyToMasterUser.Name = "CopyToMasterUser";
            this.CopyToMasterUser.Size = new System.Drawing.Size(274, 20);
            this.CopyToMasterUser.TabIndex = 40;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(14, 114);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(53, 13);
            this.Label2.TabIndex = 39;
            this.Label2.Text = "DataBase";
            // 
            // TestConnection
            // 
            this.TestConnection.Location = new System.Drawing.Point(244, 241);
            this.TestConnection.Name = "TestConnection";
            this.TestConnection.Size = new System.Drawing.Size(156, 23);
            this.TestConnection.TabIndex = 48;
            this.TestConnection.Text = "Test Connection";
            this.TestConnection.Click += new System.EventHandler(this.TestConnection_Click);
            // 
            // ConnectionByPassForm
            // 
            this.AcceptButton = this.OKButton;
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 313);
            this.Controls.Add(this.TestConnection);
            this.Controls.Add(this.Label10);
            this.Controls.Add(this.PanelControl1);
            this.Controls.Add(this.CncelButton);
            this.Controls.Add(this.OKButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnectionByPassForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connection ByPass Form";
            ((System.ComponentModel.ISupportInitialize)(this.CopyToMasterPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControl1)).EndInit();
            this.PanelControl1.ResumeLayout(false);
            this.PanelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CopyToMasterUser.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
