namespace CybeVel.WinFormExt.Forms
{
    partial class WBookExt
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.spreadsheetBarController1 = new DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController(this.components);
            this.barButtonFileNew = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.barButtonFileOpen = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.barButtonFileSave = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.barButtonFileSaveAs = new DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem();
            this.barButtonISaveDB = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageFile = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupCommon = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroupInfo = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageHome = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageInsert = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPagePageLayout = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageFormulas = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageData = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageReview = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageView = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupShow = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageEntryForm = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroupEntryForm = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.spreadsheetControl1 = new DevExpress.XtraSpreadsheet.SpreadsheetControl();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            //
            // ribbonControl1
            //
            this.ribbonControl1.Items.Add(this.barButtonFileNew);
            this.ribbonControl1.Items.Add(this.barButtonFileOpen);
            this.ribbonControl1.Items.Add(this.barButtonFileSave);
            this.ribbonControl1.Items.Add(this.barButtonFileSaveAs);
            this.ribbonControl1.Items.Add(this.barButtonISaveDB);
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.Add(this.ribbonPageFile);
            this.ribbonControl1.Pages.Add(this.ribbonPageHome);
            this.ribbonControl1.Pages.Add(this.ribbonPageInsert);
            this.ribbonControl1.Pages.Add(this.ribbonPagePageLayout);
            this.ribbonControl1.Pages.Add(this.ribbonPageFormulas);
            this.ribbonControl1.Pages.Add(this.ribbonPageData);
            this.ribbonControl1.Pages.Add(this.ribbonPageReview);
            this.ribbonControl1.Pages.Add(this.ribbonPageView);
            this.ribbonControl1.Pages.Add(this.ribbonPageEntryForm);
            this.ribbonControl1.Size = new System.Drawing.Size(1008, 143);
            //
            // barButtonFileNew
            //
            this.barButtonFileNew.Caption = "New";
            this.barButtonFileNew.CommandName = "FileNew";
            this.barButtonFileNew.Name = "barButtonFileNew";
            //
            // barButtonFileOpen
            //
            this.barButtonFileOpen.Caption = "Open";
            this.barButtonFileOpen.CommandName = "FileOpen";
            this.barButtonFileOpen.Name = "barButtonFileOpen";
            //
            // barButtonFileSave
            //
            this.barButtonFileSave.Caption = "Save";
            this.barButtonFileSave.CommandName = "FileSave";
            this.barButtonFileSave.Name = "barButtonFileSave";
            //
            // barButtonFileSaveAs
            //
            this.barButtonFileSaveAs.Caption = "Save As";
            this.barButtonFileSaveAs.CommandName = "FileSaveAs";
            this.barButtonFileSaveAs.Name = "barButtonFileSaveAs";
            //
            // barButtonISaveDB
            //
            this.barButtonISaveDB.Caption = "Save to database";
            this.barButtonISaveDB.Name = "barButtonISaveDB";
            //
            // ribbonPageFile
            //
            this.ribbonPageFile.Groups.Add(this.ribbonPageGroupCommon);
            this.ribbonPageFile.Groups.Add(this.ribbonPageGroupInfo);
            this.ribbonPageFile.Name = "ribbonPageFile";
            this.ribbonPageFile.Text = "File";
            //
            // ribbonPageGroupCommon
            //
            this.ribbonPageGroupCommon.ItemLinks.Add(this.barButtonFileNew);
            this.ribbonPageGroupCommon.ItemLinks.Add(this.barButtonFileOpen);
            this.ribbonPageGroupCommon.ItemLinks.Add(this.barButtonFileSave);
            this.ribbonPageGroupCommon.ItemLinks.Add(this.barButtonFileSaveAs);
            this.ribbonPageGroupCommon.Name = "ribbonPageGroupCommon";
            this.ribbonPageGroupCommon.Text = "Common";
            //
            // ribbonPageGroupInfo
            //
            this.ribbonPageGroupInfo.Name = "ribbonPageGroupInfo";
            this.ribbonPageGroupInfo.Text = "Info";
            //
            // ribbonPageHome
            //
            this.ribbonPageHome.Name = "ribbonPageHome";
            this.ribbonPageHome.Text = "Home";
            //
            // ribbonPageInsert
            //
            this.ribbonPageInsert.Name = "ribbonPageInsert";
            this.ribbonPageInsert.Text = "Insert";
            //
            // ribbonPagePageLayout
            //
            this.ribbonPagePageLayout.Name = "ribbonPagePageLayout";
            this.ribbonPagePageLayout.Text = "Page Layout";
            //
            // ribbonPageFormulas
            //
            this.ribbonPageFormulas.Name = "ribbonPageFormulas";
            this.ribbonPageFormulas.Text = "Formulas";
            //
            // ribbonPageData
            //
            this.ribbonPageData.Name = "ribbonPageData";
            this.ribbonPageData.Text = "Data";
            //
            // ribbonPageReview
            //
            this.ribbonPageReview.Name = "ribbonPageReview";
            this.ribbonPageReview.Text = "Review";
            //
            // ribbonPageView
            //
            this.ribbonPageView.Groups.Add(this.ribbonPageGroupShow);
            this.ribbonPageView.Name = "ribbonPageView";
            this.ribbonPageView.Text = "View";
            //
            // ribbonPageGroupShow
            //
            this.ribbonPageGroupShow.Name = "ribbonPageGroupShow";
            this.ribbonPageGroupShow.Text = "Show";
            //
            // ribbonPageEntryForm
            //
            this.ribbonPageEntryForm.Groups.Add(this.ribbonPageGroupEntryForm);
            this.ribbonPageEntryForm.Name = "ribbonPageEntryForm";
            this.ribbonPageEntryForm.Text = "Entry Form";
            //
            // ribbonPageGroupEntryForm
            //
            this.ribbonPageGroupEntryForm.ItemLinks.Add(this.barButtonISaveDB);
            this.ribbonPageGroupEntryForm.Name = "ribbonPageGroupEntryForm";
            this.ribbonPageGroupEntryForm.Text = "Entry Form";
            //
            // spreadsheetBarController1
            //
            this.spreadsheetBarController1.BarItems.Add(this.barButtonFileNew);
            this.spreadsheetBarController1.BarItems.Add(this.barButtonFileOpen);
            this.spreadsheetBarController1.BarItems.Add(this.barButtonFileSave);
            this.spreadsheetBarController1.BarItems.Add(this.barButtonFileSaveAs);
            this.spreadsheetBarController1.Control = this.spreadsheetControl1;
            //
            // splitContainerControl1
            //
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 143);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel2.Controls.Add(this.spreadsheetControl1);
            this.splitContainerControl1.Size = new System.Drawing.Size(1008, 586);
            this.splitContainerControl1.SplitterPosition = 30;
            this.splitContainerControl1.TabIndex = 1;
            //
            // spreadsheetControl1
            //
            this.spreadsheetControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spreadsheetControl1.Location = new System.Drawing.Point(0, 0);
            this.spreadsheetControl1.Name = "spreadsheetControl1";
            this.spreadsheetControl1.Size = new System.Drawing.Size(1008, 551);
            this.spreadsheetControl1.TabIndex = 0;
            this.spreadsheetControl1.ActiveSheetChanged += this.SpreadsheetControl1_ActiveSheetChanged;
            this.spreadsheetControl1.CellEndEdit += this.SpreadsheetControl1_CellEndEdit;
            //
            // WBookExt
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "WBookExt";
            this.Text = "WBookExt";
            this.Activated += new System.EventHandler(this.WBookExt_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WBookExt_FormClosing);
            this.Load += new System.EventHandler(this.WorkBookExt_Load);
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetBarController spreadsheetBarController1;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem barButtonFileNew;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem barButtonFileOpen;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem barButtonFileSave;
        private DevExpress.XtraSpreadsheet.UI.SpreadsheetCommandBarButtonItem barButtonFileSaveAs;
        private DevExpress.XtraBars.BarButtonItem barButtonISaveDB;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupCommon;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupInfo;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageHome;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageInsert;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPagePageLayout;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageFormulas;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageData;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageReview;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageView;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupShow;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageEntryForm;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupEntryForm;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        protected DevExpress.XtraSpreadsheet.SpreadsheetControl spreadsheetControl1;

        // The entry form being edited: its row ID, the loaded workbook and the defined names
        // that locate its key cells.
        protected System.Guid newFormID;
        protected DevExpress.Spreadsheet.IWorkbook aWorkbook;
        protected DevExpress.Spreadsheet.Worksheet aWorksheet;
        protected DevExpress.Spreadsheet.DefinedNameCollection aDefineNames;
        protected DevExpress.Spreadsheet.DefinedName aEntryFormCD;
        protected DevExpress.Spreadsheet.DefinedName aEntryFormStatus;
        protected DevExpress.Spreadsheet.DefinedName aEFStatusID_FK;
        protected DevExpress.Spreadsheet.DefinedName aEntryFormID;
        protected SystemBOXSDK.PL.PLBase EntryFormPL;
        protected System.Data.DataRow EntryFormRow;
        private byte[] receivedBytes;
        private System.Collections.Generic.IList<DevExpress.Spreadsheet.CellRange> mergelist;
    }
}
