/*
 * Hosts a rich text editor with spell checking as a user control. Callers read or replace the
 * document through the HTMLText and RTFText properties, which pass straight through to
 * RichEditControl1. On Load, the spell checker's culture is taken from the application options and
 * the checker is attached to the editor, then RTF becomes the default save format. Before the
 * spelling dialog opens, a message box shows the active culture name. Dispose releases the
 * component container.
 */
using CybeVel.CommonExt.Base;
using CybeVel.WinFormExt.Forms;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// 富文本控件
    /// </summary>
    public partial class RichTextEditExtCtrl: DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public RichTextEditExtCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// HTML内容(内部专用)
        /// </summary>
        public string HTMLText
        {
            // Each get exports the editor's current document as HTML, and each set replaces the
            // whole document with the parsed value.
            get { return this.RichEditControl1.HtmlText; }
            set { this.RichEditControl1.HtmlText = value; }
        }

        /// <summary>
        /// RTF内容
        /// </summary>
        public string RTFText
        {
            // Works like HTMLText but in RTF, so both properties read and write the same
            // underlying document.
            get { return this.RichEditControl1.RtfText; }
            set { this.RichEditControl1.RtfText = value; }
        }

        #region RichTextEdit控件事件

        /// <summary>
        /// 窗体加载时的事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void RichTextEditExtCtrl_Load(object sender, EventArgs e)
        {
            // Culture and checker wiring happen here rather than in the constructor, so they use
            // the application options as they stand when the control loads.
            this.LoadDictionaries();
            // Saves default to RTF, matching the RTFText property.
            this.RichEditControl1.Options.DocumentSaveOptions.CurrentFormat = DevExpress.XtraRichEdit.DocumentFormat.Rtf;
        }

        #endregion

        #region 拼写检查

        /// <summary>
        /// 加载语言字典库
        /// </summary>
        private void LoadDictionaries()
        {
            this.SpellCheckerText.Culture = CultureInfo.InvariantCulture; 
            // This replaces the invariant culture set just above. A culture name such as "en-US"
            // works, but an unknown name throws CultureNotFoundException and a null one throws
            // ArgumentNullException, which ends Load before the checker is attached.
            this.SpellCheckerText.Culture = new CultureInfo(AppManager.ApplicationOption.Culture);
            // Attaching the checker after its culture is set means the editor checks against that
            // culture's dictionaries.
            this.RichEditControl1.SpellChecker = SpellCheckerText;
        }


        /// <summary>
        /// 操作前 加载字典库事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void SpellCheckerText_BeforeLoadDictionaries(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// 拼写检查完成后显示的消息对话框事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void SpellCheckerText_SpellingFormShowing(object sender, DevExpress.XtraSpellChecker.SpellingFormShowingEventArgs e)
        {
            // Shows the culture name, for example "en-US", with only an OK button.
            MessageWindow.ShowMessage(this.SpellCheckerText.Culture.ToString(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
        }


        /// <summary>
        /// 异常处理事件
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void SpellCheckerText_UnhandledException(object sender, DevExpress.XtraSpellChecker.SpellCheckerUnhandledExceptionEventArgs e)
        {

        }

        /// <summary>
        /// 检查错误时产生建议
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void SpellCheckerText_PrepareSuggestions(object sender, DevExpress.XtraSpellChecker.PrepareSuggestionsEventArgs e)
        {

        }

        /// <summary>
        /// 检查后
        /// </summary>
        /// <param name="sender">事件发送对象</param>
        /// <param name="e">事件参数</param>
        public void SpellCheckerText_AfterCheckWord(object sender, DevExpress.XtraSpellChecker.AfterCheckWordEventArgs e)
        {

        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // When called from a finalizer, disposing is false and managed components are left
            // alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
