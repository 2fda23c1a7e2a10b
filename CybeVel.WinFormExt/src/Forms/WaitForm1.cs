/*
 * Borderless wait form with a bold caption label above a description label, which start as "Please
 * Wait" and "Loading ...". Each override passes the new text to the base WaitForm and then writes
 * it into its own label.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CybeVel.WinFormExt.Forms
{
    /// <summary>
    /// The wait form shown through SplashScreenManager.ShowForm(typeof(WaitForm1)) during long
    /// loads and saves: a caption and a description line, which SetWaitFormCaption and
    /// SetWaitFormDescription replace.
    /// </summary>
    public partial class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        public WaitForm1()
        {
            InitializeComponent();
        }

        public override void SetCaption(string caption)
        {
            base.SetCaption(caption);
            labelCaption.Text = caption;
        }

        public override void SetDescription(string description)
        {
            base.SetDescription(description);
            labelDescription.Text = description;
        }

        /// <summary>
        /// The labels are 222 wide at x 12 in a 246-wide client area, so each has a 12-pixel margin
        /// on both sides.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelCaption = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // labelCaption
            //
            this.labelCaption.Font = new System.Drawing.Font(SystemFonts.DefaultFont, FontStyle.Bold);
            this.labelCaption.Location = new System.Drawing.Point(12, 12);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(222, 18);
            this.labelCaption.TabIndex = 0;
            this.labelCaption.Text = "Please Wait";
            //
            // labelDescription
            //
            this.labelDescription.Location = new System.Drawing.Point(12, 36);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(222, 18);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Loading ...";
            //
            // WaitForm1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 66);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelCaption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitForm1";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Form1";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelCaption;
        private System.Windows.Forms.Label labelDescription;
    }
}
