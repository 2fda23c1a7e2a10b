using System.Linq;

namespace CybeVel.WinFormExt
{
    public class Etiquette : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Etiquette));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtNoSequence = new DevExpress.XtraEditors.TextEdit();
            this.txtNbCopie = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize) this.txtNoSequence.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) this.txtNbCopie.Properties).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.LookAndFeel.SkinName = "Blue";
            this.btnCancel.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.LookAndFeel.SkinName = "Blue";
            this.btnOK.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOK.Name = "btnOK";
            // 
            // LabelControl1
            // 
            resources.ApplyResources(this.LabelControl1, "LabelControl1");
            this.LabelControl1.Name = "LabelControl1";
            // 
            // LabelControl2
            // 
            resources.ApplyResources(this.LabelControl2, "LabelControl2");
            this.LabelControl2.Name = "LabelControl2";
            // 
            // txtNoSequence
            // 
            resources.ApplyResources(this.txtNoSequence, "txtNoSequence");
            this.txtNoSequence.Name = "txtNoSequence";
            // 
            // txtNbCopie
            // 
            resources.ApplyResources(this.txtNbCopie, "txtNbCopie");
            this.txtNbCopie.Name = "txtNbCopie";
            this.txtNbCopie.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNbCopie.Properties.EditFormat.FormatString = "n0";
            this.txtNbCopie.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtNbCopie.Properties.EditValueChangedDelay = ((short) (1));
            this.txtNbCopie.Properties.Mask.EditMask = resources.GetString("txtNbCopie.Properties.Mask.EditMask");
            this.txtNbCopie.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType) (resources.GetObject("txtNbCopie.Properties.Mask.MaskType")));
            this.txtNbCopie.Properties.Mask.UseMaskAsDisplayFormat = System.Convert.ToBoolean(resources.GetObject("txtNbCopie.Properties.Mask.UseMaskAsDisplayFormat"));
            this.txtNbCopie.Properties.MaxLength = 3;
            this.txtNbCopie.Properties.ValidateOnEnterKey = true;
            // 
            // Etiquette
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtNbCopie);
            this.Controls.Add(this.txtNoSequence);
            this.Controls.Add(this.LabelControl2);
            this.Controls.Add(this.LabelControl1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Etiquette";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize) this.txtNoSequence.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) this.txtNbCopie.Properties).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal DevExpress.XtraEditors.SimpleButton btnCancel;
        internal DevExpress.XtraEditors.SimpleButton btnOK;
        internal DevExpress.XtraEditors.LabelControl LabelControl1;
        internal DevExpress.XtraEditors.LabelControl LabelControl2;
        internal DevExpress.XtraEditors.TextEdit txtNoSequence;
        internal DevExpress.XtraEditors.TextEdit txtNbCopie;
        public Etiquette()
        {
            InitializeComponent();
        }

        #endregion

        public string NoSequence => txtNoSequence.Text;

        public int NbCopie
        {
            get
            {
                if (!string.IsNullOrEmpty(txtNbCopie.Text) && txtNbCopie.Text.All(char.IsNumber))
                {
                    return int.Parse(txtNbCopie.Text);
                }
                return 1;
            }
        }
    }
}
