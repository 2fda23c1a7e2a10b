/*
 * Provides a one-line button editor whose button opens a modal rich-text editing dialog and stores
 * the dialog's RTF text back as the editor's value. The static constructor registers the
 * RepositoryItemButtonRichTextEditExt editor type. EditorTypeName names that same type, and the
 * Properties property exposes it. A button click runs ShowPopupForm, which copies the current
 * value into the form and writes it back only when the dialog returns OK. Any exception is
 * reported through MessageWindow instead of being thrown.
 */
using CybeVel.WinFormExt.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using System;
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Button模式的小型富文本控件
    /// 像单行文本编辑器一样占用一行，用于小块的文本信息显示、修改，不支持不同颜色的文字同时显示、滚动条等功能。
    /// 目前先实现简单的功能，仅给常规格式生成的典型摘要信息使用，通过自定制绘图来简便实现。
    /// </summary>
    public class ButtonCodeEditExt : ButtonEdit, IDisposable
    {
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
        }

        #region public 公共属性
        /// <summary>
        /// A static constructor runs once, before the first instance is created or any static
        /// member is used, so the editor type is registered before any control asks for it.
        /// </summary>
        static ButtonCodeEditExt()
        {
            RepositoryItemButtonRichTextEditExt.Register();
        }

        /// <summary>
        /// 缺省构造函数
        /// </summary>
        public ButtonCodeEditExt()
        {

        }

        /// <summary>
        /// 编辑器类型名称
        /// </summary>
        public override string EditorTypeName
        {
            // This string has to match the editor name used at registration so that the matching
            // repository item is created for this control.
            get { return "RepositoryItemButtonRichTextEditExt"; }
        }

        /// <summary>
        /// EditValue调用Properties的相关属性
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(
            System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonRichTextEditExt Properties
        {
            get
            {
                // The "as" cast yields null, not an exception, if the base properties are some
                // other repository item type.
                return base.Properties as RepositoryItemButtonRichTextEditExt;
            }
        }

        #endregion

        #region public 公共方法

        /// <summary>
        /// 点击按钮时打开RichTextBox编辑窗口
        /// </summary>
        /// <param name="buttonInfo">被点击的按钮信息</param>
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            // The dialog is modal, so the base click handling runs only after the dialog has
            // closed and any new value has been set.
            ShowPopupForm();
            base.OnClickButton(buttonInfo);
        }

        #endregion

        #region protected 保护方法
        /// <summary>
        /// 打开编辑界面
        /// </summary>
        protected virtual void ShowPopupForm()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                using (RichTextEditExtForm form = new RichTextEditExtForm())
                {
                    // A null value leaves the form's text as it is; otherwise the value is passed
                    // as a string.
                    if (EditValue != null)
                    {
                        form.RTFText = EditValue.ToString();
                    }
                    form.StartPosition = FormStartPosition.CenterParent;
                    // The wait cursor covers only the form's creation; it is reset before the
                    // dialog opens, and the finally block resets it again if an exception is
                    // thrown first.
                    Cursor = Cursors.Default;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // Only OK writes back; Cancel or closing the dialog keeps the old value.
                        EditValue = form.RTFText;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageWindow.ShowMessage(exp, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
