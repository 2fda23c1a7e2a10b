/*
 * A DevExpress preview window shows either a report or a ready printing system in MyPrintCtrl.
 * InitializeComponent builds the window's controls. PrintBarManager1 binds the toolbar
 * (PreviewBar2), the status bar (PreviewBar3) and the main menu (PreviewBar4) to MyPrintCtrl, so
 * their commands act on whatever document the control holds. On Load, the form reads Report or
 * RptPrintingSystem and hands one of them to the control. The Save button runs a custom handler:
 * if BinaryString holds bytes, it asks before overwriting, then calls SavePrintInDB.
 */
using System;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Preview window that shows either a report or a ready printing system in MyPrintCtrl, with
    /// the toolbar, status bar and menu driven by PrintBarManager1.
    /// </summary>
    public class ReportPrintForm : XtraForm
    {
        internal PreviewBar PreviewBar1;
        /// <summary>
        /// Owned by the components container, so Dispose releases it; each bar item listed in its
        /// Items needs a unique Id below MaxItemId.
        /// </summary>
        internal PrintBarManager PrintBarManager1;
        /// <summary>
        /// Main toolbar; in its links, a second argument of true starts a new group, which draws a
        /// separator before that button.
        /// </summary>
        internal PreviewBar PreviewBar2;
        internal PrintPreviewBarItem PrintPreviewBarItem2;
        internal PrintPreviewBarItem PrintPreviewBarItem3;
        internal PrintPreviewBarItem PrintPreviewBarItem4;
        internal PrintPreviewBarItem PrintPreviewBarItem5;
        internal PrintPreviewBarItem PrintPreviewBarItem6;
        internal PrintPreviewBarItem PrintPreviewBarItem7;
        /// <summary>
        /// Save button with Id 12; besides its Save command, it raises
        /// PrintPreviewBarItem7_ItemClick, which applies the overwrite check.
        /// </summary>
        internal PrintPreviewBarItem PrintPreviewBarItem8;
        internal PrintPreviewBarItem PrintPreviewBarItem9;
        internal PrintPreviewBarItem PrintPreviewBarItem10;
        internal PrintPreviewBarItem PrintPreviewBarItem11;
        internal PrintPreviewBarItem PrintPreviewBarItem12;
        internal PrintPreviewBarItem PrintPreviewBarItem13;
        internal PrintPreviewBarItem PrintPreviewBarItem14;
        internal PrintPreviewBarItem PrintPreviewBarItem15;
        /// <summary>
        /// Zoom combo box backed by PrintPreviewRepositoryItemComboBox1 with 11 drop-down rows,
        /// starting at "100%".
        /// </summary>
        internal ZoomBarEditItem ZoomBarEditItem1;
        internal PrintPreviewRepositoryItemComboBox PrintPreviewRepositoryItemComboBox1;
        internal PrintPreviewBarItem PrintPreviewBarItem16;
        internal PrintPreviewBarItem PrintPreviewBarItem17;
        internal PrintPreviewBarItem PrintPreviewBarItem18;
        internal PrintPreviewBarItem PrintPreviewBarItem19;
        internal PrintPreviewBarItem PrintPreviewBarItem20;
        internal PrintPreviewBarItem PrintPreviewBarItem21;
        internal PrintPreviewBarItem PrintPreviewBarItem22;
        internal PrintPreviewBarItem PrintPreviewBarItem23;
        internal PrintPreviewBarItem PrintPreviewBarItem24;
        internal PrintPreviewBarItem PrintPreviewBarItem25;
        internal PrintPreviewBarItem PrintPreviewBarItem26;
        /// <summary>
        /// Status bar; CanDockStyle limits it to the bottom edge, and quick customization and drag
        /// borders are turned off.
        /// </summary>
        internal PreviewBar PreviewBar3;
        /// <summary>
        /// Its Type "PageOfPages" makes the item show the page position; "Nothing" is only the
        /// design-time caption.
        /// </summary>
        internal PrintPreviewStaticItem PrintPreviewStaticItem1;
        internal BarStaticItem BarStaticItem1;
        /// <summary>
        /// Progress bar with Visibility Never, so it is not displayed at startup.
        /// </summary>
        internal ProgressBarEditItem ProgressBarEditItem1;
        internal RepositoryItemProgressBar RepositoryItemProgressBar1;
        internal PrintPreviewBarItem PrintPreviewBarItem1;
        internal BarButtonItem BarButtonItem1;
        internal PrintPreviewStaticItem PrintPreviewStaticItem2;
        /// <summary>
        /// Status-bar zoom slider with a Range of 10 to 500; its repository trackbar runs 0 to 180
        /// with Middle 90, and EditValue 90 places the thumb at that middle point.
        /// </summary>
        internal ZoomTrackBarEditItem ZoomTrackBarEditItem1;
        internal RepositoryItemZoomTrackBar RepositoryItemZoomTrackBar1;
        /// <summary>
        /// Main menu holding the File, View and Background submenus; the View menu also lists the
        /// toolbars through BarToolbarsListItem1.
        /// </summary>
        internal PreviewBar PreviewBar4;
        internal PrintPreviewSubItem PrintPreviewSubItem1;
        internal PrintPreviewSubItem PrintPreviewSubItem2;
        internal PrintPreviewSubItem PrintPreviewSubItem4;
        /// <summary>
        /// Items 27 and 28 share GroupIndex 100, so checking Facing or Continuous unchecks the
        /// other.
        /// </summary>
        internal PrintPreviewBarItem PrintPreviewBarItem27;
        internal PrintPreviewBarItem PrintPreviewBarItem28;
        internal BarToolbarsListItem BarToolbarsListItem1;
        internal PrintPreviewSubItem PrintPreviewSubItem3;
        internal BarDockControl barDockControlTop;
        internal BarDockControl barDockControlBottom;
        internal BarDockControl barDockControlLeft;
        internal BarDockControl barDockControlRight;
        /// <summary>
        /// Fills the area left between the dock controls; its PrintingSystem stays unset until the
        /// Load handler runs.
        /// </summary>
        internal PrintControl MyPrintCtrl;
        /// <summary>
        /// Check items 1 to 9 pick the export format (GroupIndex 2) and 10 to 17 pick the e-mail
        /// format (GroupIndex 1); in each group, PDF starts checked.
        /// </summary>
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem1;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem2;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem3;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem4;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem5;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem6;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem7;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem8;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem9;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem10;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem11;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem12;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem13;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem14;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem15;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem16;
        internal PrintPreviewBarCheckItem PrintPreviewBarCheckItem17;
        /// <summary>
        /// Applies the "Blue" skin with the Skin paint style to the bars; also owned by components.
        /// </summary>
        internal BarAndDockingController BarAndDockingController1;
        /// <summary>
        /// Container that owns PrintBarManager1 and BarAndDockingController1 and is disposed in
        /// Dispose(true).
        /// </summary>
        private System.ComponentModel.IContainer components;

        //----- Print -----

        public ReportPrintForm()
        {
            // Builds MyPrintCtrl and attaches the Load handler, so this must run before anything
            // touches the controls.
            InitializeComponent();
        }

        /// <summary>
        /// Shown only when Report is null.
        /// </summary>
        public PrintingSystemBase RptPrintingSystem { get; set; }

        /// <summary>
        /// When set, its PrintingSystem is what MyPrintCtrl shows, and RptPrintingSystem is
        /// ignored.
        /// </summary>
        public XtraReport Report { get; set; }

        public Guid CertificateOfAnalysisId { get; set; }

        /// <summary>
        /// A non-null, non-empty array counts as an existing stored print and triggers the
        /// overwrite prompt before saving.
        /// </summary>
        public byte[] BinaryString { get; set; }

        // Print Report Preview
        public void ReportPrintForm_Load(object sender, EventArgs e)
        {
            // Report wins over RptPrintingSystem. Both are read only here, on Load, so set them
            // before the form is shown. If both are null, the control gets a null printing system.
            if (Report != null)
            {
                // The report's own PrintingSystem instance goes to the control, so the toolbar
                // commands act on that report's document.
                MyPrintCtrl.PrintingSystem = Report.PrintingSystem;
            }
            else
            {
                // Reached when Report is null; a null RptPrintingSystem here leaves the control
                // with no printing system.
                MyPrintCtrl.PrintingSystem = RptPrintingSystem;
            }
        }

        /// <summary>
        /// Attached to the Save toolbar button (PrintPreviewBarItem7) in InitializeComponent.
        /// </summary>
        public void PrintPreviewBarItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Defaults to OK so that saving goes ahead without a prompt when no print is stored
            // yet.
            var dialogResult = System.Windows.Forms.DialogResult.OK;
            // A null or zero-length array skips the prompt.
            if (BinaryString != null && BinaryString.Length != 0)
            {
                // Any result other than OK, such as Cancel or closing the window, leaves
                // dialogResult non-OK, and the save step below is skipped.
                dialogResult = CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage("Save will overwrite current print.", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Information, false);
            }
            // Saving runs only when the message window returns OK.
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Runs after the overwrite check; the bool it returns is not inspected here.
                SavePrintInDB();
            }
        }

        /// <summary>
        /// Gives returnVal, which starts as true and is not changed before it is returned.
        /// </summary>
        public bool SavePrintInDB()
        {
            var returnVal = true;

            return returnVal;
        }


        public void PreviewPrintedCOA()
        {
        }

        /// <summary>
        /// Marks the method as non-user code, so the debugger steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                // When disposing is false, managed components are left alone. The container owns
                // PrintBarManager1 and BarAndDockingController1.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                // Kept in finally so the base form is still disposed if disposing the container
                // throws.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Bar item Ids run from 0 to 56, and MaxItemId is 57, one above the highest. A new item
        /// needs the next free Id and a higher MaxItemId.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPrintForm));
            PreviewBar1 = new PreviewBar();
            PrintBarManager1 = new PrintBarManager(components);
            PreviewBar2 = new PreviewBar();
            PrintPreviewBarItem2 = new PrintPreviewBarItem();
            PrintPreviewBarItem3 = new PrintPreviewBarItem();
            PrintPreviewBarItem4 = new PrintPreviewBarItem();
            PrintPreviewBarItem6 = new PrintPreviewBarItem();
            PrintPreviewBarItem7 = new PrintPreviewBarItem();
            PrintPreviewBarItem8 = new PrintPreviewBarItem();
            PrintPreviewBarItem9 = new PrintPreviewBarItem();
            PrintPreviewBarItem10 = new PrintPreviewBarItem();
            PrintPreviewBarItem12 = new PrintPreviewBarItem();
            PrintPreviewBarItem13 = new PrintPreviewBarItem();
            PrintPreviewBarItem14 = new PrintPreviewBarItem();
            PrintPreviewBarItem15 = new PrintPreviewBarItem();
            ZoomBarEditItem1 = new ZoomBarEditItem();
            PrintPreviewRepositoryItemComboBox1 = new PrintPreviewRepositoryItemComboBox();
            PrintPreviewBarItem16 = new PrintPreviewBarItem();
            PrintPreviewBarItem17 = new PrintPreviewBarItem();
            PrintPreviewBarItem18 = new PrintPreviewBarItem();
            PrintPreviewBarItem19 = new PrintPreviewBarItem();
            PrintPreviewBarItem20 = new PrintPreviewBarItem();
            PrintPreviewBarItem21 = new PrintPreviewBarItem();
            PrintPreviewBarItem22 = new PrintPreviewBarItem();
            PrintPreviewBarItem23 = new PrintPreviewBarItem();
            PrintPreviewBarItem24 = new PrintPreviewBarItem();
            PrintPreviewBarItem25 = new PrintPreviewBarItem();
            PrintPreviewBarItem26 = new PrintPreviewBarItem();
            PreviewBar3 = new PreviewBar();
            PrintPreviewStaticItem1 = new PrintPreviewStaticItem();
            BarStaticItem1 = new BarStaticItem();
            ProgressBarEditItem1 = new ProgressBarEditItem();
            RepositoryItemProgressBar1 = new RepositoryItemProgressBar();
            PrintPreviewBarItem1 = new PrintPreviewBarItem();
            BarButtonItem1 = new BarButtonItem();
            PrintPreviewStaticItem2 = new PrintPreviewStaticItem();
            ZoomTrackBarEditItem1 = new ZoomTrackBarEditItem();
            RepositoryItemZoomTrackBar1 = new RepositoryItemZoomTrackBar();
            PreviewBar4 = new PreviewBar();
            PrintPreviewSubItem1 = new PrintPreviewSubItem();
            PrintPreviewSubItem2 = new PrintPreviewSubItem();
            PrintPreviewSubItem4 = new PrintPreviewSubItem();
            PrintPreviewBarItem27 = new PrintPreviewBarItem();
            PrintPreviewBarItem28 = new PrintPreviewBarItem();
            BarToolbarsListItem1 = new BarToolbarsListItem();
            PrintPreviewSubItem3 = new PrintPreviewSubItem();
            BarAndDockingController1 = new BarAndDockingController(components);
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            PrintPreviewBarItem5 = new PrintPreviewBarItem();
            PrintPreviewBarItem11 = new PrintPreviewBarItem();
            PrintPreviewBarCheckItem1 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem2 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem3 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem4 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem5 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem6 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem7 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem8 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem9 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem10 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem11 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem12 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem13 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem14 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem15 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem16 = new PrintPreviewBarCheckItem();
            PrintPreviewBarCheckItem17 = new PrintPreviewBarCheckItem();
            MyPrintCtrl = new PrintControl();
            ((System.ComponentModel.ISupportInitialize)PrintBarManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PrintPreviewRepositoryItemComboBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemZoomTrackBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).BeginInit();
            SuspendLayout();
            //
            // PreviewBar1
            //
            PreviewBar1.BarName = "Toolbar";
            PreviewBar1.DockCol = 0;
            PreviewBar1.DockRow = 1;
            PreviewBar1.DockStyle = BarDockStyle.Top;
            PreviewBar1.Text = "Toolbar";
            //
            // PrintBarManager1
            //
            PrintBarManager1.AllowMoveBarOnToolbar = false;
            PrintBarManager1.AllowShowToolbarsPopup = false;
            PrintBarManager1.Bars.AddRange(new Bar[] { PreviewBar2, PreviewBar3, PreviewBar4 });
            PrintBarManager1.CloseButtonAffectAllTabs = false;
            PrintBarManager1.Controller = BarAndDockingController1;
            PrintBarManager1.DockControls.Add(barDockControlTop);
            PrintBarManager1.DockControls.Add(barDockControlBottom);
            PrintBarManager1.DockControls.Add(barDockControlLeft);
            PrintBarManager1.DockControls.Add(barDockControlRight);
            PrintBarManager1.Form = this;
            PrintBarManager1.ImageStream = (ImageCollectionStreamer)resources.GetObject("PrintBarManager1.ImageStream");
            PrintBarManager1.Items.AddRange(new BarItem[] {
                PrintPreviewStaticItem1, BarStaticItem1, ProgressBarEditItem1, PrintPreviewBarItem1, BarButtonItem1, PrintPreviewStaticItem2, ZoomTrackBarEditItem1,
                PrintPreviewBarItem2, PrintPreviewBarItem3, PrintPreviewBarItem4, PrintPreviewBarItem5, PrintPreviewBarItem6, PrintPreviewBarItem7, PrintPreviewBarItem8,
                PrintPreviewBarItem9, PrintPreviewBarItem10, PrintPreviewBarItem11, PrintPreviewBarItem12, PrintPreviewBarItem13, PrintPreviewBarItem14, PrintPreviewBarItem15,
                ZoomBarEditItem1, PrintPreviewBarItem16, PrintPreviewBarItem17, PrintPreviewBarItem18, PrintPreviewBarItem19, PrintPreviewBarItem20, PrintPreviewBarItem21,
                PrintPreviewBarItem22, PrintPreviewBarItem23, PrintPreviewBarItem24, PrintPreviewBarItem25, PrintPreviewBarItem26, PrintPreviewSubItem1, PrintPreviewSubItem2,
                PrintPreviewSubItem3, PrintPreviewSubItem4, PrintPreviewBarItem27, PrintPreviewBarItem28, BarToolbarsListItem1, PrintPreviewBarCheckItem1, PrintPreviewBarCheckItem2,
                PrintPreviewBarCheckItem3, PrintPreviewBarCheckItem4, PrintPreviewBarCheckItem5, PrintPreviewBarCheckItem6, PrintPreviewBarCheckItem7, PrintPreviewBarCheckItem8,
                PrintPreviewBarCheckItem9, PrintPreviewBarCheckItem10, PrintPreviewBarCheckItem11, PrintPreviewBarCheckItem12, PrintPreviewBarCheckItem13, PrintPreviewBarCheckItem14,
                PrintPreviewBarCheckItem15, PrintPreviewBarCheckItem16, PrintPreviewBarCheckItem17 });
            PrintBarManager1.MainMenu = PreviewBar4;
            PrintBarManager1.MaxItemId = 57;
            PrintBarManager1.PreviewBar = PreviewBar2;
            PrintBarManager1.PrintControl = MyPrintCtrl;
            PrintBarManager1.RepositoryItems.AddRange(new RepositoryItem[] { RepositoryItemProgressBar1, RepositoryItemZoomTrackBar1, PrintPreviewRepositoryItemComboBox1 });
            PrintBarManager1.StatusBar = PreviewBar3;
            PrintBarManager1.TransparentEditorsMode = DefaultBoolean.True;
            //
            // PreviewBar2
            //
            PreviewBar2.BarName = "Toolbar";
            PreviewBar2.DockCol = 0;
            PreviewBar2.DockRow = 1;
            PreviewBar2.DockStyle = BarDockStyle.Top;
            PreviewBar2.FloatLocation = new System.Drawing.Point(207, 193);
            PreviewBar2.FloatSize = new System.Drawing.Size(811, 26);
            PreviewBar2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewBarItem2),
                new LinkPersistInfo(PrintPreviewBarItem3),
                new LinkPersistInfo(PrintPreviewBarItem4),
                new LinkPersistInfo(PrintPreviewBarItem6, true),
                new LinkPersistInfo(PrintPreviewBarItem7),
                new LinkPersistInfo(PrintPreviewBarItem8, true),
                new LinkPersistInfo(PrintPreviewBarItem9),
                new LinkPersistInfo(PrintPreviewBarItem10),
                new LinkPersistInfo(PrintPreviewBarItem12),
                new LinkPersistInfo(PrintPreviewBarItem13, true),
                new LinkPersistInfo(PrintPreviewBarItem14),
                new LinkPersistInfo(PrintPreviewBarItem15, true),
                new LinkPersistInfo(ZoomBarEditItem1),
                new LinkPersistInfo(PrintPreviewBarItem16),
                new LinkPersistInfo(PrintPreviewBarItem17, true),
                new LinkPersistInfo(PrintPreviewBarItem18),
                new LinkPersistInfo(PrintPreviewBarItem19),
                new LinkPersistInfo(PrintPreviewBarItem20),
                new LinkPersistInfo(PrintPreviewBarItem21, true),
                new LinkPersistInfo(PrintPreviewBarItem22),
                new LinkPersistInfo(PrintPreviewBarItem23),
                new LinkPersistInfo(PrintPreviewBarItem24, true),
                new LinkPersistInfo(PrintPreviewBarItem25),
                new LinkPersistInfo(PrintPreviewBarItem26, true) });
            PreviewBar2.OptionsBar.UseWholeRow = true;
            PreviewBar2.Text = "Toolbar";
            //
            // PrintPreviewBarItem2
            //
            PrintPreviewBarItem2.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem2.Caption = "Document Map";
            PrintPreviewBarItem2.Command = PrintingSystemCommand.DocumentMap;
            PrintPreviewBarItem2.Enabled = false;
            PrintPreviewBarItem2.Hint = "Document Map";
            PrintPreviewBarItem2.Id = 7;
            PrintPreviewBarItem2.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem2.ImageOptions.Image");
            PrintPreviewBarItem2.ImageOptions.ImageIndex = 19;
            PrintPreviewBarItem2.Name = "PrintPreviewBarItem2";
            //
            // PrintPreviewBarItem3
            //
            PrintPreviewBarItem3.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem3.Caption = "Parameters";
            PrintPreviewBarItem3.Command = PrintingSystemCommand.Parameters;
            PrintPreviewBarItem3.Enabled = false;
            PrintPreviewBarItem3.Hint = "Parameters";
            PrintPreviewBarItem3.Id = 8;
            PrintPreviewBarItem3.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem3.ImageOptions.Image");
            PrintPreviewBarItem3.ImageOptions.ImageIndex = 22;
            PrintPreviewBarItem3.Name = "PrintPreviewBarItem3";
            //
            // PrintPreviewBarItem4
            //
            PrintPreviewBarItem4.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem4.Caption = "Search";
            PrintPreviewBarItem4.Command = PrintingSystemCommand.Find;
            PrintPreviewBarItem4.Enabled = false;
            PrintPreviewBarItem4.Hint = "Search";
            PrintPreviewBarItem4.Id = 9;
            PrintPreviewBarItem4.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem4.ImageOptions.Image");
            PrintPreviewBarItem4.ImageOptions.ImageIndex = 20;
            PrintPreviewBarItem4.Name = "PrintPreviewBarItem4";
            //
            // PrintPreviewBarItem6
            //
            PrintPreviewBarItem6.Caption = "Open";
            PrintPreviewBarItem6.Command = PrintingSystemCommand.Open;
            PrintPreviewBarItem6.Enabled = false;
            PrintPreviewBarItem6.Hint = "Open a document";
            PrintPreviewBarItem6.Id = 11;
            PrintPreviewBarItem6.ImageOptions.ImageIndex = 23;
            PrintPreviewBarItem6.ImageOptions.SvgImage = (SvgImage)resources.GetObject("PrintPreviewBarItem6.ImageOptions.SvgImage");
            PrintPreviewBarItem6.Name = "PrintPreviewBarItem6";
            //
            // PrintPreviewBarItem7
            //
            PrintPreviewBarItem7.Caption = "Save";
            PrintPreviewBarItem7.Command = PrintingSystemCommand.Save;
            PrintPreviewBarItem7.Enabled = false;
            PrintPreviewBarItem7.Hint = "Save the document";
            PrintPreviewBarItem7.Id = 12;
            PrintPreviewBarItem7.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem7.ImageOptions.Image");
            PrintPreviewBarItem7.ImageOptions.ImageIndex = 24;
            PrintPreviewBarItem7.Name = "PrintPreviewBarItem7";
            PrintPreviewBarItem7.ItemClick += new ItemClickEventHandler(PrintPreviewBarItem7_ItemClick);
            //
            // PrintPreviewBarItem8
            //
            PrintPreviewBarItem8.Caption = "&Print...";
            PrintPreviewBarItem8.Command = PrintingSystemCommand.Print;
            PrintPreviewBarItem8.Enabled = false;
            PrintPreviewBarItem8.Hint = "Print";
            PrintPreviewBarItem8.Id = 13;
            PrintPreviewBarItem8.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem8.ImageOptions.Image");
            PrintPreviewBarItem8.ImageOptions.ImageIndex = 0;
            PrintPreviewBarItem8.Name = "PrintPreviewBarItem8";
            //
            // PrintPreviewBarItem9
            //
            PrintPreviewBarItem9.Caption = "P&rint";
            PrintPreviewBarItem9.Command = PrintingSystemCommand.PrintDirect;
            PrintPreviewBarItem9.Enabled = false;
            PrintPreviewBarItem9.Hint = "Quick Print";
            PrintPreviewBarItem9.Id = 14;
            PrintPreviewBarItem9.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem9.ImageOptions.Image");
            PrintPreviewBarItem9.ImageOptions.ImageIndex = 1;
            PrintPreviewBarItem9.Name = "PrintPreviewBarItem9";
            //
            // PrintPreviewBarItem10
            //
            PrintPreviewBarItem10.Caption = "Page Set&up...";
            PrintPreviewBarItem10.Command = PrintingSystemCommand.PageSetup;
            PrintPreviewBarItem10.Enabled = false;
            PrintPreviewBarItem10.Hint = "Page Setup";
            PrintPreviewBarItem10.Id = 15;
            PrintPreviewBarItem10.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem10.ImageOptions.Image");
            PrintPreviewBarItem10.ImageOptions.ImageIndex = 2;
            PrintPreviewBarItem10.Name = "PrintPreviewBarItem10";
            //
            // PrintPreviewBarItem12
            //
            PrintPreviewBarItem12.ActAsDropDown = true;
            PrintPreviewBarItem12.ButtonStyle = BarButtonStyle.DropDown;
            PrintPreviewBarItem12.Caption = "Scale";
            PrintPreviewBarItem12.Command = PrintingSystemCommand.Scale;
            PrintPreviewBarItem12.Enabled = false;
            PrintPreviewBarItem12.Hint = "Scale";
            PrintPreviewBarItem12.Id = 17;
            PrintPreviewBarItem12.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem12.ImageOptions.Image");
            PrintPreviewBarItem12.ImageOptions.ImageIndex = 25;
            PrintPreviewBarItem12.Name = "PrintPreviewBarItem12";
            //
            // PrintPreviewBarItem13
            //
            PrintPreviewBarItem13.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem13.Caption = "Hand Tool";
            PrintPreviewBarItem13.Command = PrintingSystemCommand.HandTool;
            PrintPreviewBarItem13.Enabled = false;
            PrintPreviewBarItem13.Hint = "Hand Tool";
            PrintPreviewBarItem13.Id = 18;
            PrintPreviewBarItem13.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem13.ImageOptions.Image");
            PrintPreviewBarItem13.ImageOptions.ImageIndex = 16;
            PrintPreviewBarItem13.ImageOptions.LargeImage = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem13.ImageOptions.LargeImage");
            PrintPreviewBarItem13.Name = "PrintPreviewBarItem13";
            //
            // PrintPreviewBarItem14
            //
            PrintPreviewBarItem14.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem14.Caption = "Magnifier";
            PrintPreviewBarItem14.Command = PrintingSystemCommand.Magnifier;
            PrintPreviewBarItem14.Enabled = false;
            PrintPreviewBarItem14.Hint = "Magnifier";
            PrintPreviewBarItem14.Id = 19;
            PrintPreviewBarItem14.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem14.ImageOptions.Image");
            PrintPreviewBarItem14.ImageOptions.ImageIndex = 3;
            PrintPreviewBarItem14.Name = "PrintPreviewBarItem14";
            //
            // PrintPreviewBarItem15
            //
            PrintPreviewBarItem15.Caption = "Zoom Out";
            PrintPreviewBarItem15.Command = PrintingSystemCommand.ZoomOut;
            PrintPreviewBarItem15.Enabled = false;
            PrintPreviewBarItem15.Hint = "Zoom Out";
            PrintPreviewBarItem15.Id = 20;
            PrintPreviewBarItem15.ImageOptions.ImageIndex = 5;
            PrintPreviewBarItem15.Name = "PrintPreviewBarItem15";
            //
            // ZoomBarEditItem1
            //
            ZoomBarEditItem1.Caption = "Zoom";
            ZoomBarEditItem1.Edit = PrintPreviewRepositoryItemComboBox1;
            ZoomBarEditItem1.EditValue = "100%";
            ZoomBarEditItem1.EditWidth = 70;
            ZoomBarEditItem1.Enabled = false;
            ZoomBarEditItem1.Hint = "Zoom";
            ZoomBarEditItem1.Id = 21;
            ZoomBarEditItem1.Name = "ZoomBarEditItem1";
            //
            // PrintPreviewRepositoryItemComboBox1
            //
            PrintPreviewRepositoryItemComboBox1.AutoComplete = false;
            PrintPreviewRepositoryItemComboBox1.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            PrintPreviewRepositoryItemComboBox1.DropDownRows = 11;
            PrintPreviewRepositoryItemComboBox1.Name = "PrintPreviewRepositoryItemComboBox1";
            //
            // PrintPreviewBarItem16
            //
            PrintPreviewBarItem16.Caption = "Zoom In";
            PrintPreviewBarItem16.Command = PrintingSystemCommand.ZoomIn;
            PrintPreviewBarItem16.Enabled = false;
            PrintPreviewBarItem16.Hint = "Zoom In";
            PrintPreviewBarItem16.Id = 22;
            PrintPreviewBarItem16.ImageOptions.ImageIndex = 4;
            PrintPreviewBarItem16.Name = "PrintPreviewBarItem16";
            //
            // PrintPreviewBarItem17
            //
            PrintPreviewBarItem17.Caption = "First Page";
            PrintPreviewBarItem17.Command = PrintingSystemCommand.ShowFirstPage;
            PrintPreviewBarItem17.Enabled = false;
            PrintPreviewBarItem17.Hint = "First Page";
            PrintPreviewBarItem17.Id = 23;
            PrintPreviewBarItem17.ImageOptions.ImageIndex = 7;
            PrintPreviewBarItem17.Name = "PrintPreviewBarItem17";
            //
            // PrintPreviewBarItem18
            //
            PrintPreviewBarItem18.Caption = "Previous Page";
            PrintPreviewBarItem18.Command = PrintingSystemCommand.ShowPrevPage;
            PrintPreviewBarItem18.Enabled = false;
            PrintPreviewBarItem18.Hint = "Previous Page";
            PrintPreviewBarItem18.Id = 24;
            PrintPreviewBarItem18.ImageOptions.ImageIndex = 8;
            PrintPreviewBarItem18.Name = "PrintPreviewBarItem18";
            //
            // PrintPreviewBarItem19
            //
            PrintPreviewBarItem19.Caption = "Next Page";
            PrintPreviewBarItem19.Command = PrintingSystemCommand.ShowNextPage;
            PrintPreviewBarItem19.Enabled = false;
            PrintPreviewBarItem19.Hint = "Next Page";
            PrintPreviewBarItem19.Id = 25;
            PrintPreviewBarItem19.ImageOptions.ImageIndex = 9;
            PrintPreviewBarItem19.Name = "PrintPreviewBarItem19";
            //
            // PrintPreviewBarItem20
            //
            PrintPreviewBarItem20.Caption = "Last Page";
            PrintPreviewBarItem20.Command = PrintingSystemCommand.ShowLastPage;
            PrintPreviewBarItem20.Enabled = false;
            PrintPreviewBarItem20.Hint = "Last Page";
            PrintPreviewBarItem20.Id = 26;
            PrintPreviewBarItem20.ImageOptions.ImageIndex = 10;
            PrintPreviewBarItem20.Name = "PrintPreviewBarItem20";
            //
            // PrintPreviewBarItem21
            //
            PrintPreviewBarItem21.ButtonStyle = BarButtonStyle.DropDown;
            PrintPreviewBarItem21.Caption = "Multiple Pages";
            PrintPreviewBarItem21.Command = PrintingSystemCommand.MultiplePages;
            PrintPreviewBarItem21.Enabled = false;
            PrintPreviewBarItem21.Hint = "Multiple Pages";
            PrintPreviewBarItem21.Id = 27;
            PrintPreviewBarItem21.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem21.ImageOptions.Image");
            PrintPreviewBarItem21.ImageOptions.ImageIndex = 11;
            PrintPreviewBarItem21.Name = "PrintPreviewBarItem21";
            //
            // PrintPreviewBarItem22
            //
            PrintPreviewBarItem22.ButtonStyle = BarButtonStyle.DropDown;
            PrintPreviewBarItem22.Caption = "&Color...";
            PrintPreviewBarItem22.Command = PrintingSystemCommand.FillBackground;
            PrintPreviewBarItem22.Enabled = false;
            PrintPreviewBarItem22.Hint = "Background";
            PrintPreviewBarItem22.Id = 28;
            PrintPreviewBarItem22.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem22.ImageOptions.Image");
            PrintPreviewBarItem22.ImageOptions.ImageIndex = 12;
            PrintPreviewBarItem22.Name = "PrintPreviewBarItem22";
            //
            // PrintPreviewBarItem23
            //
            PrintPreviewBarItem23.Caption = "&Watermark...";
            PrintPreviewBarItem23.Command = PrintingSystemCommand.Watermark;
            PrintPreviewBarItem23.Enabled = false;
            PrintPreviewBarItem23.Hint = "Watermark";
            PrintPreviewBarItem23.Id = 29;
            PrintPreviewBarItem23.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem23.ImageOptions.Image");
            PrintPreviewBarItem23.ImageOptions.ImageIndex = 21;
            PrintPreviewBarItem23.Name = "PrintPreviewBarItem23";
            //
            // PrintPreviewBarItem24
            //
            PrintPreviewBarItem24.ButtonStyle = BarButtonStyle.DropDown;
            PrintPreviewBarItem24.Caption = "Export Document...";
            PrintPreviewBarItem24.Command = PrintingSystemCommand.ExportFile;
            PrintPreviewBarItem24.Enabled = false;
            PrintPreviewBarItem24.Hint = "Export Document...";
            PrintPreviewBarItem24.Id = 30;
            PrintPreviewBarItem24.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem24.ImageOptions.Image");
            PrintPreviewBarItem24.ImageOptions.ImageIndex = 18;
            PrintPreviewBarItem24.Name = "PrintPreviewBarItem24";
            //
            // PrintPreviewBarItem25
            //
            PrintPreviewBarItem25.ButtonStyle = BarButtonStyle.DropDown;
            PrintPreviewBarItem25.Caption = "Send via E-Mail...";
            PrintPreviewBarItem25.Command = PrintingSystemCommand.SendFile;
            PrintPreviewBarItem25.Enabled = false;
            PrintPreviewBarItem25.Hint = "Send via E-Mail...";
            PrintPreviewBarItem25.Id = 31;
            PrintPreviewBarItem25.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem25.ImageOptions.Image");
            PrintPreviewBarItem25.ImageOptions.ImageIndex = 17;
            PrintPreviewBarItem25.Name = "PrintPreviewBarItem25";
            //
            // PrintPreviewBarItem26
            //
            PrintPreviewBarItem26.Caption = "E&xit";
            PrintPreviewBarItem26.Command = PrintingSystemCommand.ClosePreview;
            PrintPreviewBarItem26.Enabled = false;
            PrintPreviewBarItem26.Hint = "Close Preview";
            PrintPreviewBarItem26.Id = 32;
            PrintPreviewBarItem26.ImageOptions.ImageIndex = 13;
            PrintPreviewBarItem26.Name = "PrintPreviewBarItem26";
            //
            // PreviewBar3
            //
            PreviewBar3.BarName = "Status Bar";
            PreviewBar3.CanDockStyle = BarCanDockStyle.Bottom;
            PreviewBar3.DockCol = 0;
            PreviewBar3.DockRow = 0;
            PreviewBar3.DockStyle = BarDockStyle.Bottom;
            PreviewBar3.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewStaticItem1),
                new LinkPersistInfo(BarStaticItem1, true),
                new LinkPersistInfo(ProgressBarEditItem1),
                new LinkPersistInfo(PrintPreviewBarItem1),
                new LinkPersistInfo(BarButtonItem1),
                new LinkPersistInfo(PrintPreviewStaticItem2, true),
                new LinkPersistInfo(ZoomTrackBarEditItem1) });
            PreviewBar3.OptionsBar.AllowQuickCustomization = false;
            PreviewBar3.OptionsBar.DrawDragBorder = false;
            PreviewBar3.OptionsBar.UseWholeRow = true;
            PreviewBar3.Text = "Status Bar";
            //
            // PrintPreviewStaticItem1
            //
            PrintPreviewStaticItem1.Border = BorderStyles.NoBorder;
            PrintPreviewStaticItem1.Caption = "Nothing";
            PrintPreviewStaticItem1.Id = 0;
            PrintPreviewStaticItem1.LeftIndent = 1;
            PrintPreviewStaticItem1.Name = "PrintPreviewStaticItem1";
            PrintPreviewStaticItem1.RightIndent = 1;
            PrintPreviewStaticItem1.Type = "PageOfPages";
            //
            // BarStaticItem1
            //
            BarStaticItem1.Border = BorderStyles.NoBorder;
            BarStaticItem1.Id = 1;
            BarStaticItem1.Name = "BarStaticItem1";
            BarStaticItem1.Visibility = BarItemVisibility.OnlyInRuntime;
            //
            // ProgressBarEditItem1
            //
            ProgressBarEditItem1.Edit = RepositoryItemProgressBar1;
            ProgressBarEditItem1.EditHeight = 12;
            ProgressBarEditItem1.EditWidth = 150;
            ProgressBarEditItem1.Id = 2;
            ProgressBarEditItem1.Name = "ProgressBarEditItem1";
            ProgressBarEditItem1.Visibility = BarItemVisibility.Never;
            //
            // RepositoryItemProgressBar1
            //
            RepositoryItemProgressBar1.Name = "RepositoryItemProgressBar1";
            //
            // PrintPreviewBarItem1
            //
            PrintPreviewBarItem1.Caption = "Stop";
            PrintPreviewBarItem1.Command = PrintingSystemCommand.StopPageBuilding;
            PrintPreviewBarItem1.Enabled = false;
            PrintPreviewBarItem1.Hint = "Stop";
            PrintPreviewBarItem1.Id = 3;
            PrintPreviewBarItem1.Name = "PrintPreviewBarItem1";
            PrintPreviewBarItem1.Visibility = BarItemVisibility.Never;
            //
            // BarButtonItem1
            //
            BarButtonItem1.Alignment = BarItemLinkAlignment.Left;
            BarButtonItem1.Enabled = false;
            BarButtonItem1.Id = 4;
            BarButtonItem1.Name = "BarButtonItem1";
            BarButtonItem1.Visibility = BarItemVisibility.OnlyInRuntime;
            //
            // PrintPreviewStaticItem2
            //
            PrintPreviewStaticItem2.Alignment = BarItemLinkAlignment.Right;
            PrintPreviewStaticItem2.Border = BorderStyles.NoBorder;
            PrintPreviewStaticItem2.Caption = "100%";
            PrintPreviewStaticItem2.Id = 5;
            PrintPreviewStaticItem2.Name = "PrintPreviewStaticItem2";
            PrintPreviewStaticItem2.Size = new System.Drawing.Size(40, 0);
            PrintPreviewStaticItem2.TextAlignment = System.Drawing.StringAlignment.Far;
            PrintPreviewStaticItem2.Type = "ZoomFactor";
            PrintPreviewStaticItem2.Width = 40;
            //
            // ZoomTrackBarEditItem1
            //
            ZoomTrackBarEditItem1.Alignment = BarItemLinkAlignment.Right;
            ZoomTrackBarEditItem1.Edit = RepositoryItemZoomTrackBar1;
            ZoomTrackBarEditItem1.EditValue = 90;
            ZoomTrackBarEditItem1.EditWidth = 140;
            ZoomTrackBarEditItem1.Enabled = false;
            ZoomTrackBarEditItem1.Id = 6;
            ZoomTrackBarEditItem1.Name = "ZoomTrackBarEditItem1";
            ZoomTrackBarEditItem1.Range = new int[] { 10, 500 };
            //
            // RepositoryItemZoomTrackBar1
            //
            RepositoryItemZoomTrackBar1.Alignment = VertAlignment.Center;
            RepositoryItemZoomTrackBar1.AllowFocused = false;
            RepositoryItemZoomTrackBar1.BorderStyle = BorderStyles.NoBorder;
            RepositoryItemZoomTrackBar1.Maximum = 180;
            RepositoryItemZoomTrackBar1.Middle = 90;
            RepositoryItemZoomTrackBar1.Name = "RepositoryItemZoomTrackBar1";
            //
            // PreviewBar4
            //
            PreviewBar4.BarName = "Main Menu";
            PreviewBar4.DockCol = 0;
            PreviewBar4.DockRow = 0;
            PreviewBar4.DockStyle = BarDockStyle.Top;
            PreviewBar4.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewSubItem1),
                new LinkPersistInfo(PrintPreviewSubItem2),
                new LinkPersistInfo(PrintPreviewSubItem3) });
            PreviewBar4.OptionsBar.UseWholeRow = true;
            PreviewBar4.Text = "Main Menu";
            //
            // PrintPreviewSubItem1
            //
            PrintPreviewSubItem1.Caption = "&File";
            PrintPreviewSubItem1.Command = PrintingSystemCommand.File;
            PrintPreviewSubItem1.Id = 33;
            PrintPreviewSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewBarItem10),
                new LinkPersistInfo(PrintPreviewBarItem8),
                new LinkPersistInfo(PrintPreviewBarItem9),
                new LinkPersistInfo(PrintPreviewBarItem24, true),
                new LinkPersistInfo(PrintPreviewBarItem25),
                new LinkPersistInfo(PrintPreviewBarItem26, true) });
            PrintPreviewSubItem1.Name = "PrintPreviewSubItem1";
            //
            // PrintPreviewSubItem2
            //
            PrintPreviewSubItem2.Caption = "&View";
            PrintPreviewSubItem2.Command = PrintingSystemCommand.View;
            PrintPreviewSubItem2.Id = 34;
            PrintPreviewSubItem2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewSubItem4, true),
                new LinkPersistInfo(BarToolbarsListItem1, true) });
            PrintPreviewSubItem2.Name = "PrintPreviewSubItem2";
            //
            // PrintPreviewSubItem4
            //
            PrintPreviewSubItem4.Caption = "&Page Layout";
            PrintPreviewSubItem4.Command = PrintingSystemCommand.PageLayout;
            PrintPreviewSubItem4.Id = 36;
            PrintPreviewSubItem4.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewBarItem27),
                new LinkPersistInfo(PrintPreviewBarItem28) });
            PrintPreviewSubItem4.Name = "PrintPreviewSubItem4";
            //
            // PrintPreviewBarItem27
            //
            PrintPreviewBarItem27.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem27.Caption = "&Facing";
            PrintPreviewBarItem27.Command = PrintingSystemCommand.PageLayoutFacing;
            PrintPreviewBarItem27.Enabled = false;
            PrintPreviewBarItem27.GroupIndex = 100;
            PrintPreviewBarItem27.Id = 37;
            PrintPreviewBarItem27.Name = "PrintPreviewBarItem27";
            //
            // PrintPreviewBarItem28
            //
            PrintPreviewBarItem28.ButtonStyle = BarButtonStyle.Check;
            PrintPreviewBarItem28.Caption = "&Continuous";
            PrintPreviewBarItem28.Command = PrintingSystemCommand.PageLayoutContinuous;
            PrintPreviewBarItem28.Enabled = false;
            PrintPreviewBarItem28.GroupIndex = 100;
            PrintPreviewBarItem28.Id = 38;
            PrintPreviewBarItem28.Name = "PrintPreviewBarItem28";
            //
            // BarToolbarsListItem1
            //
            BarToolbarsListItem1.Caption = "Bars";
            BarToolbarsListItem1.Id = 39;
            BarToolbarsListItem1.Name = "BarToolbarsListItem1";
            //
            // PrintPreviewSubItem3
            //
            PrintPreviewSubItem3.Caption = "&Background";
            PrintPreviewSubItem3.Command = PrintingSystemCommand.Background;
            PrintPreviewSubItem3.Id = 35;
            PrintPreviewSubItem3.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(PrintPreviewBarItem22),
                new LinkPersistInfo(PrintPreviewBarItem23) });
            PrintPreviewSubItem3.Name = "PrintPreviewSubItem3";
            //
            // BarAndDockingController1
            //
            BarAndDockingController1.LookAndFeel.SkinName = "Blue";
            BarAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            BarAndDockingController1.PaintStyleName = "Skin";
            BarAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = PrintBarManager1;
            barDockControlTop.Size = new System.Drawing.Size(1237, 61);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 867);
            barDockControlBottom.Manager = PrintBarManager1;
            barDockControlBottom.Size = new System.Drawing.Size(1237, 22);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 61);
            barDockControlLeft.Manager = PrintBarManager1;
            barDockControlLeft.Size = new System.Drawing.Size(0, 806);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1237, 61);
            barDockControlRight.Manager = PrintBarManager1;
            barDockControlRight.Size = new System.Drawing.Size(0, 806);
            //
            // PrintPreviewBarItem5
            //
            PrintPreviewBarItem5.Caption = "Customize";
            PrintPreviewBarItem5.Command = PrintingSystemCommand.Customize;
            PrintPreviewBarItem5.Enabled = false;
            PrintPreviewBarItem5.Hint = "Customize";
            PrintPreviewBarItem5.Id = 10;
            PrintPreviewBarItem5.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem5.ImageOptions.Image");
            PrintPreviewBarItem5.ImageOptions.ImageIndex = 14;
            PrintPreviewBarItem5.Name = "PrintPreviewBarItem5";
            //
            // PrintPreviewBarItem11
            //
            PrintPreviewBarItem11.Caption = "Header And Footer";
            PrintPreviewBarItem11.Command = PrintingSystemCommand.EditPageHF;
            PrintPreviewBarItem11.Enabled = false;
            PrintPreviewBarItem11.Hint = "Header And Footer";
            PrintPreviewBarItem11.Id = 16;
            PrintPreviewBarItem11.ImageOptions.Image = (System.Drawing.Image)resources.GetObject("PrintPreviewBarItem11.ImageOptions.Image");
            PrintPreviewBarItem11.ImageOptions.ImageIndex = 15;
            PrintPreviewBarItem11.Name = "PrintPreviewBarItem11";
            //
            // PrintPreviewBarCheckItem1
            //
            PrintPreviewBarCheckItem1.BindableChecked = true;
            PrintPreviewBarCheckItem1.Caption = "PDF File";
            PrintPreviewBarCheckItem1.Checked = true;
            PrintPreviewBarCheckItem1.Command = PrintingSystemCommand.ExportPdf;
            PrintPreviewBarCheckItem1.Enabled = false;
            PrintPreviewBarCheckItem1.GroupIndex = 2;
            PrintPreviewBarCheckItem1.Hint = "PDF File";
            PrintPreviewBarCheckItem1.Id = 40;
            PrintPreviewBarCheckItem1.Name = "PrintPreviewBarCheckItem1";
            //
            // PrintPreviewBarCheckItem2
            //
            PrintPreviewBarCheckItem2.Caption = "HTML File";
            PrintPreviewBarCheckItem2.Command = PrintingSystemCommand.ExportHtm;
            PrintPreviewBarCheckItem2.Enabled = false;
            PrintPreviewBarCheckItem2.GroupIndex = 2;
            PrintPreviewBarCheckItem2.Hint = "HTML File";
            PrintPreviewBarCheckItem2.Id = 41;
            PrintPreviewBarCheckItem2.Name = "PrintPreviewBarCheckItem2";
            //
            // PrintPreviewBarCheckItem3
            //
            PrintPreviewBarCheckItem3.Caption = "MHT File";
            PrintPreviewBarCheckItem3.Command = PrintingSystemCommand.ExportMht;
            PrintPreviewBarCheckItem3.Enabled = false;
            PrintPreviewBarCheckItem3.GroupIndex = 2;
            PrintPreviewBarCheckItem3.Hint = "MHT File";
            PrintPreviewBarCheckItem3.Id = 42;
            PrintPreviewBarCheckItem3.Name = "PrintPreviewBarCheckItem3";
            //
            // PrintPreviewBarCheckItem4
            //
            PrintPreviewBarCheckItem4.Caption = "RTF File";
            PrintPreviewBarCheckItem4.Command = PrintingSystemCommand.ExportRtf;
            PrintPreviewBarCheckItem4.Enabled = false;
            PrintPreviewBarCheckItem4.GroupIndex = 2;
            PrintPreviewBarCheckItem4.Hint = "RTF File";
            PrintPreviewBarCheckItem4.Id = 43;
            PrintPreviewBarCheckItem4.Name = "PrintPreviewBarCheckItem4";
            //
            // PrintPreviewBarCheckItem5
            //
            PrintPreviewBarCheckItem5.Caption = "XLS File";
            PrintPreviewBarCheckItem5.Command = PrintingSystemCommand.ExportXls;
            PrintPreviewBarCheckItem5.Enabled = false;
            PrintPreviewBarCheckItem5.GroupIndex = 2;
            PrintPreviewBarCheckItem5.Hint = "XLS File";
            PrintPreviewBarCheckItem5.Id = 44;
            PrintPreviewBarCheckItem5.Name = "PrintPreviewBarCheckItem5";
            //
            // PrintPreviewBarCheckItem6
            //
            PrintPreviewBarCheckItem6.Caption = "XLSX File";
            PrintPreviewBarCheckItem6.Command = PrintingSystemCommand.ExportXlsx;
            PrintPreviewBarCheckItem6.Enabled = false;
            PrintPreviewBarCheckItem6.GroupIndex = 2;
            PrintPreviewBarCheckItem6.Hint = "XLSX File";
            PrintPreviewBarCheckItem6.Id = 45;
            PrintPreviewBarCheckItem6.Name = "PrintPreviewBarCheckItem6";
            //
            // PrintPreviewBarCheckItem7
            //
            PrintPreviewBarCheckItem7.Caption = "CSV File";
            PrintPreviewBarCheckItem7.Command = PrintingSystemCommand.ExportCsv;
            PrintPreviewBarCheckItem7.Enabled = false;
            PrintPreviewBarCheckItem7.GroupIndex = 2;
            PrintPreviewBarCheckItem7.Hint = "CSV File";
            PrintPreviewBarCheckItem7.Id = 46;
            PrintPreviewBarCheckItem7.Name = "PrintPreviewBarCheckItem7";
            //
            // PrintPreviewBarCheckItem8
            //
            PrintPreviewBarCheckItem8.Caption = "Text File";
            PrintPreviewBarCheckItem8.Command = PrintingSystemCommand.ExportTxt;
            PrintPreviewBarCheckItem8.Enabled = false;
            PrintPreviewBarCheckItem8.GroupIndex = 2;
            PrintPreviewBarCheckItem8.Hint = "Text File";
            PrintPreviewBarCheckItem8.Id = 47;
            PrintPreviewBarCheckItem8.Name = "PrintPreviewBarCheckItem8";
            //
            // PrintPreviewBarCheckItem9
            //
            PrintPreviewBarCheckItem9.Caption = "Image File";
            PrintPreviewBarCheckItem9.Command = PrintingSystemCommand.ExportGraphic;
            PrintPreviewBarCheckItem9.Enabled = false;
            PrintPreviewBarCheckItem9.GroupIndex = 2;
            PrintPreviewBarCheckItem9.Hint = "Image File";
            PrintPreviewBarCheckItem9.Id = 48;
            PrintPreviewBarCheckItem9.Name = "PrintPreviewBarCheckItem9";
            //
            // PrintPreviewBarCheckItem10
            //
            PrintPreviewBarCheckItem10.BindableChecked = true;
            PrintPreviewBarCheckItem10.Caption = "PDF File";
            PrintPreviewBarCheckItem10.Checked = true;
            PrintPreviewBarCheckItem10.Command = PrintingSystemCommand.SendPdf;
            PrintPreviewBarCheckItem10.Enabled = false;
            PrintPreviewBarCheckItem10.GroupIndex = 1;
            PrintPreviewBarCheckItem10.Hint = "PDF File";
            PrintPreviewBarCheckItem10.Id = 49;
            PrintPreviewBarCheckItem10.Name = "PrintPreviewBarCheckItem10";
            //
            // PrintPreviewBarCheckItem11
            //
            PrintPreviewBarCheckItem11.Caption = "MHT File";
            PrintPreviewBarCheckItem11.Command = PrintingSystemCommand.SendMht;
            PrintPreviewBarCheckItem11.Enabled = false;
            PrintPreviewBarCheckItem11.GroupIndex = 1;
            PrintPreviewBarCheckItem11.Hint = "MHT File";
            PrintPreviewBarCheckItem11.Id = 50;
            PrintPreviewBarCheckItem11.Name = "PrintPreviewBarCheckItem11";
            //
            // PrintPreviewBarCheckItem12
            //
            PrintPreviewBarCheckItem12.Caption = "RTF File";
            PrintPreviewBarCheckItem12.Command = PrintingSystemCommand.SendRtf;
            PrintPreviewBarCheckItem12.Enabled = false;
            PrintPreviewBarCheckItem12.GroupIndex = 1;
            PrintPreviewBarCheckItem12.Hint = "RTF File";
            PrintPreviewBarCheckItem12.Id = 51;
            PrintPreviewBarCheckItem12.Name = "PrintPreviewBarCheckItem12";
            //
            // PrintPreviewBarCheckItem13
            //
            PrintPreviewBarCheckItem13.Caption = "XLS File";
            PrintPreviewBarCheckItem13.Command = PrintingSystemCommand.SendXls;
            PrintPreviewBarCheckItem13.Enabled = false;
            PrintPreviewBarCheckItem13.GroupIndex = 1;
            PrintPreviewBarCheckItem13.Hint = "XLS File";
            PrintPreviewBarCheckItem13.Id = 52;
            PrintPreviewBarCheckItem13.Name = "PrintPreviewBarCheckItem13";
            //
            // PrintPreviewBarCheckItem14
            //
            PrintPreviewBarCheckItem14.Caption = "XLSX File";
            PrintPreviewBarCheckItem14.Command = PrintingSystemCommand.SendXlsx;
            PrintPreviewBarCheckItem14.Enabled = false;
            PrintPreviewBarCheckItem14.GroupIndex = 1;
            PrintPreviewBarCheckItem14.Hint = "XLSX File";
            PrintPreviewBarCheckItem14.Id = 53;
            PrintPreviewBarCheckItem14.Name = "PrintPreviewBarCheckItem14";
            //
            // PrintPreviewBarCheckItem15
            //
            PrintPreviewBarCheckItem15.Caption = "CSV File";
            PrintPreviewBarCheckItem15.Command = PrintingSystemCommand.SendCsv;
            PrintPreviewBarCheckItem15.Enabled = false;
            PrintPreviewBarCheckItem15.GroupIndex = 1;
            PrintPreviewBarCheckItem15.Hint = "CSV File";
            PrintPreviewBarCheckItem15.Id = 54;
            PrintPreviewBarCheckItem15.Name = "PrintPreviewBarCheckItem15";
            //
            // PrintPreviewBarCheckItem16
            //
            PrintPreviewBarCheckItem16.Caption = "Text File";
            PrintPreviewBarCheckItem16.Command = PrintingSystemCommand.SendTxt;
            PrintPreviewBarCheckItem16.Enabled = false;
            PrintPreviewBarCheckItem16.GroupIndex = 1;
            PrintPreviewBarCheckItem16.Hint = "Text File";
            PrintPreviewBarCheckItem16.Id = 55;
            PrintPreviewBarCheckItem16.Name = "PrintPreviewBarCheckItem16";
            //
            // PrintPreviewBarCheckItem17
            //
            PrintPreviewBarCheckItem17.Caption = "Image File";
            PrintPreviewBarCheckItem17.Command = PrintingSystemCommand.SendGraphic;
            PrintPreviewBarCheckItem17.Enabled = false;
            PrintPreviewBarCheckItem17.GroupIndex = 1;
            PrintPreviewBarCheckItem17.Hint = "Image File";
            PrintPreviewBarCheckItem17.Id = 56;
            PrintPreviewBarCheckItem17.Name = "PrintPreviewBarCheckItem17";
            //
            // MyPrintCtrl
            //
            MyPrintCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            MyPrintCtrl.IsMetric = true;
            MyPrintCtrl.Location = new System.Drawing.Point(0, 61);
            MyPrintCtrl.LookAndFeel.SkinName = "Blue";
            MyPrintCtrl.LookAndFeel.UseDefaultLookAndFeel = false;
            MyPrintCtrl.Name = "MyPrintCtrl";
            MyPrintCtrl.Size = new System.Drawing.Size(1237, 806);
            MyPrintCtrl.TabIndex = 5;
            //
            // ReportPrintForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1237, 889);
            Controls.Add(MyPrintCtrl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("ReportPrintForm.IconOptions.Icon");
            LookAndFeel.SkinName = "Blue";
            LookAndFeel.UseDefaultLookAndFeel = false;
            Name = "ReportPrintForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "ReportPrintForm";
            Load += new EventHandler(ReportPrintForm_Load);
            ((System.ComponentModel.ISupportInitialize)PrintBarManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PrintPreviewRepositoryItemComboBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemProgressBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemZoomTrackBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
