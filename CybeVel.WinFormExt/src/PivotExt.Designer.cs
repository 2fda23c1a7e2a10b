namespace CybeVel.WinFormExt
{
    partial class PivotExt
    {
        private System.ComponentModel.IContainer components = null!;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PivotExt));
            BarManager1 = new DevExpress.XtraBars.BarManager(components);
            Bar1 = new DevExpress.XtraBars.Bar();
            SaveBarButton = new DevExpress.XtraBars.BarButtonItem();
            OpenBarButton = new DevExpress.XtraBars.BarButtonItem();
            RefreshBarButton = new DevExpress.XtraBars.BarButtonItem();
            FieldListBarButton = new DevExpress.XtraBars.BarButtonItem();
            DataSourceBarEdit = new DevExpress.XtraBars.BarEditItem();
            RepositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            ParameterBarEdit = new DevExpress.XtraBars.BarEditItem();
            ExportBarSub = new DevExpress.XtraBars.BarSubItem();
            ExcelxlsxBarButton = new DevExpress.XtraBars.BarButtonItem();
            PDFBarButton = new DevExpress.XtraBars.BarButtonItem();
            PrintBarButton = new DevExpress.XtraBars.BarButtonItem();
            BarSubItem1 = new DevExpress.XtraBars.BarSubItem();
            NoneTotBarButton = new DevExpress.XtraBars.BarButtonItem();
            NearTotBarButton = new DevExpress.XtraBars.BarButtonItem();
            FarTotBarButton = new DevExpress.XtraBars.BarButtonItem();
            TreeTotBarButton = new DevExpress.XtraBars.BarButtonItem();
            BarAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            PrintButtonItem = new DevExpress.XtraBars.BarButtonItem();
            NoTotBarButton = new DevExpress.XtraBars.BarButtonItem();
            PivotGridControl1 = new DevExpress.XtraPivotGrid.PivotGridControl();
            ((System.ComponentModel.ISupportInitialize)BarManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemLookUpEdit1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PivotGridControl1).BeginInit();
            SuspendLayout();
            // 
            // BarManager1
            // 
            BarManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { Bar1 });
            BarManager1.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] { (DevExpress.XtraBars.BarManagerCategory)resources.GetObject("BarManager1.Categories") });
            BarManager1.Controller = BarAndDockingController1;
            BarManager1.DockControls.Add(barDockControlTop);
            BarManager1.DockControls.Add(barDockControlBottom);
            BarManager1.DockControls.Add(barDockControlLeft);
            BarManager1.DockControls.Add(barDockControlRight);
            BarManager1.Form = this;
            BarManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ParameterBarEdit, SaveBarButton, OpenBarButton, DataSourceBarEdit, FieldListBarButton, RefreshBarButton, ExportBarSub, ExcelxlsxBarButton, PDFBarButton, PrintButtonItem, PrintBarButton, BarSubItem1, NearTotBarButton, FarTotBarButton, TreeTotBarButton, NoTotBarButton, NoneTotBarButton });
            BarManager1.MaxItemId = 24;
            BarManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { RepositoryItemLookUpEdit1 });
            // 
            // Bar1
            // 
            Bar1.BarName = "Tools";
            Bar1.DockCol = 0;
            Bar1.DockRow = 0;
            Bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            Bar1.FloatLocation = new System.Drawing.Point(40, 129);
            Bar1.HideWhenMerging = DevExpress.Utils.DefaultBoolean.False;
            Bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, SaveBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, OpenBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, RefreshBarButton, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, FieldListBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, DataSourceBarEdit, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(ParameterBarEdit), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, ExportBarSub, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, PrintBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph), new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, BarSubItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph) });
            Bar1.OptionsBar.MultiLine = true;
            resources.ApplyResources(Bar1, "Bar1");
            // 
            // SaveBarButton
            // 
            resources.ApplyResources(SaveBarButton, "SaveBarButton");
            SaveBarButton.CategoryGuid = new System.Guid("83313bad-57c5-42b4-9186-81322742fd5e");
            SaveBarButton.Id = 3;
            SaveBarButton.ImageOptions.ImageIndex = (int)resources.GetObject("SaveBarButton.ImageOptions.ImageIndex");
            SaveBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("SaveBarButton.ImageOptions.SvgImage");
            SaveBarButton.Name = "SaveBarButton";
            SaveBarButton.ItemClick += savePivot;
            // 
            // OpenBarButton
            // 
            resources.ApplyResources(OpenBarButton, "OpenBarButton");
            OpenBarButton.CategoryGuid = new System.Guid("83313bad-57c5-42b4-9186-81322742fd5e");
            OpenBarButton.Id = 4;
            OpenBarButton.ImageOptions.ImageIndex = (int)resources.GetObject("OpenBarButton.ImageOptions.ImageIndex");
            OpenBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("OpenBarButton.ImageOptions.SvgImage");
            OpenBarButton.Name = "OpenBarButton";
            OpenBarButton.ItemClick += loadPivot;
            // 
            // RefreshBarButton
            // 
            resources.ApplyResources(RefreshBarButton, "RefreshBarButton");
            RefreshBarButton.Id = 10;
            RefreshBarButton.ImageOptions.ImageIndex = (int)resources.GetObject("RefreshBarButton.ImageOptions.ImageIndex");
            RefreshBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("RefreshBarButton.ImageOptions.SvgImage");
            RefreshBarButton.Name = "RefreshBarButton";
            RefreshBarButton.ItemClick += RefreshBarButton_ItemClick;
            // 
            // FieldListBarButton
            // 
            resources.ApplyResources(FieldListBarButton, "FieldListBarButton");
            FieldListBarButton.Id = 9;
            FieldListBarButton.ImageOptions.ImageIndex = (int)resources.GetObject("FieldListBarButton.ImageOptions.ImageIndex");
            FieldListBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("FieldListBarButton.ImageOptions.SvgImage");
            FieldListBarButton.Name = "FieldListBarButton";
            FieldListBarButton.ItemClick += FieldListBarButton_ItemClick;
            // 
            // DataSourceBarEdit
            // 
            DataSourceBarEdit.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            resources.ApplyResources(DataSourceBarEdit, "DataSourceBarEdit");
            DataSourceBarEdit.Edit = RepositoryItemLookUpEdit1;
            DataSourceBarEdit.Id = 5;
            DataSourceBarEdit.ImageOptions.ImageIndex = (int)resources.GetObject("DataSourceBarEdit.ImageOptions.ImageIndex");
            DataSourceBarEdit.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("DataSourceBarEdit.ImageOptions.SvgImage");
            DataSourceBarEdit.Name = "DataSourceBarEdit";
            DataSourceBarEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // RepositoryItemLookUpEdit1
            // 
            resources.ApplyResources(RepositoryItemLookUpEdit1, "RepositoryItemLookUpEdit1");
            RepositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("RepositoryItemLookUpEdit1.Buttons")) });
            RepositoryItemLookUpEdit1.Name = "RepositoryItemLookUpEdit1";
            RepositoryItemLookUpEdit1.EditValueChanged += RepositoryItemLookUpEdit1_EditValueChanged;
            // 
            // ParameterBarEdit
            // 
            ParameterBarEdit.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            resources.ApplyResources(ParameterBarEdit, "ParameterBarEdit");
            ParameterBarEdit.Edit = null;
            ParameterBarEdit.Id = 2;
            ParameterBarEdit.Name = "ParameterBarEdit";
            ParameterBarEdit.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            ParameterBarEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            ParameterBarEdit.VisibleWhenVertical = true;
            // 
            // ExportBarSub
            // 
            resources.ApplyResources(ExportBarSub, "ExportBarSub");
            ExportBarSub.Id = 13;
            ExportBarSub.ImageOptions.ImageIndex = (int)resources.GetObject("ExportBarSub.ImageOptions.ImageIndex");
            ExportBarSub.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ExportBarSub.ImageOptions.SvgImage");
            ExportBarSub.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(ExcelxlsxBarButton), new DevExpress.XtraBars.LinkPersistInfo(PDFBarButton) });
            ExportBarSub.Name = "ExportBarSub";
            // 
            // ExcelxlsxBarButton
            // 
            resources.ApplyResources(ExcelxlsxBarButton, "ExcelxlsxBarButton");
            ExcelxlsxBarButton.Id = 14;
            ExcelxlsxBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("ExcelxlsxBarButton.ImageOptions.SvgImage");
            ExcelxlsxBarButton.Name = "ExcelxlsxBarButton";
            ExcelxlsxBarButton.ItemClick += ExcelxlsxBarButton_ItemClick;
            // 
            // PDFBarButton
            // 
            resources.ApplyResources(PDFBarButton, "PDFBarButton");
            PDFBarButton.Id = 15;
            PDFBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("PDFBarButton.ImageOptions.SvgImage");
            PDFBarButton.Name = "PDFBarButton";
            PDFBarButton.ItemClick += PDFBarButton_ItemClick;
            // 
            // PrintBarButton
            // 
            resources.ApplyResources(PrintBarButton, "PrintBarButton");
            PrintBarButton.Id = 17;
            PrintBarButton.ImageOptions.ImageIndex = (int)resources.GetObject("PrintBarButton.ImageOptions.ImageIndex");
            PrintBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("PrintBarButton.ImageOptions.SvgImage");
            PrintBarButton.Name = "PrintBarButton";
            PrintBarButton.ItemClick += PrintBarButton_ItemClick;
            // 
            // BarSubItem1
            // 
            resources.ApplyResources(BarSubItem1, "BarSubItem1");
            BarSubItem1.Id = 18;
            BarSubItem1.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("BarSubItem1.ImageOptions.SvgImage");
            BarSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(NoneTotBarButton), new DevExpress.XtraBars.LinkPersistInfo(NearTotBarButton), new DevExpress.XtraBars.LinkPersistInfo(FarTotBarButton), new DevExpress.XtraBars.LinkPersistInfo(TreeTotBarButton) });
            BarSubItem1.Name = "BarSubItem1";
            // 
            // NoneTotBarButton
            // 
            resources.ApplyResources(NoneTotBarButton, "NoneTotBarButton");
            NoneTotBarButton.Id = 23;
            NoneTotBarButton.Name = "NoneTotBarButton";
            NoneTotBarButton.ItemClick += NoneTotBarButton_ItemClick;
            // 
            // NearTotBarButton
            // 
            resources.ApplyResources(NearTotBarButton, "NearTotBarButton");
            NearTotBarButton.Id = 19;
            NearTotBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("NearTotBarButton.ImageOptions.SvgImage");
            NearTotBarButton.Name = "NearTotBarButton";
            NearTotBarButton.ItemClick += NearTotBarButton_ItemClick;
            // 
            // FarTotBarButton
            // 
            resources.ApplyResources(FarTotBarButton, "FarTotBarButton");
            FarTotBarButton.Id = 20;
            FarTotBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("FarTotBarButton.ImageOptions.SvgImage");
            FarTotBarButton.Name = "FarTotBarButton";
            FarTotBarButton.ItemClick += FarTotBarButton_ItemClick;
            // 
            // TreeTotBarButton
            // 
            resources.ApplyResources(TreeTotBarButton, "TreeTotBarButton");
            TreeTotBarButton.Id = 21;
            TreeTotBarButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("TreeTotBarButton.ImageOptions.SvgImage");
            TreeTotBarButton.Name = "TreeTotBarButton";
            TreeTotBarButton.ItemClick += TreeTotBarButton_ItemClick;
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
            resources.ApplyResources(barDockControlTop, "barDockControlTop");
            barDockControlTop.Manager = BarManager1;
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(barDockControlBottom, "barDockControlBottom");
            barDockControlBottom.Manager = BarManager1;
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(barDockControlLeft, "barDockControlLeft");
            barDockControlLeft.Manager = BarManager1;
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            resources.ApplyResources(barDockControlRight, "barDockControlRight");
            barDockControlRight.Manager = BarManager1;
            // 
            // PrintButtonItem
            // 
            resources.ApplyResources(PrintButtonItem, "PrintButtonItem");
            PrintButtonItem.Id = 16;
            PrintButtonItem.Name = "PrintButtonItem";
            // 
            // NoTotBarButton
            // 
            resources.ApplyResources(NoTotBarButton, "NoTotBarButton");
            NoTotBarButton.Id = 22;
            NoTotBarButton.Name = "NoTotBarButton";
            // 
            // PivotGridControl1
            // 
            resources.ApplyResources(PivotGridControl1, "PivotGridControl1");
            PivotGridControl1.LookAndFeel.SkinName = "Blue";
            PivotGridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            PivotGridControl1.Name = "PivotGridControl1";
            PivotGridControl1.OptionsBehavior.BestFitMode = DevExpress.XtraPivotGrid.PivotGridBestFitMode.FieldValue;
            PivotGridControl1.OptionsBehavior.CopyToClipboardWithFieldValues = true;
            PivotGridControl1.OptionsFilterPopup.FieldFilterPopupMode = DevExpress.XtraPivotGrid.FieldFilterPopupMode.Classic;
            PivotGridControl1.OptionsPrint.MergeRowFieldValues = false;
            PivotGridControl1.OptionsPrint.UsePrintAppearance = true;
            PivotGridControl1.OptionsSelection.EnableAppearanceFocusedCell = true;
            PivotGridControl1.OptionsView.RowTotalsLocation = DevExpress.XtraPivotGrid.PivotRowTotalsLocation.Tree;
            PivotGridControl1.OptionsView.ShowButtonMode = DevExpress.XtraPivotGrid.PivotShowButtonModeEnum.ShowAlways;
            PivotGridControl1.PopupMenuShowing += pivotGridControl1_ShowMenu;
            PivotGridControl1.MenuItemClick += trapmenu;
            // 
            // PivotExt
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(PivotGridControl1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "PivotExt";
            ((System.ComponentModel.ISupportInitialize)BarManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)RepositoryItemLookUpEdit1).EndInit();
            ((System.ComponentModel.ISupportInitialize)BarAndDockingController1).EndInit();
            ((System.ComponentModel.ISupportInitialize)PivotGridControl1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarManager BarManager1;
        private DevExpress.XtraBars.Bar Bar1;
        private DevExpress.XtraBars.BarEditItem ParameterBarEdit;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem SaveBarButton;
        private DevExpress.XtraBars.BarButtonItem OpenBarButton;
        private DevExpress.XtraBars.BarEditItem DataSourceBarEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RepositoryItemLookUpEdit1;
        public DevExpress.XtraPivotGrid.PivotGridControl PivotGridControl1;
        private DevExpress.XtraBars.BarButtonItem FieldListBarButton;
        private DevExpress.XtraBars.BarButtonItem RefreshBarButton;
        private DevExpress.XtraBars.BarSubItem ExportBarSub;
        private DevExpress.XtraBars.BarButtonItem ExcelxlsxBarButton;
        private DevExpress.XtraBars.BarAndDockingController BarAndDockingController1;
        private DevExpress.XtraBars.BarButtonItem PDFBarButton;
        private DevExpress.XtraBars.BarButtonItem PrintBarButton;
        private DevExpress.XtraBars.BarButtonItem PrintButtonItem;
        private DevExpress.XtraBars.BarSubItem BarSubItem1;
        private DevExpress.XtraBars.BarButtonItem NearTotBarButton;
        private DevExpress.XtraBars.BarButtonItem FarTotBarButton;
        private DevExpress.XtraBars.BarButtonItem TreeTotBarButton;
        private DevExpress.XtraBars.BarButtonItem NoneTotBarButton;
        private DevExpress.XtraBars.BarButtonItem NoTotBarButton;
    }
}
