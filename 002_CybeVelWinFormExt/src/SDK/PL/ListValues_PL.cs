using System;

namespace SystemBOXSDK.PL.CoreSDK
{
    /// <summary>
    /// PL of the list values (GCCTS: group, category, class, type, status) with the users' rights
    /// on each value as child rows.
    /// </summary>
    public class ListValues_PL : PLBase
    {
        private const string GCCTSQuery = "SecurityGCCTSListValues";

        public ListValues_PL(string queryName) : base(queryName)
        {
        }

        /// <summary>Copies one list value and its user rights to the master database.</summary>
        public static bool ExportListValuesGCCTSToMaster(Guid listValueID)
        {
            return ExportToMaster(() => new ListValues_PL(GCCTSQuery), listValueID);
        }

        /// <summary>Writes one list value and its user rights to an XML file.</summary>
        public static bool ExportListValuesGCCTS(string fileName, Guid listValueID)
        {
            return ExportToFile(new ListValues_PL(GCCTSQuery), listValueID, fileName);
        }

        /// <summary>Adds or updates the list values and rights of a file written by ExportListValuesGCCTS.</summary>
        public static bool ImportListValuesGCCTS(string fileName)
        {
            using (ListValues_PL pl = new ListValues_PL(GCCTSQuery))
            {
                ImportFromFile(pl, fileName);
            }
            return true;
        }
    }
}
