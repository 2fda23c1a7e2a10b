using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;

namespace SystemBOXSDK.PL.MetaSDK
{
    /// <summary>
    /// PL of the meta query definitions. Without a name it works on "MetaQueriesExport", the
    /// definition with its columns as the branch files (*.mqxml) hold it.
    /// </summary>
    public class MetaCommand_PL : PLBase
    {
        private const string ExportQuery = "MetaQueriesExport";

        public MetaCommand_PL() : base(ExportQuery)
        {
        }

        public MetaCommand_PL(string queryName) : base(queryName)
        {
        }

        /// <summary>Writes one query definition and its columns to an XML file (*.mqxml).</summary>
        public bool ExportMetaCommand(string fileName, Guid queryID)
        {
            return ExportToFile(this, queryID, fileName);
        }

        /// <summary>
        /// Adds a value column (MetaColumns) for every column the query's SELECT returns that the
        /// definition does not list yet, in the order of the SELECT. Returns false with the reason
        /// in errorMessage when the query cannot be read.
        /// </summary>
        public static bool GenerateColumnsFromSelect(string queryName, ref string errorMessage)
        {
            try
            {
                using (MetaCommand mq = MetaCommand.GetMetaQueryByName(queryName))
                using (SqlConnection connection = new SqlConnection(AppManager.ConnectionString))
                {
                    DataTable schema = mq.GetSQLSchemaInfo();
                    connection.Open();

                    HashSet<string> known = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    using (SqlCommand select = connection.CreateCommand())
                    {
                        select.CommandText = "SELECT [ColumnName] FROM [dbo].[MetaColumns] WHERE [QueryID_FK] = @QueryID AND [ColumnGroupID_FK] = @GroupID";
                        select.Parameters.AddWithValue("@QueryID", mq.QueryID);
                        select.Parameters.AddWithValue("@GroupID", IdRepository.METALIST_METACOLUMNGROUPE_VALUE);
                        using (SqlDataReader reader = select.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                known.Add(reader.GetString(0));
                            }
                        }
                    }

                    foreach (DataRow column in schema.Rows)
                    {
                        string columnName = column["ColumnName"].ToString();
                        if (!known.Add(columnName))
                        {
                            continue;
                        }
                        Guid dataType;
                        IdRepository.SqlDbTypeToGUID.TryGetValue(column["DataTypeName"].ToString().ToLowerInvariant(), out dataType);
                        using (SqlCommand insert = connection.CreateCommand())
                        {
                            insert.CommandText = "INSERT INTO [dbo].[MetaColumns] ([ColumnID],[QueryID_FK],[ColumnName],[ColumnGroupID_FK],[pOrder],[pDataTypeID_FK]) VALUES (@ColumnID,@QueryID,@ColumnName,@GroupID,@pOrder,@pDataTypeID_FK)";
                            insert.Parameters.AddWithValue("@ColumnID", Guid.NewGuid());
                            insert.Parameters.AddWithValue("@QueryID", mq.QueryID);
                            insert.Parameters.AddWithValue("@ColumnName", columnName);
                            insert.Parameters.AddWithValue("@GroupID", IdRepository.METALIST_METACOLUMNGROUPE_VALUE);
                            insert.Parameters.AddWithValue("@pOrder", Convert.ToInt32(column["ColumnOrdinal"]));
                            insert.Parameters.AddWithValue("@pDataTypeID_FK", dataType == Guid.Empty ? (object)DBNull.Value : dataType);
                            insert.ExecuteNonQuery();
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }
    }
}
