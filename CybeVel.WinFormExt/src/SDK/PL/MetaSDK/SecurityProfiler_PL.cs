using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;

namespace SystemBOXSDK.PL.MetaSDK
{
    /// <summary>
    /// Builds the security profile of a user from the database and hands it to the session
    /// (AppManager's access tables, which every secured screen reads), and writes it to the
    /// user's encrypted profile files. The profile holds six tables:
    /// UserColumnSecurity (AppManager.MetaColumnAccess), DataFieldSecurity (DataFieldAccess),
    /// DataSubjectSecurity (DataSubjectAccess), SiteSecurity and SocietySecurity (SiteAccessList and
    /// SocietyAccessList) and GroupListSecurity (GroupListAccess).
    /// </summary>
    public static class SecurityProfiler_PL
    {
        private const string UserColumnSecurity = "UserColumnSecurity";
        private const string DataFieldSecurity = "DataFieldSecurity";
        private const string DataSubjectSecurity = "DataSubjectSecurity";
        private const string SiteSecurity = "SiteSecurity";
        private const string SocietySecurity = "SocietySecurity";
        private const string GroupListSecurity = "GroupListSecurity";

        private static readonly string[] Rights = { IdRepository.ALLOWCREATE, IdRepository.ALLOWREAD, IdRepository.ALLOWUPDATE, IdRepository.ALLOWDELETE };

        /// <summary>The last generated profile, one table per kind.</summary>
        public static DataSet SecurityProfileDS { get; private set; } = new DataSet("SecurityProfile");

        /// <summary>
        /// Reads the whole profile of the user (texts in the given language) and makes it the
        /// session's access tables.
        /// </summary>
        public static void GenerateAllSecurity(Guid? userId, Guid languageId)
        {
            DataSet profile = new DataSet("SecurityProfile");
            using (SqlConnection connection = new SqlConnection(AppManager.ConnectionString))
            {
                connection.Open();
                profile.Tables.Add(Read(connection, "ssp_SecurityUserColumn", UserColumnSecurity, userId, languageId));
                profile.Tables.Add(ToDataFieldSecurity(Read(connection, "ssp_SecurityDataField", DataFieldSecurity, userId, languageId)));
                profile.Tables.Add(Read(connection, "ssp_SecurityDataSubject", DataSubjectSecurity, userId, languageId));
                profile.Tables.Add(Read(connection, "ssp_SecuritySite", SiteSecurity, userId, languageId));
                profile.Tables.Add(Read(connection, "ssp_SecuritySociety", SocietySecurity, userId, languageId));
                profile.Tables.Add(Read(connection, "ssp_SecurityGroupList", GroupListSecurity, userId, languageId));
            }

            SecurityProfileDS = profile;
            AppManager.MetaColumnAccess = profile.Tables[UserColumnSecurity];
            AppManager.DataFieldAccess = profile.Tables[DataFieldSecurity];
            AppManager.DataSubjectAccess = profile.Tables[DataSubjectSecurity];
            AppManager.GroupListAccess = profile.Tables[GroupListSecurity];
            AppManager.SiteAccessList = InList(profile.Tables[SiteSecurity].AsEnumerable(), "SiteID");
            AppManager.SocietyAccessList = InList(profile.Tables[SocietySecurity].AsEnumerable().Where(r => Convert.ToBoolean(r[IdRepository.ALLOWREAD])), "SocietyID_FK");
        }

        /// <summary>
        /// Writes each table of the profile, as DataSet XML with its schema, to its file and
        /// encrypts the file in place.
        /// </summary>
        public static void WriteSecurityProfile(string userColumnSecurityFile, string dataFieldSecurityFile, string dataSubjectSecurityFile, string siteSecurityFile, string societySecurityFile, string groupListSecurityFile)
        {
            Write(UserColumnSecurity, userColumnSecurityFile);
            Write(DataFieldSecurity, dataFieldSecurityFile);
            Write(DataSubjectSecurity, dataSubjectSecurityFile);
            Write(SiteSecurity, siteSecurityFile);
            Write(SocietySecurity, societySecurityFile);
            Write(GroupListSecurity, groupListSecurityFile);
        }

        private static void Write(string tableName, string fileName)
        {
            SecurityProfileDS.Tables[tableName].WriteXml(fileName, XmlWriteMode.WriteSchema);
            FileExt.EncryptTextFileContent(fileName);
        }

        private static DataTable Read(SqlConnection connection, string procedure, string tableName, Guid? userId, Guid languageId)
        {
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = procedure;
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@UserID_FK", (object)userId ?? DBNull.Value);
                command.Parameters.AddWithValue("@LanguageStringID_FK", languageId);
                DataTable table = new DataTable(tableName);
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table;
            }
        }

        /// <summary>
        /// One row per list and right (Type = AllowCreate, AllowRead, AllowUpdate or AllowDelete)
        /// whose InValue is the SQL IN-list of the list values the user holds that right on, as
        /// AppManager.GetGCCTSSecurity returns it.
        /// </summary>
        private static DataTable ToDataFieldSecurity(DataTable userListValues)
        {
            DataTable table = new DataTable(DataFieldSecurity);
            table.Columns.Add("Type", typeof(string));
            table.Columns.Add("ListID", typeof(Guid));
            table.Columns.Add("InValue", typeof(string));
            foreach (var list in userListValues.AsEnumerable().GroupBy(r => (Guid)r["ListID_FK"]))
            {
                foreach (string right in Rights)
                {
                    table.Rows.Add(right, list.Key, InList(list.Where(r => Convert.ToBoolean(r[right])), "ListValueID"));
                }
            }
            return table;
        }

        /// <summary>The distinct values of a column as a SQL IN-list: 'id1','id2'.</summary>
        private static string InList(IEnumerable<DataRow> rows, string column)
        {
            return string.Join(",", rows.Select(r => string.Format("'{0}'", r[column])).Distinct());
        }
    }
}
