using System;
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    public class GridFormExtPL : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        public DevExpress.XtraGrid.Views.Grid.GridView DetailView;
        public GridExtPL GridExt1;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridFormExtPL));
            this.GridExt1 = new GridExtPL();
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GridFormExt_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GridFormExt_FormClosing);
            this.Load += new System.EventHandler(this.GridFormExt_Load);
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.btnSave = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);


            this.MenuStrip1.SuspendLayout();
            this.SuspendLayout();



            GridExt1.CtrlName = null;
            GridExt1.DetailView = null;



            // 
            // GridExt1
            // 
            this.GridExt1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GridExt1.ExpandFirstMasterRow = false;
            this.GridExt1.GridContextMenu = null;
            this.GridExt1.Location = new System.Drawing.Point(0, 24);
            this.GridExt1.LookAndFeel.SkinName = "Blue";
            this.GridExt1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridExt1.MainQueryName = null;
            this.GridExt1.PLMetaDataTable = null;
            this.GridExt1.Name = "GridExt1";
            this.GridExt1.PL = null;
            this.GridExt1.SecureGrid = false;
            this.GridExt1.Size = new System.Drawing.Size(1059, 659);
            this.GridExt1.TabIndex = 0;

            CybeVel.CommonExt.Base.ActionOption ActionOption1 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption2 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption5 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption6 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption11 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption14 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption15 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption17 = new CybeVel.CommonExt.Base.ActionOption();
            CybeVel.CommonExt.Base.ActionOption ActionOption18 = new CybeVel.CommonExt.Base.ActionOption();


            ActionOption1.Enabled = true;
            ActionOption1.IndentLevelReference = null;
            ActionOption1.OptionGroup = "GridOption";
            ActionOption1.OptionName = "ACT_00167";
            ActionOption1.OptionTitle = "Refresh Data";

            ActionOption1.ParentActionOption = null;
            ActionOption1.Visible = true;



            ActionOption2.Enabled = true;
            ActionOption2.IndentLevelReference = null;
            ActionOption2.OptionGroup = "GridOption";
            ActionOption2.OptionName = "ACT_00168";
            ActionOption2.OptionTitle = "Export to Excel";

            ActionOption2.ParentActionOption = null;
            ActionOption2.Visible = true;



            ActionOption5.Enabled = true;
            ActionOption5.IndentLevelReference = null;
            ActionOption5.OptionGroup = "GridOption";
            ActionOption5.OptionName = "ACT_00171";
            ActionOption5.OptionTitle = "Form Edit";

            ActionOption5.ParentActionOption = null;
            ActionOption5.Visible = true;



            ActionOption6.Enabled = true;
            ActionOption6.IndentLevelReference = null;
            ActionOption6.OptionGroup = "GridOption";
            ActionOption6.OptionName = "ACT_00178";
            ActionOption6.OptionTitle = "Print";

            ActionOption6.ParentActionOption = null;
            ActionOption6.Visible = true;



            ActionOption11.Enabled = true;
            ActionOption11.IndentLevelReference = null;
            ActionOption11.OptionGroup = "DefaultOption";
            ActionOption11.OptionName = "ACT_00172";
            ActionOption11.OptionTitle = "Save";

            ActionOption11.ParentActionOption = null;
            ActionOption11.Visible = true;



            ActionOption14.Enabled = true;
            ActionOption14.IndentLevelReference = null;
            ActionOption14.OptionGroup = "DefaultOption";
            ActionOption14.OptionName = "ACT_00173";
            ActionOption14.OptionTitle = "Delete";

            ActionOption14.ParentActionOption = null;
            ActionOption14.Visible = true;



            ActionOption15.Enabled = true;
            ActionOption15.IndentLevelReference = null;
            ActionOption15.OptionGroup = "DefaultOption2";
            ActionOption15.OptionName = "ACT_00174";
            ActionOption15.OptionTitle = "Restore to Default Layout";

            ActionOption15.ParentActionOption = null;
            ActionOption15.Visible = true;



            ActionOption17.Enabled = false;
            ActionOption17.IndentLevelReference = null;
            ActionOption17.OptionGroup = "DefaultOptionZ";
            ActionOption17.OptionName = "ACT_00175";
            ActionOption17.OptionTitle = "Zoom In";

            ActionOption17.ParentActionOption = null;
            ActionOption17.Visible = true;



            ActionOption18.Enabled = false;
            ActionOption18.IndentLevelReference = null;
            ActionOption18.OptionGroup = "DefaultOptionZ";
            ActionOption18.OptionName = "ACT_00176";
            ActionOption18.OptionTitle = "Zoom Out";

            ActionOption18.ParentActionOption = null;
            ActionOption18.Visible = true;


            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.btnSave });
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(1059, 24);
            this.MenuStrip1.TabIndex = 1;
            this.MenuStrip1.Text = "MenuStrip1";


            // 
            // btnSave
            // 
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(43, 20);
            this.btnSave.Text = "Save";
            // 
            // GridFormExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(1059, 683);
            this.Controls.Add(this.GridExt1);
            this.Controls.Add(this.MenuStrip1);
            this.MainMenuStrip = this.MenuStrip1;
            this.Name = "GridFormExtPL";
            this.Text = "GridFormExt";

            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem btnSave;

        #endregion

        public GridFormExtPL()
        {
            InitializeComponent();

        }

        private string _DetailViewRelationName;
        private bool _isReadOnlyGrid = false;

        public string DetailViewRelationName
        {
            get
            {
                return _DetailViewRelationName;
            }
            set
            {
                _DetailViewRelationName = value;
            }
        }


        public bool IsReadOnlyGrid
        {
            get
            {
                return _isReadOnlyGrid;
            }
            set
            {
                _isReadOnlyGrid = value;
            }
        }

        public void btnSave_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            GridExt1.SaveCommand();
            this.Cursor = Cursors.Default;
        }

        public void GridFormExt_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Under Mono an MDI child (and GridExt1 with it) is disposed before FormClosed runs.
            if (GridExt1.IsDisposed) { return; }
            GridExt1.GridControl1.Dispose();
            GridExt1.GridView1.Dispose();
            GridExt1.Dispose();
            this.Dispose();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public void GridFormExt_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (GridExt1.Dataset.HasChanges())
            {
                var dlgresult = CybeVel.WinFormExt.Forms.MessageWindow.ShowMessage(
                    "Les données ont été modifiées. Voulez-vous vraiment quitter ?",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
                if (dlgresult != DialogResult.OK)
                {
                    e.Cancel = true;
                }
            }
        }

        public void DetailView_MasterRowExpanding(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventArgs e)
        {
            DetailViewRelationName = DetailView.GetRelationName(e.RowHandle, e.RelationIndex);
            GridExt1.DetailView.CellValueChanged -= GridExt1.DetailView_CellValueChanged;
            GridExt1.DetailView.CellValueChanged += GridExt1.DetailView_CellValueChanged;
            GridExt1.DetailView.InitNewRow -= GridExt1.DetailView_InitNewRow;
            GridExt1.DetailView.InitNewRow += GridExt1.DetailView_InitNewRow;
            GridExt1.DetailView.ShownEditor -= GridExt1.DetailView_ShownEditor;
            GridExt1.DetailView.ShownEditor += GridExt1.DetailView_ShownEditor;
            GridExt1.DetailView.HiddenEditor -= GridExt1.DetailView_HiddenEditor;
            GridExt1.DetailView.HiddenEditor += GridExt1.DetailView_HiddenEditor;
            GridExt1.DetailView.InvalidRowException -= GridExt1.DetailView_InvalidRowException;
            GridExt1.DetailView.InvalidRowException += GridExt1.DetailView_InvalidRowException;
            GridExt1.DetailView.ValidateRow -= GridExt1.DetailView_ValidateRow;
            GridExt1.DetailView.ValidateRow += GridExt1.DetailView_ValidateRow;
            GridExt1.DetailView.RowCellStyle -= GridExt1.DetailView_RowCellStyle;
            GridExt1.DetailView.RowCellStyle += GridExt1.DetailView_RowCellStyle;
            GridExt1.DetailView.CustomColumnDisplayText -= GridExt1.DetailView_CustomColumnDisplayText;
            GridExt1.DetailView.CustomColumnDisplayText += GridExt1.DetailView_CustomColumnDisplayText;
            GridExt1.DetailView.FocusedRowChanged -= GridExt1.DetailView_FocusedRowChanged;
            GridExt1.DetailView.FocusedRowChanged += GridExt1.DetailView_FocusedRowChanged;
            GridExt1.DetailView.RowStyle -= GridExt1.DetailView_RowStyle;
            GridExt1.DetailView.RowStyle += GridExt1.DetailView_RowStyle;
            GridExt1.DetailView.CustomRowCellEditForEditing -= GridExt1.DetailView_CustomRowCellEditForEditing;
            GridExt1.DetailView.CustomRowCellEditForEditing += GridExt1.DetailView_CustomRowCellEditForEditing;
            GridExt1.DetailView.RowClick -= GridExt1.DetailView_RowClick;
            GridExt1.DetailView.RowClick += GridExt1.DetailView_RowClick;
            GridExt1.DetailView.MouseMove -= GridExt1.DetailView_MouseMove;
            GridExt1.DetailView.MouseMove += GridExt1.DetailView_MouseMove;
            GridExt1.DetailView.MouseDown -= GridExt1.DetailView_MouseDown;
            GridExt1.DetailView.MouseDown += GridExt1.DetailView_MouseDown;
            GridExt1.DetailView.RowUpdated -= GridExt1.DetailView_RowUpdated;
            GridExt1.DetailView.RowUpdated += GridExt1.DetailView_RowUpdated;
            GridExt1.DetailView.ShowingPopupEditForm -= GridExt1.DetailView_ShowingPopupEditForm;
            GridExt1.DetailView.ShowingPopupEditForm += GridExt1.DetailView_ShowingPopupEditForm;
            GridExt1.DetailView.MasterRowExpanding -= GridExt1.DetailView_MasterRowExpanding;
            GridExt1.DetailView.MasterRowExpanding += GridExt1.DetailView_MasterRowExpanding;
            GridExt1.DetailView.CustomDrawColumnHeader -= GridExt1.DetailView_CustomDrawColumnHeader;
            GridExt1.DetailView.CustomDrawColumnHeader += GridExt1.DetailView_CustomDrawColumnHeader;
        }

        public void GridFormExt_Load(object sender, System.EventArgs e)
        {
            if (IsReadOnlyGrid)
            {
                MenuStrip1.Visible = false;
                MenuStrip1.Enabled = false;
            }
            else
            {
                MenuStrip1.Visible = true;
                MenuStrip1.Enabled = true;
            }
        }
    }
}
