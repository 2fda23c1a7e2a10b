/*
 * A DevExpress ButtonEdit whose button opens a modal rich-text editor dialog and stores the RTF
 * the dialog returns as its EditValue. The static constructor registers the matching repository
 * item, so the editor type name resolves to this editor, its view info and its painter. A button
 * click runs ShowPopupForm before the base click handling. The dialog is seeded with the current
 * value, and the value is written back only when the dialog closes with OK. Any exception is shown
 * through MessageWindow, and the cursor is restored in every case.
 */
using CybeVel.WinFormExt.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Extensions;
using DevExpress.Utils.Text.Internal;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    public class ButtonRichTextEditExt : DevExpress.XtraEditors.ButtonEdit, IDisposable
    {
        public ButtonRichTextEditExt()
        { }
        static ButtonRichTextEditExt()
        {
            // Runs once, before the type is first used, so the registration exists before any
            // instance asks for its repository item by name.
            RepositoryItemButtonRichTextEditExt.Register();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
           
        }
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
           
        }

        public override string EditorTypeName
        {
            get
            {
                // Must equal RepositoryItemButtonRichTextEditExt.EditorName, which is the name the
                // registered EditorClassInfo is looked up by.
                return "RepositoryItemButtonRichTextEditExt";
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonRichTextEditExt Properties
        {
            get
            {
                // The as cast yields null if the underlying properties object is not this
                // repository item type.
                return base.Properties as RepositoryItemButtonRichTextEditExt;
            }
        }

        protected override void OnClickButton(DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs buttonInfo)
        {
            // The dialog is modal, so base.OnClickButton runs only after the popup has closed.
            ShowPopupForm();
            base.OnClickButton(buttonInfo);
           
        }
        protected virtual void ShowPopupForm()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                 using(RichTextEditExtForm popup = new RichTextEditExtForm())
                {
                    if (this.EditValue != null)
                    {
                        // The same string is given as both HTML and RTF text; a null EditValue
                        // leaves the popup's own defaults.
                        popup.HTMLText = this.EditValue.ToString();
                        popup.RTFText = this.EditValue.ToString();
                    }
                    popup.StartPosition = FormStartPosition.CenterParent;
                    // The wait cursor is reset before ShowDialog because ShowDialog blocks until
                    // the dialog is closed.
                    this.Cursor = Cursors.Default;
                    if (popup.ShowDialog() == DialogResult.OK)
                    {
                        // Only the RTF text is stored back; Cancel or any other result leaves
                        // EditValue unchanged.
                        this.EditValue = popup.RTFText;
                    }
                }
               
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
                // Also restores the cursor when an exception is thrown before the reset inside the
                // using block.
                this.Cursor = Cursors.Default;
            }
        }

    }
}
