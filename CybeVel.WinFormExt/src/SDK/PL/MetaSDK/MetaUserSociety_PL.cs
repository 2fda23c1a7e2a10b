using System;
using System.Data;

namespace SystemBOXSDK.PL.MetaSDK
{
    /// <summary>
    /// PL of the users' rights on one society (SecuritySocietyControl's detail grid).
    /// </summary>
    public class MetaUserSociety_PL : PLBase
    {
        public MetaUserSociety_PL(string queryName) : base(queryName)
        {
        }

        /// <summary>The society shown; new rows belong to it.</summary>
        public Guid SocietyID_FK { get; set; }

        public override void NewRecord(DataRow row)
        {
            base.NewRecord(row);
            row["SocietyID_FK"] = SocietyID_FK;
            NoRights(row);
        }
    }
}
