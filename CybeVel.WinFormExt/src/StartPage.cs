/*
 * A form whose client area is filled by a WebBrowser. The aURL property navigates it, and null or
 * empty input shows a blank page.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CybeVel.WinFormExt
{
    public class StartPage : XtraForm
    {
        private string _myurl;
        public WebBrowser WebBrowser1;

        private System.ComponentModel.Container components = null;

        public StartPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty or null input shows a blank page (about:blank). The getter throws if Url is null.
        /// </summary>
        public string aURL
        {
            get
            {
                return WebBrowser1.Url.ToString();
            }
            set
            {
                if(!string.IsNullOrEmpty(value))
                {
                    // Throws UriFormatException if value is neither an absolute URI nor a rooted
                    // file path; a relative path such as "page.html" is rejected.
                    WebBrowser1.Url = new Uri(value);
                }
                else
                {
                    WebBrowser1.Url = new Uri("about:blank");
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            WebBrowser1 = new WebBrowser();
            SuspendLayout();
            // 
            // WebBrowser1
            // 
            WebBrowser1.Dock = DockStyle.Fill;
            WebBrowser1.Location = new System.Drawing.Point(0, 0);
            WebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            WebBrowser1.Name = "WebBrowser1";
            WebBrowser1.Size = new System.Drawing.Size(999, 527);
            WebBrowser1.TabIndex = 0;
            WebBrowser1.Url = new Uri("c:\\helloworld.html");
            // 
            // StartPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(999, 527);
            Controls.Add(WebBrowser1);
            Name = "StartPage";
            Text = "StartPage";
            ResumeLayout(false);
        }
    }
}
