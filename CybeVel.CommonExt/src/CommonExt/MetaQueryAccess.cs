using System;
using System.Data;
using System.Linq;
using CybeVel.CommonExt.Base;

namespace CybeVel.CommonExt
{
    /// <summary>
    /// The current user's rights on a meta query, identified by its control code, read from the
    /// security profile in AppManager.DataSubjectAccess (rows of ControlType "METAQ" whose
    /// Property is AllowCreate, AllowRead, AllowUpdate, AllowDelete or Visible). A right with no
    /// row, or no loaded profile, is not granted. AllowRead is a level: 0 none, 1 the user's own
    /// data, 2 the full module.
    /// </summary>
    public class MetaQueryAccess
    {
        public MetaQueryAccess(string metaQuerieCD)
        {
            AllowCreate = GetValue(metaQuerieCD, IdRepository.ALLOWCREATE) == "1";
            AllowUpdate = GetValue(metaQuerieCD, IdRepository.ALLOWUPDATE) == "1";
            AllowDelete = GetValue(metaQuerieCD, IdRepository.ALLOWDELETE) == "1";
            Visible = GetValue(metaQuerieCD, "Visible") == "1";
            short allowRead;
            short.TryParse(GetValue(metaQuerieCD, IdRepository.ALLOWREAD), out allowRead);
            AllowRead = allowRead;
        }

        public bool AllowCreate { get; set; }
        public short AllowRead { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
        public bool Visible { get; set; }

        private static string GetValue(string metaQuerieCD, string property)
        {
            if (AppManager.DataSubjectAccess == null)
            {
                return null;
            }
            DataRow row = AppManager.DataSubjectAccess.AsEnumerable()
                .FirstOrDefault(oControl => oControl.Field<string>("ControlCD") == metaQuerieCD && oControl.Field<string>("ControlType") == "METAQ" && oControl.Field<string>("Property") == property);
            return row == null ? null : Convert.ToString(row["Value"]);
        }
    }
}
