using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace CybeVel.WinFormExt.LoginForms
{
    public partial class OptionsForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.chkEncrypt = new DevExpress.XtraEditors.CheckEdit();
            this.LabelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.spinExecuteTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.spinConnectionTimeout = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncrypt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExecuteTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinConnectionTimeout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(218, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(126, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(12, 140);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(97, 23);
            this.btnReset.TabIndex = 27;
            this.btnReset.Text = "Reset to defaults";
            // 
            // chkEncrypt
            // 
            this.chkEncrypt.Location = new System.Drawing.Point(8, 81);
            this.chkEncrypt.Name = "chkEncrypt";
            this.chkEncrypt.Properties.Caption = "Encrypt connection";
            this.chkEncrypt.Size = new System.Drawing.Size(126, 19);
            this.chkEncrypt.TabIndex = 26;
            // 
            // LabelControl4
            // 
            this.LabelControl4.Location = new System.Drawing.Point(230, 48);
            this.LabelControl4.Name = "LabelControl4";
            this.LabelControl4.Size = new System.Drawing.Size(39, 13);
            this.LabelControl4.TabIndex = 25;
            this.LabelControl4.Text = "seconds";
            // 
            // LabelControl3
            // 
            this.LabelControl3.Location = new System.Drawing.Point(230, 22);
            this.LabelControl3.Name = "LabelControl3";
            this.LabelControl3.Size = new System.Drawing.Size(39, 13);
            this.LabelControl3.TabIndex = 24;
            this.LabelControl3.Text = "seconds";
            // 
            // LabelControl2
            // 
            this.LabelControl2.Location = new System.Drawing.Point(12, 48);
            this.LabelControl2.Name = "LabelControl2";
            this.LabelControl2.Size = new System.Drawing.Size(93, 13);
            this.LabelControl2.TabIndex = 23;
            this.LabelControl2.Text = "Execution timeout: ";
            // 
            // LabelControl1
            // 
            this.LabelControl1.Location = new System.Drawing.Point(12, 22);
            this.LabelControl1.Name = "LabelControl1";
            this.LabelControl1.Size = new System.Drawing.Size(100, 13);
            this.LabelControl1.TabIndex = 22;
            this.LabelControl1.Text = "Connection timeout: ";
            // 
            // spinExecuteTimeout
            // 
            this.spinExecuteTimeout.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinExecuteTimeout.Location = new System.Drawing.Point(140, 45);
            this.spinExecuteTimeout.Name = "spinExecuteTimeout";
            this.spinExecuteTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinExecuteTimeout.Size = new System.Drawing.Size(84, 20);
            this.spinExecuteTimeout.TabIndex = 21;
            // 
            // spinConnectionTimeout
            // 
            this.spinConnectionTimeout.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.spinConnectionTimeout.Location = new System.Drawing.Point(140, 19);
            this.spinConnectionTimeout.Name = "spinConnectionTimeout";
            this.spinConnectionTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinConnectionTimeout.Size = new System.Drawing.Size(84, 20);
            this.spinConnectionTimeout.TabIndex = 20;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 210);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.chkEncrypt);
            this.Controls.Add(this.LabelControl4);
            this.Controls.Add(this.LabelControl3);
            this.Controls.Add(this.LabelControl2);
            this.Controls.Add(this.LabelControl1);
            this.Controls.Add(this.spinExecuteTimeout);
            this.Controls.Add(this.spinConnectionTimeout);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.TouchScaleFactor = 3F;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "OptionsForm";
            this.Text = "OptionsForm";
            ((System.ComponentModel.ISupportInitialize)(this.chkEncrypt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinExecuteTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinConnectionTimeout.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal DevExpress.XtraEditors.SimpleButton btnCancel;
        internal DevExpress.XtraEditors.SimpleButton btnOK;
        internal DevExpress.XtraEditors.SimpleButton btnReset;
        internal DevExpress.XtraEditors.CheckEdit chkEncrypt;
        internal DevExpress.XtraEditors.LabelControl LabelControl4;
        internal DevExpress.XtraEditors.LabelControl LabelControl3;
        internal DevExpress.XtraEditors.LabelControl LabelControl2;
        internal DevExpress.XtraEditors.LabelControl LabelControl1;
        internal DevExpress.XtraEditors.SpinEdit spinExecuteTimeout;
        internal DevExpress.XtraEditors.SpinEdit spinConnectionTimeout;
    }
}
