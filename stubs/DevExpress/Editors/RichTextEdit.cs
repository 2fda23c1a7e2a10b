// Stand-in for DevExpress XtraEditors rich text editor (not served here): RichTextEdit is a
// WinForms RichTextBox whose EditValue is the document in Properties.DocumentFormat (RTF or text).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Export;
using DevExpress.XtraRichEdit.Import;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRichTextEdit : RepositoryItem
    {
        public DocumentFormat DocumentFormat { get; set; } = DocumentFormat.Rtf;
        public RichEditDocumentExportOptions OptionsExport { get; } = new RichEditDocumentExportOptions();
        public RichEditDocumentImportOptions OptionsImport { get; } = new RichEditDocumentImportOptions();
        public int MaxHeight { get; set; }
        public override string GetDisplayText(object editValue) { return new ViewInfo.RichTextEditViewInfo(this) { EditValue = editValue }.PlainText; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemRichTextEdit r)
            {
                DocumentFormat = r.DocumentFormat; MaxHeight = r.MaxHeight;
                OptionsExport.CopyFrom(r.OptionsExport); OptionsImport.CopyFrom(r.OptionsImport);
            }
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class RichTextEdit : BaseEdit
    {
        readonly RichTextBox box = new RichTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
        bool loading;
        public RichTextEdit()
        {
            Controls.Add(box);
            box.Leave += (s, e) => Commit();
            box.KeyDown += (s, e) => OnKeyDown(e);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRichTextEdit Properties { get { return base.Properties as RepositoryItemRichTextEdit; } }
        void Commit()
        {
            if (loading) return;
            EditValue = Properties.DocumentFormat == DocumentFormat.Rtf ? box.Rtf : box.Text;
        }
        protected override void UpdateDisplay()
        {
            loading = true;
            try
            {
                string s = EditValue == null || EditValue == DBNull.Value ? "" : EditValue.ToString();
                if (s.TrimStart().StartsWith("{\\rtf")) { try { box.Rtf = s; } catch (ArgumentException) { box.Text = s; } }
                else box.Text = s;
                box.ReadOnly = Properties.ReadOnly;
            }
            finally { loading = false; }
            base.UpdateDisplay();
        }
    }
}
