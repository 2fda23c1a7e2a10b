using System;
using System.Data;

namespace SystemBOXSDK.PL.MetaSDK
{
    /// <summary>
    /// PL of the security properties of one control (SecurityMenuControl's detail grid).
    /// </summary>
    public class MetaControlProps_PL : PLBase
    {
        private const string ControlPropsQuery = "SecurityControlProps";

        public MetaControlProps_PL(string queryName) : base(queryName)
        {
        }

        /// <summary>The control whose properties are shown; new rows belong to it.</summary>
        public Guid? ControlID_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            // The cast to object lets ?? fall back to DBNull.Value, as a DataRow stores DBNull
            // rather than null; set after base.NewRecord, so it replaces any base value.
            row["ControlID_FK"] = (object)ControlID_FK ?? DBNull.Value;
        }

        public static bool ExportMetaControlProps(string fileName, Guid controlPropID)
        {
            return ExportToFile(new MetaControlProps_PL(ControlPropsQuery), controlPropID, fileName);
        }

        public static bool ExportMetaControlPropsToMaster(Guid controlPropID)
        {
            return ExportToMaster(() => new MetaControlProps_PL(ControlPropsQuery), controlPropID);
        }

        public static bool ImportMetaControlProps(string fileName)
        {
            using (MetaControlProps_PL pl = new MetaControlProps_PL(ControlPropsQuery))
            {
                // A zero or negative result from ImportFromFile reports false.
                return ImportFromFile(pl, fileName) > 0;
            }
        }
    }
}
