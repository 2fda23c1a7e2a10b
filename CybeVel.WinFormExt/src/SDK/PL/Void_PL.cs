namespace SystemBOXSDK.PL
{
    /// <summary>
    /// A PL with no logic of its own: loads and saves its meta query as PLBase does.
    /// </summary>
    public class Void_PL : PLBase
    {
        public Void_PL(string queryName) : base(queryName)
        {
        }
    }

    /// <summary>
    /// PL of the spreadsheet entry forms (WBookExt): one row per saved workbook.
    /// </summary>
    public class EntryForm_PL : PLBase
    {
        public EntryForm_PL(string queryName) : base(queryName)
        {
        }
    }
}
