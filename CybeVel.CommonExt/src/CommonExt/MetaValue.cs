using System;
using CybeVel.CommonExt.Base;
using Microsoft.Data.SqlClient;

namespace CybeVel.CommonExt
{
    /// <summary>
    /// One row of the MetaValue table: a system value found by its code (ValueID) or by its id.
    /// Rows are read by AppManager.GetMetaValue, which returns null when no row matches.
    /// </summary>
    public class MetaValue
    {
        private const string SelectMetaValue = "SELECT [MetaValueID],[ValueID],[Value],[ValueDescr_ALT],[ValueDescr_PRM],[Notes],[SystemRecord] FROM [dbo].[MetaValue] WHERE ";

        public Guid MetaValueID { get; set; }
        public string ValueID { get; set; }
        public string Value { get; set; }
        public string ValueDescr_ALT { get; set; }
        public string ValueDescr_PRM { get; set; }
        public string Notes { get; set; }
        public bool SystemRecord { get; set; }

        public static MetaValue GetMetaValueByCode(string code)
        {
            return AppManager.GetMetaValue(SelectMetaValue + "[ValueID] = @ValueID", new SqlParameter("@ValueID", (object)code ?? DBNull.Value));
        }

        public static MetaValue GetMetaValueById(Guid id)
        {
            return AppManager.GetMetaValue(SelectMetaValue + "[MetaValueID] = @MetaValueID", new SqlParameter("@MetaValueID", id));
        }
    }
}
