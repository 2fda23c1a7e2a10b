using System;
using System.Data;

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

        /// <summary>The list shown; new list values belong to it.</summary>
        public Guid ListID_FK { get; set; }

        /// <summary>A new list value belongs to the list shown; a new user right grants nothing until it is ticked.</summary>
        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            if (row.Table == MetaDataTable)
            {
                row["ListID_FK"] = ListID_FK;
                return;
            }
            NoRights(row);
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

        /// <summary>
        /// Adds or updates the list values and rights of a file written by ExportListValuesGCCTS;
        /// false when the file held none to write.
        /// </summary>
        public static bool ImportListValuesGCCTS(string fileName)
        {
            using (ListValues_PL pl = new ListValues_PL(GCCTSQuery))
            {
                return ImportFromFile(pl, fileName) > 0;
            }
        }
    }
}
