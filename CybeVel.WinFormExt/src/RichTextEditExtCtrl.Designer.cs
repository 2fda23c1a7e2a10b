namespace CybeVel.WinFormExt
{
    partial class RichTextEditExtCtrl
    {
        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.RichEditControl1 = new DevExpress.XtraRichEdit.RichEditControl();
            this.SpellCheckerText = new DevExpress.XtraSpellChecker.SpellChecker();
            this.SuspendLayout();
            //
            // RichEditControl1
            //
            this.RichEditControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RichEditControl1.Location = new System.Drawing.Point(0, 0);
            this.RichEditControl1.Name = "RichEditControl1";
            this.RichEditControl1.Size = new System.Drawing.Size(600, 400);
            this.RichEditControl1.TabIndex = 0;
            //
            // SpellCheckerText
            //
            this.SpellCheckerText.BeforeLoadDictionaries += new System.EventHandler(this.SpellCheckerText_BeforeLoadDictionaries);
            this.SpellCheckerText.SpellingFormShowing += this.SpellCheckerText_SpellingFormShowing;
            this.SpellCheckerText.UnhandledException += this.SpellCheckerText_UnhandledException;
            this.SpellCheckerText.PrepareSuggestions += this.SpellCheckerText_PrepareSuggestions;
            this.SpellCheckerText.AfterCheckWord += this.SpellCheckerText_AfterCheckWord;
            //
            // RichTextEditExtCtrl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.RichEditControl1);
            this.Name = "RichTextEditExtCtrl";
            this.Size = new System.Drawing.Size(600, 400);
            this.Load += new System.EventHandler(this.RichTextEditExtCtrl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraRichEdit.RichEditControl RichEditControl1;
        private DevExpress.XtraSpellChecker.SpellChecker SpellCheckerText;
    }
}
