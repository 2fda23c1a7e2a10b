namespace CybeVel.WinFormExt
{
    partial class GridLayoutPL
    {
    
        #region delegate
    
        public delegate void InitDataExtEventHandler(GridLayoutPL grid, bool withChild);
    
        public delegate void ValidateDataExtEventHandler();
    
        public delegate void ProcessDataExtEventHandler();
    
        public delegate void SaveDataExtEventHandler();
    
        public delegate void AfterSaveEventHandler();
    
        public delegate void DeleteDataExtEventHandler();
    
        public delegate void DisplayExtEventHandler(DevExpress.XtraGrid.Views.Grid.GridView sender, System.Data.DataTable aDataTable);
    
        public delegate void ValidateMasterRowEventHandler(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e);
    
        public delegate void ValidateDetailRowEventHandler(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e);
    
        public delegate void InitNewMasterRowEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e);
    
        public delegate void InitNewDetailRowEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e);
    
        public delegate void ShownMasterEditorEventHandler(object sender, System.EventArgs e);
    
        public delegate void ShownDetailEditorEventHandler(object sender, System.EventArgs e);
    
        public delegate void HiddenMasterEditorEventHandler(object sender, System.EventArgs e);
    
        public delegate void HiddenDetailEditorEventHandler(object sender, System.EventArgs e);
    
        public delegate void ProcessCurrentMasterRecordEventHandler(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e);
    
        public delegate void ProcessCurrentDetailRecordEventHandler(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e, int index);
    
        public delegate void DeleteRowEventHandler(System.Data.DataRow row, System.ComponentModel.CancelEventArgs e);
    
        public delegate void MasterCellValueChangedEventHandler(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e);
    
        public delegate void DetailCellValueChangedEventHandler(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e);
    
        public delegate void MasterCustomColumnDisplayTextEventHandler(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e);
    
        public delegate void DetailCustomColumnDisplayTextEventHandler(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e);
    
        public delegate void MasterRowCellStyleEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e);
    
        public delegate void DetailRowCellStyleEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e);
    
        public delegate void MasterRowStyleEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e);
    
        public delegate void DetailRowStyleEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e);
    
        public delegate void MasterCustomRowCellEditForEditingEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e);
    
        public delegate void DetailCustomRowCellEditForEditingEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e);
    
        public delegate void DetailRowClickEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e);
    
        public delegate void MasterRowClickEventHandler(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e);
    
        public delegate void AfterViewRegisteredEventHandler(object sender, DevExpress.XtraGrid.ViewOperationEventArgs e);
    
        public delegate void AfterLoadEventHandler(object sender, System.EventArgs e);
    
        public delegate void MainContextMenuBeforePopupEventHandler(object sender, System.EventArgs e);
    
        #endregion
    
        public System.Data.DataView editorView = null;


        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit timeEdit = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemCalcEdit calcEdit = null;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memoEdit = null;
        private DevExpress.Utils.FormatType formatType;

        /// <summary>
        /// Read form control list and masterquery for access right
        /// </summary>
        public CybeVel.CommonExt.MetaQueryAccess DetailAccess = null;

        public bool LoadWithChilds = true;

        public DevExpress.XtraGrid.GridControl GridControl1;
        public DevExpress.XtraGrid.Views.Grid.GridView GridView1;
        internal DevExpress.XtraGrid.Views.Layout.LayoutView LayoutView1;
        internal DevExpress.XtraGrid.Views.Layout.LayoutViewCard LayoutViewCard1;

        private System.ComponentModel.Container components = null;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (this.timeEdit != null)
                this.timeEdit.Dispose();

            if (this.calcEdit != null)
                this.calcEdit.Dispose();

            if (this.memoEdit != null)
                this.memoEdit.Dispose();

            this.GridControl1.EmbeddedNavigator.ButtonClick -= this.GridControl1_EmbeddedNavigator_ButtonClick;

            if (this.PL != null)
                this.PL.Dispose();

            if (this.Dataset != null)
                this.Dataset.Dispose();

            if (this.MetaDataTable != null)
                this.MetaDataTable.Dispose();

            if (this.DetailView != null)
                this.DetailView.Dispose();

            if (this.GridView1 != null)
                this.GridView1.Dispose();

            if (this.GridControl1 != null)
                this.GridControl1.Dispose();

            this.PL = null;
            this.Dataset = null;
            this.MetaDataTable = null;
            this.GridView1 = null;
            this.GridControl1 = null;

            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.GridControl1 = new DevExpress.XtraGrid.GridControl();
            this.LayoutView1 = new DevExpress.XtraGrid.Views.Layout.LayoutView();
            this.LayoutViewCard1 = new DevExpress.XtraGrid.Views.Layout.LayoutViewCard();
            this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewCard1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // GridControl1
            // 
            this.GridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridControl1.EmbeddedNavigator.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridControl1.EmbeddedNavigator.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.GridControl1.EmbeddedNavigator.Appearance.Options.UseFont = true;
            this.GridControl1.EmbeddedNavigator.Appearance.Options.UseForeColor = true;
            this.GridControl1.Location = new System.Drawing.Point(0, 0);
            this.GridControl1.LookAndFeel.SkinName = "Blue";
            this.GridControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControl1.MainView = this.LayoutView1;
            this.GridControl1.Name = "GridControl1";
            this.GridControl1.Size = new System.Drawing.Size(975, 712);
            this.GridControl1.TabIndex = 0;
            this.GridControl1.UseEmbeddedNavigator = true;
            this.GridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LayoutView1,
            this.GridView1});
            this.GridControl1.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.GridControl1_FocusedViewChanged);
            this.GridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.GridControl1_KeyUp);
            this.GridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.GridControl1_MouseClick);
            this.GridControl1.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.GridControl1_ProcessGridKey);
            this.GridControl1.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.GridControl1_ViewRegistered);
            // 
            // LayoutView1
            // 
            this.LayoutView1.CardMinSize = new System.Drawing.Size(1012, 525);
            this.LayoutView1.GridControl = this.GridControl1;
            this.LayoutView1.Name = "LayoutView1";
            this.LayoutView1.OptionsBehavior.AllowRuntimeCustomization = false;
            this.LayoutView1.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            this.LayoutView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.LayoutView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.LayoutView1.OptionsSelection.MultiSelect = true;
            this.LayoutView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.LayoutView1.TemplateCard = this.LayoutViewCard1;
            this.LayoutView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridView1_CellValueChanged);
            this.LayoutView1.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridView1_InitNewRow);
            // 
            // LayoutViewCard1
            // 
            this.LayoutViewCard1.CustomizationFormText = "TemplateCard";
            this.LayoutViewCard1.ExpandButtonLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.LayoutViewCard1.Name = "LayoutViewCard1";
            this.LayoutViewCard1.OptionsItemText.TextToControlDistance = 5;
            this.LayoutViewCard1.Text = "TemplateCard";
            // 
            // GridView1
            // 
            this.GridView1.GridControl = this.GridControl1;
            this.GridView1.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
            this.GridView1.OptionsDetail.AllowExpandEmptyDetails = true;
            this.GridView1.OptionsDetail.AllowOnlyOneMasterRowExpanded = true;
            this.GridView1.OptionsDetail.EnableDetailToolTip = true;
            this.GridView1.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.VisualAndText;
            this.GridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.GridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.GridView1.OptionsSelection.MultiSelect = true;
            this.GridView1.OptionsView.ColumnAutoWidth = false;
            this.GridView1.OptionsView.RowAutoHeight = true;
            this.GridView1.OptionsView.ShowAutoFilterRow = true;
            this.GridView1.OptionsView.ShowChildrenInGroupPanel = true;
            this.GridView1.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.GridView1.ShownEditor += new System.EventHandler(this.GridView1_ShownEditor);
            this.GridView1.HiddenEditor += new System.EventHandler(this.GridView1_HiddenEditor);
            this.GridView1.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.GridView1_InvalidRowException);
            this.GridView1.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.GridView1_ValidateRow);
            this.GridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.GridView1_RowCellStyle);
            this.GridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView1_CustomColumnDisplayText);
            this.GridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridView1_FocusedRowChanged);
            this.GridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.GridView1_RowStyle);
            this.GridView1.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView1_CustomRowCellEditForEditing);
            this.GridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.GridView1_RowClick);
            // 
            // GridLayoutPL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GridControl1);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "GridLayoutPL";
            this.Size = new System.Drawing.Size(975, 712);
            this.Load += new System.EventHandler(this.GridExtPL_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutViewCard1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
