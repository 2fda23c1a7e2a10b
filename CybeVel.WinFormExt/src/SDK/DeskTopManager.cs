using System;
using System.IO;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;

namespace SystemBOXSDK
{
    /// <summary>
    /// Desktop session services: localized meta strings and the local folder that holds the
    /// current user's security profile files (.stbx).
    /// </summary>
    public static class DeskTopManager
    {
        private const string SelectMetaString = "SELECT COALESCE(l.[LocalizedString], s.[DefaultString]) FROM [dbo].[MetaStrings] s LEFT JOIN [dbo].[MetaStringTranslations] l ON l.[StringID_FK] = s.[StringID] AND l.[LanguageStringID_FK] = @LanguageStringID_FK WHERE s.[StringCD] = @StringCD";

        /// <summary>
        /// The text of a meta string (e.g. "MES-000248") in the session language, or its default
        /// text when it has no translation. An unknown code gives the code itself.
        /// </summary>
        public static string GetMetaString(string code)
        {
            using (SqlConnection connection = new SqlConnection(AppManager.ConnectionString))
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = SelectMetaString;
                command.Parameters.AddWithValue("@StringCD", (object)code ?? DBNull.Value);
                command.Parameters.AddWithValue("@LanguageStringID_FK", AppManager.LanguageId);
                connection.Open();
                object text = command.ExecuteScalar();
                return (text == null || text == DBNull.Value) ? code : text.ToString();
            }
        }

        /// <summary>
        /// Local application data folder of the product; created when missing.
        /// </summary>
        public static string ApplicationDataFolder
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CybeVel");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        public static string SecurityFileNameUserColumnSecurity { get { return SecurityFileName("UserColumnSecurity"); } }
        public static string SecurityFileNameDataFieldSecurity { get { return SecurityFileName("DataFieldSecurity"); } }
        public static string SecurityFileNameDataSubjectSecurity { get { return SecurityFileName("DataSubjectSecurity"); } }
        public static string SecurityFileNameSiteSecurity { get { return SecurityFileName("SiteSecurity"); } }
        public static string SecurityFileNameSocietySecurity { get { return SecurityFileName("SocietySecurity"); } }
        public static string SecurityFileNameGroupListSecurity { get { return SecurityFileName("GroupListSecurity"); } }

        /// <summary>
        /// The file of one kind of profile for the current user, server and database: the kind
        /// followed by the lowercased user, server and database, hashed by FileExt.EncodedFileName
        /// (the same names AppOptionForm builds when it copies a profile to another user).
        /// </summary>
        private static string SecurityFileName(string kind)
        {
            return Path.Combine(ApplicationDataFolder, FileExt.EncodedFileName(kind + (AppManager.UserName ?? "").ToLower() + (AppManager.DbServerName ?? "").ToLower() + (AppManager.DbName ?? "").ToLower(), "stbx"));
        }
    }
}
