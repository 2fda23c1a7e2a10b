/*
 * Modal editing dialog whose HTMLText and RTFText properties read and write straight through to
 * the embedded rich text control. Nothing is held by the form itself, so the caller reads the
 * edited text from it after the dialog closes. OK and Cancel close the form through their
 * DialogResult values, and Cancel also answers the Escape key because it is set as CancelButton.
 */
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Dialog that edits a text in a RichTextEditExtCtrl. The caller sets HTMLText or RTFText,
    /// shows it modally and, on OK, reads the edited text back.
    /// </summary>
    public class RichTextEditExtForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        public RichTextEditExtForm()
        {
            InitializeComponent();
        }

        /// <summary>The edited text as HTML (see RichTextEditExtCtrl.HTMLText).</summary>
        public string HTMLText
        {
            get { return this.richTextEditExtCtrl1.HTMLText; }
            set { this.richTextEditExtCtrl1.HTMLText = value; }
        }

        /// <summary>The edited text as RTF (see RichTextEditExtCtrl.RTFText).</summary>
        public string RTFText
        {
            get { return this.richTextEditExtCtrl1.RTFText; }
            set { this.richTextEditExtCtrl1.RTFText = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button panel docks to the bottom at 40 high, and the editor fills the rest: 421 of
        /// the 461-pixel client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.richTextEditExtCtrl1 = new CybeVel.WinFormExt.RichTextEditExtCtrl();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // richTextEditExtCtrl1
            //
            this.richTextEditExtCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextEditExtCtrl1.Location = new System.Drawing.Point(0, 0);
            this.richTextEditExtCtrl1.Name = "richTextEditExtCtrl1";
            this.richTextEditExtCtrl1.Size = new System.Drawing.Size(684, 421);
            this.richTextEditExtCtrl1.TabIndex = 0;
            //
            // panelButtons
            //
            this.panelButtons.Controls.Add(this.btnOK);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(0, 421);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(684, 40);
            this.panelButtons.TabIndex = 1;
            //
            // btnOK
            //
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(516, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(597, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            //
            // RichTextEditExtForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(684, 461);
            this.Controls.Add(this.richTextEditExtCtrl1);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.Name = "RichTextEditExtForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Text";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private CybeVel.WinFormExt.RichTextEditExtCtrl richTextEditExtCtrl1;
        private System.Windows.Forms.Panel panelButtons;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
