using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;

namespace CybeVel.WinFormExt
{
    public sealed partial class Util
    {
        /// <summary>Key of the entry-form file (.sbxl) encryption, as FileExt's text-file encryption.</summary>
        private const string FileEncryptionKey = "<FILE_ENCRYPTION_PASSPHRASE>";

        /// <summary>The localized text of a meta string; see DeskTopManager.GetMetaString.</summary>
        public static string GetMetaString(string code)
        {
            return SystemBOXSDK.DeskTopManager.GetMetaString(code);
        }

        /// <summary>
        /// The value of one property of a control (MetaControlProperties), e.g. "IsFilterLastXdays",
        /// or null when the control has no such property.
        /// </summary>
        public static string GetMetaControlPropValue(Guid controlId, string property)
        {
            using (SqlConnection connection = new SqlConnection(AppManager.ConnectionString))
            using (SqlCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT [Value] FROM [dbo].[MetaControlProperties] WHERE [ControlID_FK] = @ControlID AND [Property] = @Property";
                command.Parameters.AddWithValue("@ControlID", controlId);
                command.Parameters.AddWithValue("@Property", (object)property ?? DBNull.Value);
                connection.Open();
                object value = command.ExecuteScalar();
                return (value == null || value == DBNull.Value) ? null : value.ToString();
            }
        }

        /// <summary>
        /// The list-value (GCCTS) filter of a meta query for the current user: for every column the
        /// query's control declares in the security profile (Class "GCCTS", Property = the column,
        /// Value = its list id), "column IN (the values the user may read)", joined with AND.
        /// Empty when the query declares none.
        /// </summary>
        public static string GCCTFilter(string querieCD)
        {
            if (AppManager.DataSubjectAccess == null)
            {
                return string.Empty;
            }
            List<string> filters = new List<string>();
            foreach (DataRow row in AppManager.DataSubjectAccess.AsEnumerable().Where(r => r.Field<string>("ControlCD") == querieCD && r.Field<string>("Class") == "GCCTS"))
            {
                Guid listId;
                if (Guid.TryParse(Convert.ToString(row["Value"]), out listId))
                {
                    filters.Add(string.Format("{0} IN ({1})", row["Property"], AppManager.GetGCCTSSecurity(IdRepository.ALLOWREAD, listId)));
                }
            }
            return string.Join(" AND ", filters);
        }

        /// <summary>Encrypts bytes (an entry-form workbook) for a .sbxl file.</summary>
        public static byte[] Encryptbyte(byte[] data)
        {
            return new Cryptography(FileEncryptionKey).Encrypt(Convert.ToBase64String(data));
        }

        /// <summary>Decrypts the bytes of a .sbxl file written with Encryptbyte.</summary>
        public static byte[] Decryptbyte(byte[] data)
        {
            return Convert.FromBase64String(new Cryptography(FileEncryptionKey).Decrypt(data));
        }
    }
}
