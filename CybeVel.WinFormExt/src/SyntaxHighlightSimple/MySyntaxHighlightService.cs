using CybeVel.WinFormExt.CodeEdits;
using DevExpress.XtraRichEdit;

namespace CybeVel.WinFormExt.SyntaxHighlightSimple
{
    /// <summary>
    /// The highlighter of CodeEdit: the SQL highlighting of CustomSyntaxHighlightService over the
    /// document of the given control.
    /// </summary>
    public class MySyntaxHighlightService : CustomSyntaxHighlightService
    {
        public MySyntaxHighlightService(RichEditControl control) : base(control.Document)
        {
        }
    }
}
