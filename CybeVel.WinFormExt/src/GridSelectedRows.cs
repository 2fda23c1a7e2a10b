using System.Data;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Carried in the Tag of a custom grid menu item: the row the menu was opened on and the
    /// focused row of its parent (master) view, so the item's handler knows its record.
    /// </summary>
    public class GridSelectedRows
    {
        public DataRow CurrentSelectedDataRow { get; set; }

        public DataRow ParentSelectedDataRow { get; set; }
    }
}
