using System.Data;
using System.Linq;

namespace CybeVel.CommonExt.Base
{
    /// <summary>
    /// Mono's System.Data.DataSetExtensions throws PlatformNotSupportedException from
    /// DataTableExtensions.AsDataView. Being non-generic, this overload is the one picked for a
    /// filtered row sequence wherever CybeVel.CommonExt.Base is in scope. The view holds copies
    /// of the matching rows, with the columns of their table.
    /// </summary>
    public static class EnumerableRowCollectionExtensions
    {
        public static DataView AsDataView(this EnumerableRowCollection<DataRow> source)
        {
            DataRow[] rows = source.ToArray();
            DataTable table = rows.Length > 0 ? rows[0].Table.Clone() : new DataTable();
            foreach (DataRow row in rows)
            {
                table.ImportRow(row);
            }
            return table.DefaultView;
        }
    }
}
