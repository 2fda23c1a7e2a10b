namespace CybeVel.WinFormExt.CodeEdits
{
    public partial class SQLCodeEdit
    {
        public DevExpress.XtraRichEdit.RichEditControl RichEditControl1;
        internal DevExpress.XtraBars.BarManager BarManager1;
        internal DevExpress.XtraRichEdit.UI.CommonBar CommonBar1;
        internal DevExpress.XtraRichEdit.UI.UndoItem UndoItem1;
        internal DevExpress.XtraRichEdit.UI.RedoItem RedoItem1;
        internal DevExpress.XtraRichEdit.UI.FileNewItem FileNewItem1;
        internal DevExpress.XtraRichEdit.UI.FileOpenItem FileOpenItem1;
        internal DevExpress.XtraRichEdit.UI.FileSaveItem FileSaveItem1;
        internal DevExpress.XtraRichEdit.UI.FileSaveAsItem FileSaveAsItem1;
        internal DevExpress.XtraRichEdit.UI.QuickPrintItem QuickPrintItem1;
        internal DevExpress.XtraRichEdit.UI.PrintItem PrintItem1;
        internal DevExpress.XtraRichEdit.UI.PrintPreviewItem PrintPreviewItem1;
        internal DevExpress.XtraBars.BarButtonItem BarButtonItem1;
        internal DevExpress.XtraRichEdit.UI.PageSetupBar PageSetupBar1;
        internal DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem ChangeSectionPageMarginsItem1;
        internal DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem SetNormalSectionPageMarginsItem1;
        internal DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem SetNarrowSectionPageMarginsItem1;
        internal DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem SetModerateSectionPageMarginsItem1;
        internal DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem SetWideSectionPageMarginsItem1;
        internal DevExpress.XtraRichEdit.UI.ShowPageMarginsSetupFormItem ShowPageMarginsSetupFormItem1;
        internal DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem ChangeSectionPageOrientationItem1;
        internal DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem SetPortraitPageOrientationItem1;
        internal DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem SetLandscapePageOrientationItem1;
        internal DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem ChangeSectionPaperKindItem1;
        internal DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem ChangeSectionColumnsItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem SetSectionOneColumnItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem SetSectionTwoColumnsItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem SetSectionThreeColumnsItem1;
        internal DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem ShowColumnsSetupFormItem1;
        internal DevExpress.XtraRichEdit.UI.InsertBreakItem InsertBreakItem1;
        internal DevExpress.XtraRichEdit.UI.InsertPageBreakItem InsertPageBreakItem1;
        internal DevExpress.XtraRichEdit.UI.InsertColumnBreakItem InsertColumnBreakItem1;
        internal DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem InsertSectionBreakNextPageItem1;
        internal DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem InsertSectionBreakEvenPageItem1;
        internal DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem InsertSectionBreakOddPageItem1;
        internal DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem ChangeSectionLineNumberingItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem SetSectionLineNumberingNoneItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem SetSectionLineNumberingContinuousItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem SetSectionLineNumberingRestartNewPageItem1;
        internal DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem SetSectionLineNumberingRestartNewSectionItem1;
        internal DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem ToggleParagraphSuppressLineNumbersItem1;
        internal DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem ShowLineNumberingFormItem1;
        internal DevExpress.XtraBars.BarDockControl barDockControlTop;
        internal DevExpress.XtraBars.BarDockControl barDockControlBottom;
        internal DevExpress.XtraBars.BarDockControl barDockControlLeft;
        internal DevExpress.XtraBars.BarDockControl barDockControlRight;
        internal DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem ShowDocumentPropertiesFormItem1;
        internal DevExpress.XtraRichEdit.UI.ChangePageColorItem ChangePageColorItem1;
        internal DevExpress.XtraRichEdit.UI.RichEditBarController RichEditBarController1;
        internal DevExpress.XtraEditors.SplitContainerControl SplitContainerControl1;
        internal DevExpress.XtraBars.BarAndDockingController BarAndDockingController1;
        internal DevExpress.XtraBars.Docking.DockManager DockManager1;
        internal DevExpress.XtraEditors.MemoEdit MemoEdit1;
        internal DevExpress.XtraBars.Docking.DockPanel DockPanel1;
        internal DevExpress.XtraBars.Docking.ControlContainer DockPanel1_Container;
        internal DevExpress.XtraVerticalGrid.PropertyGridControl PropertyGridControl1;
        internal DevExpress.XtraVerticalGrid.Rows.CategoryRow category;
        internal DevExpress.XtraBars.BarButtonItem BarButtonItem2;

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SQLCodeEdit));
            RichEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            RichEditControl1.DocumentLoaded += new System.EventHandler(RichEditControl1_DocumentLoaded);
            BarManager1 = new DevExpress.XtraBars.BarManager(components);
            CommonBar1 = new DevExpress.XtraRichEdit.UI.CommonBar();
            UndoItem1 = new DevExpress.XtraRichEdit.UI.UndoItem();
            RedoItem1 = new DevExpress.XtraRichEdit.UI.RedoItem();
            FileNewItem1 = new DevExpress.XtraRichEdit.UI.FileNewItem();
            FileOpenItem1 = new DevExpress.XtraRichEdit.UI.FileOpenItem();
            FileSaveItem1 = new DevExpress.XtraRichEdit.UI.FileSaveItem();
            FileSaveAsItem1 = new DevExpress.XtraRichEdit.UI.FileSaveAsItem();
            QuickPrintItem1 = new DevExpress.XtraRichEdit.UI.QuickPrintItem();
            PrintItem1 = new DevExpress.XtraRichEdit.UI.PrintItem();
            PrintPreviewItem1 = new DevExpress.XtraRichEdit.UI.PrintPreviewItem();
            BarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(BarButtonItem1_ItemClick);
            PageSetupBar1 = new DevExpress.XtraRichEdit.UI.PageSetupBar();
            ChangeSectionPageMarginsItem1 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageMarginsItem();
            SetNormalSectionPageMarginsItem1 = new DevExpress.XtraRichEdit.UI.SetNormalSectionPageMarginsItem();
            SetNarrowSectionPageMarginsItem1 = new DevExpress.XtraRichEdit.UI.SetNarrowSectionPageMarginsItem();
            SetModerateSectionPageMarginsItem1 = new DevExpress.XtraRichEdit.UI.SetModerateSectionPageMarginsItem();
            SetWideSectionPageMarginsItem1 = new DevExpress.XtraRichEdit.UI.SetWideSectionPageMarginsItem();
            ShowPageMarginsSetupFormItem1 = new DevExpress.XtraRichEdit.UI.ShowPageMarginsSetupFormItem();
            ChangeSectionPageOrientationItem1 = new DevExpress.XtraRichEdit.UI.ChangeSectionPageOrientationItem();
            SetPortraitPageOrientationItem1 = new DevExpress.XtraRichEdit.UI.SetPortraitPageOrientationItem();
            SetLandscapePageOrientationItem1 = new DevExpress.XtraRichEdit.UI.SetLandscapePageOrientationItem();
            ChangeSectionPaperKindItem1 = new DevExpress.XtraRichEdit.UI.ChangeSectionPaperKindItem();
            ChangeSectionColumnsItem1 = new DevExpress.XtraRichEdit.UI.ChangeSectionColumnsItem();
            SetSectionOneColumnItem1 = new DevExpress.XtraRichEdit.UI.SetSectionOneColumnItem();
            SetSectionTwoColumnsItem1 = new DevExpress.XtraRichEdit.UI.SetSectionTwoColumnsItem();
            SetSectionThreeColumnsItem1 = new DevExpress.XtraRichEdit.UI.SetSectionThreeColumnsItem();
            ShowColumnsSetupFormItem1 = new DevExpress.XtraRichEdit.UI.ShowColumnsSetupFormItem();
            InsertBreakItem1 = new DevExpress.XtraRichEdit.UI.InsertBreakItem();
            InsertPageBreakItem1 = new DevExpress.XtraRichEdit.UI.InsertPageBreakItem();
            InsertColumnBreakItem1 = new DevExpress.XtraRichEdit.UI.InsertColumnBreakItem();
            InsertSectionBreakNextPageItem1 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakNextPageItem();
            InsertSectionBreakEvenPageItem1 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakEvenPageItem();
            InsertSectionBreakOddPageItem1 = new DevExpress.XtraRichEdit.UI.InsertSectionBreakOddPageItem();
            ChangeSectionLineNumberingItem1 = new DevExpress.XtraRichEdit.UI.ChangeSectionLineNumberingItem();
            SetSectionLineNumberingNoneItem1 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingNoneItem();
            SetSectionLineNumberingContinuousItem1 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingContinuousItem();
            SetSectionLineNumberingRestartNewPageItem1 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewPageItem();
            SetSectionLineNumberingRestartNewSectionItem1 = new DevExpress.XtraRichEdit.UI.SetSectionLineNumberingRestartNewSectionItem();
            ToggleParagraphSuppressLineNumbersItem1 = new DevExpress.XtraRichEdit.UI.ToggleParagraphSuppressLineNumbersItem();
            ShowLineNumberingFormItem1 = new DevExpress.XtraRichEdit.UI.ShowLineNumberingFormItem();
            BarAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            DockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            DockPanel1 = new DevExpress.XtraBars.Docking.DockPanel();
            DockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            PropertyGridControl1 = new DevExpress.XtraVerticalGrid.PropertyGridControl();
            category = new DevExpress.XtraVerticalGrid.Rows.CategoryRow();
            ShowDocumentPropertiesFormItem1 = new DevExpress.XtraRichEdit.UI.ShowDocumentPropertiesFormItem();
            ChangePageColorItem1 = new DevExpress.XtraRichEdit.UI.ChangePageColorItem();
            RichEditBarController1 = new DevExpress.XtraRichEdit.UI.RichEditBarController();
            SplitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            MemoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            BarButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            BarButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(BarButtonItem2_ItemClick);
            ((System.ComponentModel.ISupportInitialize)BarManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DockManager1).BeginInit();
            DockPanel1.SuspendLayout();
            DockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PropertyGridControl1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RichEditBarController1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SplitContainerControl1).BeginInit();
            SplitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MemoEdit1.Properties).BeginInit();
            SuspendLayout();
            //
            // RichEditControl1
            //
            RichEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            RichEditControl1.Location = new System.Drawing.Point(0, 0);
            RichEditControl1.MenuManager = BarManager1;
            RichEditControl1.Name = "RichEditControl1";
            RichEditControl1.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Visible;
            RichEditControl1.Options.HorizontalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
            RichEditControl1.Options.Printing.PrintPreviewFormKind = DevExpress.XtraRichEdit.PrintPreviewFormKind.Auto;
            RichEditControl1.Options.VerticalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Visible;
            RichEditControl1.Options.VerticalScrollbar.Visibility = DevExpress.XtraRichEdit.RichEditScrollbarVisibility.Visible;
            RichEditControl1.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            RichEditControl1.Size = new System.Drawing.Size(994, 383);
            RichEditControl1.TabIndex = 0;
            RichEditControl1.Text = "RichEditControl1";
            RichEditControl1.Views.DraftView.AllowDisplayLineNumbers = true;
            RichEditControl1.Views.SimpleView.AllowDisplayLineNumbers = true;
            //
            // BarManager1
            //
            BarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { CommonBar1, PageSetupBar1 });
            BarManager1.Controller = BarAndDockingController1;
            BarManager1.DockControls.Add(barDockControlTop);
            BarManager1.DockControls.Add(barDockControlBottom);
            BarManager1.DockControls.Add(barDockControlLeft);
            BarManager1.DockControls.Add(barDockControlRight);
            BarManager1.DockManager = DockManager1;
            BarManager1.Form = this;
            BarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { UndoItem1, RedoItem1, FileNewItem1, FileOpenItem1, FileSaveItem1, FileSaveAsItem1, QuickPrintItem1, PrintItem1, PrintPreviewItem1, ShowDocumentPropertiesFormItem1, ChangeSectionPageMarginsItem1, SetNormalSectionPageMarginsItem1, SetNarrowSectionPageMarginsItem1, SetModerateSectionPageMarginsItem1, SetWideSectionPageMarginsItem1, ShowPageMarginsSetupFormItem1, ChangeSectionPageOrientationItem1, SetPortraitPageOrientationItem1, SetLandscapePageOrientationItem1, ChangeSectionPaperKindItem1, ChangeSectionColumnsItem1, SetSectionOneColumnItem1, SetSectionTwoColumnsItem1, SetSectionThreeColumnsItem1, ShowColumnsSetupFormItem1, InsertBreakItem1, InsertPageBreakItem1, InsertColumnBreakItem1, InsertSectionBreakNextPageItem1, InsertSectionBreakEvenPageItem1, InsertSectionBreakOddPageItem1, ChangeSectionLineNumberingItem1, SetSectionLineNumberingNoneItem1, SetSectionLineNumberingContinuousItem1, SetSectionLineNumberingRestartNewPageItem1, SetSectionLineNumberingRestartNewSectionItem1, ToggleParagraphSuppressLineNumbersItem1, ShowLineNumberingFormItem1, ChangePageColorItem1, BarButtonItem1, BarButtonItem2 });
            BarManager1.MaxItemId = 42;
            //
            // CommonBar1
            //
            CommonBar1.Control = RichEditControl1;
            CommonBar1.DockCol = 0;
            CommonBar1.DockRow = 0;
            CommonBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            CommonBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(UndoItem1),
                new DevExpress.XtraBars.LinkPersistInfo(RedoItem1),
                new DevExpress.XtraBars.LinkPersistInfo(FileNewItem1),
                new DevExpress.XtraBars.LinkPersistInfo(FileOpenItem1),
                new DevExpress.XtraBars.LinkPersistInfo(FileSaveItem1),
                new DevExpress.XtraBars.LinkPersistInfo(FileSaveAsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(QuickPrintItem1),
                new DevExpress.XtraBars.LinkPersistInfo(PrintItem1),
                new DevExpress.XtraBars.LinkPersistInfo(PrintPreviewItem1),
                new DevExpress.XtraBars.LinkPersistInfo(BarButtonItem1),
                new DevExpress.XtraBars.LinkPersistInfo(BarButtonItem2) });
            UndoItem1.Id = 0;
            UndoItem1.Name = "UndoItem1";
            RedoItem1.Id = 1;
            RedoItem1.Name = "RedoItem1";
            FileNewItem1.Id = 2;
            FileNewItem1.Name = "FileNewItem1";
            FileOpenItem1.Id = 3;
            FileOpenItem1.Name = "FileOpenItem1";
            FileSaveItem1.Id = 4;
            FileSaveItem1.Name = "FileSaveItem1";
            FileSaveAsItem1.Id = 5;
            FileSaveAsItem1.Name = "FileSaveAsItem1";
            QuickPrintItem1.Id = 6;
            QuickPrintItem1.Name = "QuickPrintItem1";
            PrintItem1.Id = 7;
            PrintItem1.Name = "PrintItem1";
            PrintPreviewItem1.Id = 8;
            PrintPreviewItem1.Name = "PrintPreviewItem1";
            //
            // BarButtonItem1
            //
            BarButtonItem1.Caption = "Parse";
            BarButtonItem1.Id = 12;
            BarButtonItem1.ImageUri.Uri = "Apply";
            BarButtonItem1.Name = "BarButtonItem1";
            //
            // PageSetupBar1
            //
            PageSetupBar1.Control = RichEditControl1;
            PageSetupBar1.DockCol = 1;
            PageSetupBar1.DockRow = 0;
            PageSetupBar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            PageSetupBar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(ChangeSectionPageMarginsItem1, true),
                new DevExpress.XtraBars.LinkPersistInfo(ChangeSectionPageOrientationItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ChangeSectionPaperKindItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ChangeSectionColumnsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(InsertBreakItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ChangeSectionLineNumberingItem1) });
            PageSetupBar1.Offset = 295;
            ChangeSectionPageMarginsItem1.Id = 10;
            ChangeSectionPageMarginsItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(SetNormalSectionPageMarginsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetNarrowSectionPageMarginsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetModerateSectionPageMarginsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetWideSectionPageMarginsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ShowPageMarginsSetupFormItem1) });
            ChangeSectionPageMarginsItem1.Name = "ChangeSectionPageMarginsItem1";
            SetNormalSectionPageMarginsItem1.Id = 13;
            SetNormalSectionPageMarginsItem1.Name = "SetNormalSectionPageMarginsItem1";
            SetNarrowSectionPageMarginsItem1.Id = 14;
            SetNarrowSectionPageMarginsItem1.Name = "SetNarrowSectionPageMarginsItem1";
            SetModerateSectionPageMarginsItem1.Id = 15;
            SetModerateSectionPageMarginsItem1.Name = "SetModerateSectionPageMarginsItem1";
            SetWideSectionPageMarginsItem1.Id = 16;
            SetWideSectionPageMarginsItem1.Name = "SetWideSectionPageMarginsItem1";
            ShowPageMarginsSetupFormItem1.Id = 17;
            ShowPageMarginsSetupFormItem1.Name = "ShowPageMarginsSetupFormItem1";
            ChangeSectionPageOrientationItem1.Id = 18;
            ChangeSectionPageOrientationItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(SetPortraitPageOrientationItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetLandscapePageOrientationItem1) });
            ChangeSectionPageOrientationItem1.Name = "ChangeSectionPageOrientationItem1";
            SetPortraitPageOrientationItem1.Id = 19;
            SetPortraitPageOrientationItem1.Name = "SetPortraitPageOrientationItem1";
            SetLandscapePageOrientationItem1.Id = 20;
            SetLandscapePageOrientationItem1.Name = "SetLandscapePageOrientationItem1";
            ChangeSectionPaperKindItem1.Id = 21;
            ChangeSectionPaperKindItem1.Name = "ChangeSectionPaperKindItem1";
            ChangeSectionColumnsItem1.Id = 22;
            ChangeSectionColumnsItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionOneColumnItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionTwoColumnsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionThreeColumnsItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ShowColumnsSetupFormItem1) });
            ChangeSectionColumnsItem1.Name = "ChangeSectionColumnsItem1";
            SetSectionOneColumnItem1.Id = 23;
            SetSectionOneColumnItem1.Name = "SetSectionOneColumnItem1";
            SetSectionTwoColumnsItem1.Id = 24;
            SetSectionTwoColumnsItem1.Name = "SetSectionTwoColumnsItem1";
            SetSectionThreeColumnsItem1.Id = 25;
            SetSectionThreeColumnsItem1.Name = "SetSectionThreeColumnsItem1";
            ShowColumnsSetupFormItem1.Id = 26;
            ShowColumnsSetupFormItem1.Name = "ShowColumnsSetupFormItem1";
            InsertBreakItem1.Id = 27;
            InsertBreakItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(InsertPageBreakItem1),
                new DevExpress.XtraBars.LinkPersistInfo(InsertColumnBreakItem1),
                new DevExpress.XtraBars.LinkPersistInfo(InsertSectionBreakNextPageItem1),
                new DevExpress.XtraBars.LinkPersistInfo(InsertSectionBreakEvenPageItem1),
                new DevExpress.XtraBars.LinkPersistInfo(InsertSectionBreakOddPageItem1) });
            InsertBreakItem1.Name = "InsertBreakItem1";
            InsertPageBreakItem1.Id = 28;
            InsertPageBreakItem1.Name = "InsertPageBreakItem1";
            InsertColumnBreakItem1.Id = 29;
            InsertColumnBreakItem1.Name = "InsertColumnBreakItem1";
            InsertSectionBreakNextPageItem1.Id = 30;
            InsertSectionBreakNextPageItem1.Name = "InsertSectionBreakNextPageItem1";
            InsertSectionBreakEvenPageItem1.Id = 31;
            InsertSectionBreakEvenPageItem1.Name = "InsertSectionBreakEvenPageItem1";
            InsertSectionBreakOddPageItem1.Id = 32;
            InsertSectionBreakOddPageItem1.Name = "InsertSectionBreakOddPageItem1";
            ChangeSectionLineNumberingItem1.Id = 33;
            ChangeSectionLineNumberingItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionLineNumberingNoneItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionLineNumberingContinuousItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionLineNumberingRestartNewPageItem1),
                new DevExpress.XtraBars.LinkPersistInfo(SetSectionLineNumberingRestartNewSectionItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ToggleParagraphSuppressLineNumbersItem1),
                new DevExpress.XtraBars.LinkPersistInfo(ShowLineNumberingFormItem1) });
            ChangeSectionLineNumberingItem1.Name = "ChangeSectionLineNumberingItem1";
            SetSectionLineNumberingNoneItem1.Id = 34;
            SetSectionLineNumberingNoneItem1.Name = "SetSectionLineNumberingNoneItem1";
            SetSectionLineNumberingContinuousItem1.Id = 35;
            SetSectionLineNumberingContinuousItem1.Name = "SetSectionLineNumberingContinuousItem1";
            SetSectionLineNumberingRestartNewPageItem1.Id = 36;
            SetSectionLineNumberingRestartNewPageItem1.Name = "SetSectionLineNumberingRestartNewPageItem1";
            SetSectionLineNumberingRestartNewSectionItem1.Id = 37;
            SetSectionLineNumberingRestartNewSectionItem1.Name = "SetSectionLineNumberingRestartNewSectionItem1";
            ToggleParagraphSuppressLineNumbersItem1.Id = 38;
            ToggleParagraphSuppressLineNumbersItem1.Name = "ToggleParagraphSuppressLineNumbersItem1";
            ShowLineNumberingFormItem1.Id = 39;
            ShowLineNumberingFormItem1.Name = "ShowLineNumberingFormItem1";
            //
            // BarAndDockingController1
            //
            BarAndDockingController1.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
            BarAndDockingController1.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
            //
            // barDockControlTop
            //
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Size = new System.Drawing.Size(1194, 31);
            //
            // barDockControlBottom
            //
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 663);
            barDockControlBottom.Size = new System.Drawing.Size(1194, 0);
            //
            // barDockControlLeft
            //
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            barDockControlLeft.Size = new System.Drawing.Size(0, 632);
            //
            // barDockControlRight
            //
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(1194, 31);
            barDockControlRight.Size = new System.Drawing.Size(0, 632);
            //
            // DockManager1
            //
            DockManager1.Controller = BarAndDockingController1;
            DockManager1.Form = this;
            DockManager1.MenuManager = BarManager1;
            DockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { DockPanel1 });
            DockManager1.TopZIndexControls.AddRange(new string[] {
                "DevExpress.XtraBars.BarDockControl",
                "DevExpress.XtraBars.StandaloneBarDockControl",
                "System.Windows.Forms.StatusBar",
                "System.Windows.Forms.MenuStrip",
                "System.Windows.Forms.StatusStrip",
                "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
                "DevExpress.XtraBars.Ribbon.RibbonControl",
                "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
                "DevExpress.XtraBars.Navigation.TileNavPane",
                "DevExpress.XtraBars.TabFormControl" });
            //
            // DockPanel1
            //
            DockPanel1.Controls.Add(DockPanel1_Container);
            DockPanel1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            DockPanel1.ID = new System.Guid("60ab6692-822d-4dd4-84f8-ac0ff86b7c7f");
            DockPanel1.Location = new System.Drawing.Point(0, 31);
            DockPanel1.Name = "DockPanel1";
            DockPanel1.OriginalSize = new System.Drawing.Size(200, 200);
            DockPanel1.Size = new System.Drawing.Size(200, 632);
            DockPanel1.Text = "DockPanel1";
            //
            // DockPanel1_Container
            //
            DockPanel1_Container.Controls.Add(PropertyGridControl1);
            DockPanel1_Container.Location = new System.Drawing.Point(4, 23);
            DockPanel1_Container.Name = "DockPanel1_Container";
            DockPanel1_Container.Size = new System.Drawing.Size(191, 605);
            DockPanel1_Container.TabIndex = 0;
            //
            // PropertyGridControl1
            //
            PropertyGridControl1.Cursor = System.Windows.Forms.Cursors.SizeNS;
            PropertyGridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            PropertyGridControl1.Location = new System.Drawing.Point(0, 0);
            PropertyGridControl1.Name = "PropertyGridControl1";
            PropertyGridControl1.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] { category });
            PropertyGridControl1.Size = new System.Drawing.Size(191, 605);
            PropertyGridControl1.TabIndex = 0;
            //
            // category
            //
            category.Name = "category";
            category.Properties.Padding = new System.Windows.Forms.Padding(0);
            ShowDocumentPropertiesFormItem1.Id = 9;
            ShowDocumentPropertiesFormItem1.Name = "ShowDocumentPropertiesFormItem1";
            ChangePageColorItem1.Id = 40;
            ChangePageColorItem1.Name = "ChangePageColorItem1";
            //
            // RichEditBarController1
            //
            RichEditBarController1.BarItems.Add(UndoItem1);
            RichEditBarController1.BarItems.Add(RedoItem1);
            RichEditBarController1.BarItems.Add(FileNewItem1);
            RichEditBarController1.BarItems.Add(FileOpenItem1);
            RichEditBarController1.BarItems.Add(FileSaveItem1);
            RichEditBarController1.BarItems.Add(FileSaveAsItem1);
            RichEditBarController1.BarItems.Add(QuickPrintItem1);
            RichEditBarController1.BarItems.Add(PrintItem1);
            RichEditBarController1.BarItems.Add(PrintPreviewItem1);
            RichEditBarController1.BarItems.Add(ShowDocumentPropertiesFormItem1);
            RichEditBarController1.BarItems.Add(ChangeSectionPageMarginsItem1);
            RichEditBarController1.BarItems.Add(SetNormalSectionPageMarginsItem1);
            RichEditBarController1.BarItems.Add(SetNarrowSectionPageMarginsItem1);
            RichEditBarController1.BarItems.Add(SetModerateSectionPageMarginsItem1);
            RichEditBarController1.BarItems.Add(SetWideSectionPageMarginsItem1);
            RichEditBarController1.BarItems.Add(ShowPageMarginsSetupFormItem1);
            RichEditBarController1.BarItems.Add(ChangeSectionPageOrientationItem1);
            RichEditBarController1.BarItems.Add(SetPortraitPageOrientationItem1);
            RichEditBarController1.BarItems.Add(SetLandscapePageOrientationItem1);
            RichEditBarController1.BarItems.Add(ChangeSectionPaperKindItem1);
            RichEditBarController1.BarItems.Add(ChangeSectionColumnsItem1);
            RichEditBarController1.BarItems.Add(SetSectionOneColumnItem1);
            RichEditBarController1.BarItems.Add(SetSectionTwoColumnsItem1);
            RichEditBarController1.BarItems.Add(SetSectionThreeColumnsItem1);
            RichEditBarController1.BarItems.Add(ShowColumnsSetupFormItem1);
            RichEditBarController1.BarItems.Add(InsertBreakItem1);
            RichEditBarController1.BarItems.Add(InsertPageBreakItem1);
            RichEditBarController1.BarItems.Add(InsertColumnBreakItem1);
            RichEditBarController1.BarItems.Add(InsertSectionBreakNextPageItem1);
            RichEditBarController1.BarItems.Add(InsertSectionBreakEvenPageItem1);
            RichEditBarController1.BarItems.Add(InsertSectionBreakOddPageItem1);
            RichEditBarController1.BarItems.Add(ChangeSectionLineNumberingItem1);
            RichEditBarController1.BarItems.Add(SetSectionLineNumberingNoneItem1);
            RichEditBarController1.BarItems.Add(SetSectionLineNumberingContinuousItem1);
            RichEditBarController1.BarItems.Add(SetSectionLineNumberingRestartNewPageItem1);
            RichEditBarController1.BarItems.Add(SetSectionLineNumberingRestartNewSectionItem1);
            RichEditBarController1.BarItems.Add(ToggleParagraphSuppressLineNumbersItem1);
            RichEditBarController1.BarItems.Add(ShowLineNumberingFormItem1);
            RichEditBarController1.BarItems.Add(ChangePageColorItem1);
            RichEditBarController1.Control = RichEditControl1;
            //
            // SplitContainerControl1
            //
            SplitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitContainerControl1.Horizontal = false;
            SplitContainerControl1.Location = new System.Drawing.Point(200, 31);
            SplitContainerControl1.Name = "SplitContainerControl1";
            SplitContainerControl1.Panel1.Controls.Add(RichEditControl1);
            SplitContainerControl1.Panel1.Text = "Panel1";
            SplitContainerControl1.Panel2.Controls.Add(MemoEdit1);
            SplitContainerControl1.Panel2.Text = "Panel2";
            SplitContainerControl1.Size = new System.Drawing.Size(994, 632);
            SplitContainerControl1.SplitterPosition = 383;
            SplitContainerControl1.TabIndex = 5;
            SplitContainerControl1.Text = "SplitContainerControl1";
            //
            // MemoEdit1
            //
            MemoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            MemoEdit1.Location = new System.Drawing.Point(0, 0);
            MemoEdit1.MenuManager = BarManager1;
            MemoEdit1.Name = "MemoEdit1";
            MemoEdit1.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            MemoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.LightGray;
            MemoEdit1.Properties.Appearance.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            MemoEdit1.Properties.Appearance.Options.UseBackColor = true;
            MemoEdit1.Properties.Appearance.Options.UseFont = true;
            MemoEdit1.Properties.Appearance.Options.UseTextOptions = true;
            MemoEdit1.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            MemoEdit1.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            MemoEdit1.Size = new System.Drawing.Size(994, 244);
            MemoEdit1.TabIndex = 0;
            //
            // BarButtonItem2
            //
            BarButtonItem2.Caption = "BarButtonItem2";
            BarButtonItem2.Id = 41;
            BarButtonItem2.ImageUri.Uri = "AddNewDataSource";
            BarButtonItem2.Name = "BarButtonItem2";
            //
            // SQLCodeEdit
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1194, 663);
            Controls.Add(SplitContainerControl1);
            Controls.Add(DockPanel1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(2);
            Name = "SQLCodeEdit";
            Text = "SQL Edit";
            ((System.ComponentModel.ISupportInitialize)BarManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).EndInit();
            ((System.ComponentModel.ISupportInitialize)DockManager1).EndInit();
            DockPanel1.ResumeLayout(false);
            DockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PropertyGridControl1).EndInit();
            ((System.ComponentModel.ISupportInitialize)RichEditBarController1).EndInit();
            ((System.ComponentModel.ISupportInitialize)SplitContainerControl1).EndInit();
            SplitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)MemoEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
