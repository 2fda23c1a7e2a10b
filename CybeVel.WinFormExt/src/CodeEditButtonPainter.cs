/*
 * Draws the button editor's text as rich text instead of plain text. For each call to DrawText, a
 * new RichTextEditViewInfo is built from the item's RichEdit, sized to the content rectangle and
 * filled with the display text, and then passed to RichTextEditPainter.DrawRTF.
 */
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;

namespace CybeVel.WinFormExt
{
    public class CodeEditButtonPainter : ButtonEditPainter
    {
        public CodeEditButtonPainter()
            : base()
        {
        }
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            base.DrawContent(info);
        }

        protected override void DrawText(ControlGraphicsInfoArgs info)
        {
            RichTextEditPainter.DrawRTF(GetViewInfo(info), info.Cache);
        }
        /// <summary>
        /// The view info is rebuilt and measured with the current Graphics on every draw, so it
        /// reflects the current bounds and text.
        /// </summary>
        RichTextEditViewInfo GetViewInfo(ControlGraphicsInfoArgs info)
        {
            RepositoryItemButtonRichTextEditExt ri = (info.ViewInfo as
                RichTextButtonEditViewInfo).Item as RepositoryItemButtonRichTextEditExt;
            RichTextEditViewInfo viewInfo = new RichTextEditViewInfo(ri.RichEdit);
            viewInfo.Bounds = info.ViewInfo.ContentRect;
            viewInfo.EditValue = info.ViewInfo.DisplayText;
            viewInfo.CalcViewInfo(info.Graphics);
            return viewInfo;
        }
    }
}
