/*
 * Lets the button editor report a height that fits its rich-text content, through
 * IHeightAdaptable.
 */
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;

namespace CybeVel.WinFormExt
{
    public class CodeEditButtonViewInfo : ButtonEditViewInfo, IHeightAdaptable
    {
        public CodeEditButtonViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        public int CalcHeight(GraphicsCache cache, int width)
        {
            RepositoryItemButtonRichTextEditExt ri = Item as RepositoryItemButtonRichTextEditExt;
            RichTextEditViewInfo viewInfo = new RichTextEditViewInfo(ri.RichEdit);
            viewInfo.EditValue = EditValue;
            // The height is the rich-text height for the given width plus 6 pixels for borders.
            // For example, content measured at 20 pixels gives 26.
            return viewInfo.CalcHeight(width) + 6; // This is how many pixels will complete the vertical borders of the Editor when drawing it              
        }
    }
}
