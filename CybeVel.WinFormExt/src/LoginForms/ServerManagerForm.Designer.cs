namespace CybeVel.WinFormExt.LoginForms
{
    partial class ServerManagerForm
    {
        internal DevExpress.XtraEditors.SimpleButton SimpleButton2;
        internal DevExpress.XtraEditors.SimpleButton SimpleButton1;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Button btnImportBranch;
        internal DevExpress.XtraEditors.SimpleButton btnAddNew;
        internal DevExpress.XtraEditors.SimpleButton btnRemove;
        internal DevExpress.XtraEditors.LabelControl LabelControl1;
        internal DevExpress.XtraGrid.GridControl GridControl1;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridView1;
        internal DevExpress.XtraTab.XtraTabControl tabControlServer;
        internal DevExpress.XtraTab.XtraTabPage tabPageLocalServer;
        internal DevExpress.XtraEditors.ListBoxControl ListLocalServer;
        internal DevExpress.XtraTab.XtraTabPage tabPageNetworkServer;
        internal DevExpress.XtraEditors.ListBoxControl ListNetworkServer;
        internal DevExpress.XtraEditors.SimpleButton btnAddAll;
        internal DevExpress.XtraEditors.SimpleButton btnAddOne;
        internal DevExpress.XtraTab.XtraTabControl xtraTabControlDB;
        internal DevExpress.XtraTab.XtraTabPage TabDB;
        internal DevExpress.XtraEditors.ListBoxControl ListBoxDb;
        private DevExpress.XtraEditors.LabelControl lblBranchDir;
        private DevExpress.XtraEditors.SimpleButton Dir1;
        private DevExpress.XtraEditors.TextEdit BranchDirtxt;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SimpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.SimpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.xtraTabControlDB = new DevExpress.XtraTab.XtraTabControl();
            this.TabDB = new DevExpress.XtraTab.XtraTabPage();
            this.ListBoxDb = new DevExpress.XtraEditors.ListBoxControl();
            this.btnImportBranch = new System.Windows.Forms.Button();
            this.btnAddNew = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.GridControl1 = new DevExpress.XtraGrid.GridControl();
            this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControlServer = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageLocalServer = new DevExpress.XtraTab.XtraTabPage();
            this.ListLocalServer = new DevExpress.XtraEditors.ListBoxControl();
            this.tabPageNetworkServer = new DevExpress.XtraTab.XtraTabPage();
            this.ListNetworkServer = new DevExpress.XtraEditors.ListBoxControl();
            this.btnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddOne = new DevExpress.XtraEditors.SimpleButton();
            this.lblBranchDir = new DevExpress.XtraEditors.LabelControl();
            this.Dir1 = new DevExpress.XtraEditors.SimpleButton();
            this.BranchDirtxt = new DevExpress.XtraEditors.TextEdit();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDB)).BeginInit();
            this.xtraTabControlDB.SuspendLayout();
            this.TabDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxDb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlServer)).BeginInit();
            this.tabControlServer.SuspendLayout();
            this.tabPageLocalServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListLocalServer)).BeginInit();
            this.tabPageNetworkServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListNetworkServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchDirtxt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SimpleButton2
            // 
            this.SimpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButton2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.SimpleButton2.Location = new System.Drawing.Point(858, 454);
            this.SimpleButton2.Name = "SimpleButton2";
            this.SimpleButton2.Size = new System.Drawing.Size(75, 23);
            this.SimpleButton2.TabIndex = 10;
            this.SimpleButton2.Text = "OK";
            // 
            // SimpleButton1
            // 
            this.SimpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SimpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SimpleButton1.Location = new System.Drawing.Point(948, 454);
            this.SimpleButton1.Name = "SimpleButton1";
            this.SimpleButton1.Size = new System.Drawing.Size(75, 23);
            this.SimpleButton1.TabIndex = 9;
            this.SimpleButton1.Text = "Cancel";
            // 
            // Panel1
            // 
            this.Panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Panel1.Controls.Add(this.lblBranchDir);
            this.Panel1.Controls.Add(this.Dir1);
            this.Panel1.Controls.Add(this.BranchDirtxt);
            this.Panel1.Controls.Add(this.xtraTabControlDB);
            this.Panel1.Controls.Add(this.btnImportBranch);
            this.Panel1.Controls.Add(this.btnAddNew);
            this.Panel1.Controls.Add(this.btnRemove);
            this.Panel1.Controls.Add(this.LabelControl1);
            this.Panel1.Controls.Add(this.GridControl1);
            this.Panel1.Controls.Add(this.tabControlServer);
            this.Panel1.Controls.Add(this.btnAddAll);
            this.Panel1.Controls.Add(this.btnAddOne);
            this.Panel1.Location = new System.Drawing.Point(12, 12);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(1127, 436);
            this.Panel1.TabIndex = 8;
            // 
            // xtraTabControlDB
            // 
            this.xtraTabControlDB.Location = new System.Drawing.Point(284, 23);
            this.xtraTabControlDB.Name = "xtraTabControlDB";
            this.xtraTabControlDB.SelectedTabPage = this.TabDB;
            this.xtraTabControlDB.Size = new System.Drawing.Size(267, 300);
            this.xtraTabControlDB.TabIndex = 8;
            this.xtraTabControlDB.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TabDB});
            // 
            // TabDB
            // 
            this.TabDB.Controls.Add(this.ListBoxDb);
            this.TabDB.Name = "TabDB";
            this.TabDB.Size = new System.Drawing.Size(262, 274);
            this.TabDB.Text = "DataBases";
            // 
            // ListBoxDb
            // 
            this.ListBoxDb.Cursor = System.Windows.Forms.Cursors.Default;
            this.ListBoxDb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListBoxDb.Location = new System.Drawing.Point(0, 0);
            this.ListBoxDb.LookAndFeel.SkinName = "Blue";
            this.ListBoxDb.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ListBoxDb.Name = "ListBoxDb";
            this.ListBoxDb.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListBoxDb.Size = new System.Drawing.Size(262, 274);
            this.ListBoxDb.TabIndex = 0;
            // 
            // btnImportBranch
            // 
            this.btnImportBranch.Location = new System.Drawing.Point(237, 404);
            this.btnImportBranch.Name = "btnImportBranch";
            this.btnImportBranch.Size = new System.Drawing.Size(129, 23);
            this.btnImportBranch.TabIndex = 7;
            this.btnImportBranch.Text = "Process Branch";
            this.btnImportBranch.UseVisualStyleBackColor = true;
            this.btnImportBranch.Click += new System.EventHandler(this.Button1_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddNew.Location = new System.Drawing.Point(932, 404);
            this.btnAddNew.Name = "btnAddNew";
            this.btnAddNew.Size = new System.Drawing.Size(75, 23);
            this.btnAddNew.TabIndex = 6;
            this.btnAddNew.Text = "Add new";
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.Location = new System.Drawing.Point(1028, 404);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "Remove";
            // 
            // LabelControl1
            // 
            this.LabelControl1.Location = new System.Drawing.Point(12, 4);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(109, 13);
            this.LabelControl1.TabIndex = 1;
            this.LabelControl1.Text = "Available SQL Servers:";
            // 
            // GridControl1
            // 
            this.GridControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridControl1.Location = new System.Drawing.Point(655, 45);
            this.GridControl1.LookAndFeel.SkinName = "Blue";
            this.GridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControl1.MainView = this.GridView1;
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.Size = new System.Drawing.Size(460, 353);
            this.GridControl1.TabIndex = 4;
            this.GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridView1});
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.GridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.GridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.GridView1.OptionsBehavior.Editable = false;
            this.GridView1.OptionsPrint.PrintFilterInfo = true;
            this.GridView1.OptionsPrint.PrintPreview = true;
            this.GridView1.OptionsPrint.PrintSelectedRowsOnly = true;
            this.GridView1.OptionsPrint.ShowPrintExportProgress = false;
            this.GridView1.OptionsSelection.MultiSelect = true;
            // 
            // tabControlServer
            // 
            this.tabControlServer.Location = new System.Drawing.Point(11, 23);
            this.tabControlServer.Name = "tabControlServer";
            this.tabControlServer.SelectedTabPage = this.tabPageLocalServer;
            this.tabControlServer.Size = new System.Drawing.Size(267, 300);
            this.tabControlServer.TabIndex = 0;
            this.tabControlServer.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageLocalServer,
            this.tabPageNetworkServer});
            // 
            // tabPageLocalServer
            // 
            this.tabPageLocalServer.Controls.Add(this.ListLocalServer);
            this.tabPageLocalServer.Name = "tabPageLocalServer";
            this.tabPageLocalServer.Size = new System.Drawing.Size(262, 274);
            this.tabPageLocalServer.Text = "Local servers";
            // 
            // ListLocalServer
            // 
            this.ListLocalServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ListLocalServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListLocalServer.Location = new System.Drawing.Point(0, 0);
            this.ListLocalServer.LookAndFeel.SkinName = "Blue";
            this.ListLocalServer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ListLocalServer.Name = "ListLocalServer";
            this.ListLocalServer.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListLocalServer.Size = new System.Drawing.Size(262, 274);
            this.ListLocalServer.TabIndex = 0;
            this.ListLocalServer.SelectedIndexChanged += new System.EventHandler(this.ListLocalServer_SelectedIndexChanged);
            // 
            // tabPageNetworkServer
            // 
            this.tabPageNetworkServer.Controls.Add(this.ListNetworkServer);
            this.tabPageNetworkServer.Name = "tabPageNetworkServer";
            this.tabPageNetworkServer.Size = new System.Drawing.Size(262, 274);
            this.tabPageNetworkServer.Text = "Network servers";
            // 
            // ListNetworkServer
            // 
            this.ListNetworkServer.Cursor = System.Windows.Forms.Cursors.Default;
            this.ListNetworkServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListNetworkServer.Location = new System.Drawing.Point(0, 0);
            this.ListNetworkServer.LookAndFeel.SkinName = "Blue";
            this.ListNetworkServer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ListNetworkServer.MultiColumn = true;
            this.ListNetworkServer.Name = "ListNetworkServer";
            this.ListNetworkServer.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ListNetworkServer.Size = new System.Drawing.Size(262, 274);
            this.ListNetworkServer.TabIndex = 0;
            this.ListNetworkServer.SelectedIndexChanged += new System.EventHandler(this.ListNetworkServer_SelectedIndexChanged);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Location = new System.Drawing.Point(557, 74);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(75, 23);
            this.btnAddAll.TabIndex = 3;
            this.btnAddAll.Text = "Add all >>";
            // 
            // btnAddOne
            // 
            this.btnAddOne.Location = new System.Drawing.Point(557, 45);
            this.btnAddOne.Name = "btnAddOne";
            this.btnAddOne.Size = new System.Drawing.Size(75, 23);
            this.btnAddOne.TabIndex = 2;
            this.btnAddOne.Text = "Add >>";
            // 
            // lblBranchDir
            // 
            this.lblBranchDir.Location = new System.Drawing.Point(11, 342);
            this.lblBranchDir.Name = "lblBranchDir";
            this.lblBranchDir.Size = new System.Drawing.Size(58, 13);
            this.lblBranchDir.TabIndex = 16;
            this.lblBranchDir.Text = "Branch Path";
            this.lblBranchDir.ToolTip = "This is the authority required to perfrom Meta changes.\r\nThe struture of folder for extract of Meta changes will be created on selection according to \"Branch changes directory\" value.\r\n";
            // 
            // Dir1
            // 
            this.Dir1.Location = new System.Drawing.Point(383, 340);
            this.Dir1.Name = "Dir1";
            this.Dir1.Size = new System.Drawing.Size(22, 17);
            this.Dir1.TabIndex = 15;
            this.Dir1.Text = "...";
            this.Dir1.Click += new System.EventHandler(this.Dir1_Click);
            // 
            // BranchDirtxt
            // 
            this.BranchDirtxt.Location = new System.Drawing.Point(75, 339);
            this.BranchDirtxt.Name = "BranchDirtxt";
            this.BranchDirtxt.Size = new System.Drawing.Size(302, 20);
            this.BranchDirtxt.TabIndex = 14;
            // 
            // ServerManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1151, 480);
            this.Controls.Add(this.SimpleButton2);
            this.Controls.Add(this.SimpleButton1);
            this.Controls.Add(this.Panel1);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.TouchScaleFactor = 3F;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ServerManagerForm";
            this.Text = "ServerManager";
            this.Load += new System.EventHandler(this.ServerManagerForm_Load);
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlDB)).EndInit();
            this.xtraTabControlDB.ResumeLayout(false);
            this.TabDB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListBoxDb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlServer)).EndInit();
            this.tabControlServer.ResumeLayout(false);
            this.tabPageLocalServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListLocalServer)).EndInit();
            this.tabPageNetworkServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListNetworkServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BranchDirtxt.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
