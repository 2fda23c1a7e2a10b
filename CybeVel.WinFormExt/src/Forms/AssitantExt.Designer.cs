using System.Windows.Forms;

namespace CybeVel.WinFormExt.Forms
{
    partial class AssitantExt
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        public virtual void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssitantExt));
            this.tabAssistant = new System.Windows.Forms.TabControl();
            this.tpWellcome = new System.Windows.Forms.TabPage();
            this.chkNoWellcome = new DevExpress.XtraEditors.CheckEdit();
            this.tpStep1 = new System.Windows.Forms.TabPage();
            this.tpStep2 = new System.Windows.Forms.TabPage();
            this.tpComplete = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btFinish = new DevExpress.XtraEditors.SimpleButton();
            this.btNext = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new System.Windows.Forms.Button();
            this.btback = new DevExpress.XtraEditors.SimpleButton();
            this.tabAssistant.SuspendLayout();
            this.tpWellcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkNoWellcome.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAssistant
            // 
            this.tabAssistant.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabAssistant.Controls.Add(this.tpWellcome);
            this.tabAssistant.Controls.Add(this.tpStep1);
            this.tabAssistant.Controls.Add(this.tpStep2);
            this.tabAssistant.Controls.Add(this.tpComplete);
            this.tabAssistant.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabAssistant.ItemSize = new System.Drawing.Size(100, 20);
            this.tabAssistant.Location = new System.Drawing.Point(3, 50);
            this.tabAssistant.Multiline = true;
            this.tabAssistant.Name = "tabAssistant";
            this.tabAssistant.SelectedIndex = 0;
            this.tabAssistant.ShowToolTips = true;
            this.tabAssistant.Size = new System.Drawing.Size(755, 451);
            this.tabAssistant.TabIndex = 0;
            this.tabAssistant.TabStop = false;
            this.tabAssistant.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabassistant_DrawItem);
            this.tabAssistant.SelectedIndexChanged += new System.EventHandler(this.tabAssistant_SelectedIndexChanged);
            this.tabAssistant.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabAssistant_Selecting);
            this.tabAssistant.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabAssistant_Selected);
            // 
            // tpWellcome
            // 
            this.tpWellcome.AutoScroll = true;
            this.tpWellcome.BackColor = System.Drawing.Color.DarkGray;
            this.tpWellcome.Controls.Add(this.chkNoWellcome);
            this.tpWellcome.Location = new System.Drawing.Point(4, 24);
            this.tpWellcome.Name = "tpWellcome";
            this.tpWellcome.Padding = new System.Windows.Forms.Padding(3);
            this.tpWellcome.Size = new System.Drawing.Size(747, 423);
            this.tpWellcome.TabIndex = 0;
            this.tpWellcome.Text = "Wellcome";
            this.tpWellcome.Click += new System.EventHandler(this.tpWelcome_Click);
            // 
            // chkNoWellcome
            // 
            this.chkNoWellcome.Location = new System.Drawing.Point(6, 386);
            this.chkNoWellcome.Name = "chkNoWellcome";
            this.chkNoWellcome.Properties.Caption = "Don\'t show this anymore";
            this.chkNoWellcome.Size = new System.Drawing.Size(139, 19);
            this.chkNoWellcome.TabIndex = 97;
            this.chkNoWellcome.TabStop = false;
            // 
            // tpStep1
            // 
            this.tpStep1.AutoScroll = true;
            this.tpStep1.BackColor = System.Drawing.Color.DarkGray;
            this.tpStep1.Location = new System.Drawing.Point(4, 24);
            this.tpStep1.Name = "tpStep1";
            this.tpStep1.Padding = new System.Windows.Forms.Padding(3);
            this.tpStep1.Size = new System.Drawing.Size(747, 423);
            this.tpStep1.TabIndex = 1;
            this.tpStep1.Text = "Step One";
            this.tpStep1.Click += new System.EventHandler(this.tpStep1_Click);
            // 
            // tpStep2
            // 
            this.tpStep2.BackColor = System.Drawing.Color.DarkGray;
            this.tpStep2.Location = new System.Drawing.Point(4, 24);
            this.tpStep2.Name = "tpStep2";
            this.tpStep2.Padding = new System.Windows.Forms.Padding(3);
            this.tpStep2.Size = new System.Drawing.Size(747, 423);
            this.tpStep2.TabIndex = 3;
            this.tpStep2.Text = "Step2";
            this.tpStep2.Click += new System.EventHandler(this.tpStep2_Click);
            // 
            // tpComplete
            // 
            this.tpComplete.BackColor = System.Drawing.Color.DarkGray;
            this.tpComplete.Location = new System.Drawing.Point(4, 24);
            this.tpComplete.Name = "tpComplete";
            this.tpComplete.Padding = new System.Windows.Forms.Padding(3);
            this.tpComplete.Size = new System.Drawing.Size(747, 423);
            this.tpComplete.TabIndex = 2;
            this.tpComplete.Text = "Complet";
            this.tpComplete.Click += new System.EventHandler(this.tpComplet_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.btFinish);
            this.panel1.Controls.Add(this.btNext);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Location = new System.Drawing.Point(7, 503);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(751, 44);
            this.panel1.TabIndex = 1;
            // 
            // btFinish
            // 
            this.btFinish.Appearance.Options.UseBackColor = true;
            this.btFinish.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btFinish.ImageOptions.SvgImage")));
            this.btFinish.Location = new System.Drawing.Point(560, 4);
            this.btFinish.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.btFinish.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btFinish.Name = "btFinish";
            this.btFinish.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btFinish.Size = new System.Drawing.Size(80, 34);
            this.btFinish.TabIndex = 2;
            this.btFinish.Text = "Close";
            this.btFinish.Click += new System.EventHandler(this.btFinish_Click);
            // 
            // btNext
            // 
            this.btNext.Appearance.Options.UseBackColor = true;
            this.btNext.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btNext.ImageOptions.SvgImage")));
            this.btNext.Location = new System.Drawing.Point(474, 3);
            this.btNext.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.btNext.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btNext.Name = "btNext";
            this.btNext.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btNext.Size = new System.Drawing.Size(80, 34);
            this.btNext.TabIndex = 1;
            this.btNext.Text = "Next";
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            this.btNext.Enter += new System.EventHandler(this.btNext_Enter);
            this.btNext.Leave += new System.EventHandler(this.btNext_Leave);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.ForeColor = System.Drawing.Color.Black;
            this.btCancel.Location = new System.Drawing.Point(663, 11);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(77, 23);
            this.btCancel.TabIndex = 99;
            this.btCancel.TabStop = false;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btback
            // 
            this.btback.Appearance.Options.UseBackColor = true;
            this.btback.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btback.ImageOptions.SvgImage")));
            this.btback.Location = new System.Drawing.Point(12, 10);
            this.btback.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.btback.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btback.Name = "btback";
            this.btback.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            this.btback.Size = new System.Drawing.Size(80, 34);
            this.btback.TabIndex = 4;
            this.btback.Text = "Back";
            this.btback.Click += new System.EventHandler(this.btback_Click);
            this.btback.Enter += new System.EventHandler(this.btback_Enter);
            this.btback.Leave += new System.EventHandler(this.btback_Leave);
            // 
            // AssitantExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 555);
            this.Controls.Add(this.btback);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabAssistant);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("AssitantExt.IconOptions.Icon")));
            this.Name = "AssitantExt";
            this.Activated += new System.EventHandler(this.AssitantExt_Activated);
            this.Load += new System.EventHandler(this.AssitantExt_Load);
            this.tabAssistant.ResumeLayout(false);
            this.tpWellcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkNoWellcome.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

     

        #endregion
    }
}
