/*
 * Hosts a DevExpress rich edit control as a code editor: the constructor installs a custom syntax
 * highlighting service and enables line number display, and the document-loaded handler numbers
 * each line of the first section.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Services;
using System;
using System.Windows.Forms;

namespace CybeVel.WinFormExt.SyntaxHighlightSimple
{
    public partial class CodeEdit : Form
    {
        private System.ComponentModel.IContainer components = null;

        public CodeEdit()
        {
            InitializeComponent();

            MySyntaxHighlightService myService = new MySyntaxHighlightService(richEditControl1);
            // The existing registration is removed first so the custom service is the one the
            // control resolves.
            richEditControl1.RemoveService(typeof(ISyntaxHighlightService));
            richEditControl1.AddService(typeof(ISyntaxHighlightService), myService);

            richEditControl1.ActiveView.AllowDisplayLineNumbers = true;
        }

        public void richEditControl1_DocumentLoaded(object sender, EventArgs e)
        {
            richEditControl1.Document.Unit = DevExpress.Office.DocumentUnit.Inch;
            // Only the first section is configured; Distance is 0.25 inch because the unit was set
            // above.
            Section mainSection = richEditControl1.Document.Sections[0];
            mainSection.LineNumbering.CountBy = 1;
            mainSection.LineNumbering.Start = 1;
            mainSection.LineNumbering.Distance = 0.25F;
            mainSection.LineNumbering.RestartType = LineNumberingRestart.NewSection;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
