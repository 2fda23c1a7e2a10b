using System;
using System.Data;
using System.Linq;
using Microsoft.Data.SqlClient;
using NLog;
using SystemBOXSDK.PL;

namespace SystemBOXSDK
{
    /// <summary>
    /// Import of meta "branch" files into the metadata tables, and the log of stored-procedure calls.
    /// </summary>
    public static class Utils
    {
        private static readonly Logger UtilsLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Adds or updates the rows of a branch file (*.msxml, *.lovxml, *.mqxml: DataSet XML as
        /// the exports write it) through a PL of the given kind on the meta query exportTableName.
        /// Returns true when rows were written, false when the data is already up to date
        /// (errorMessage untouched) or when the import failed (the reason in errorMessage).
        /// </summary>
        public static bool ImportMeta(string fileName, PLTypeOf plType, string exportTableName, ref string errorMessage, MissingSchemaAction missingSchemaAction)
        {
            return Import(fileName, plType, exportTableName, ref errorMessage, missingSchemaAction, null);
        }

        /// <summary>
        /// Same as ImportMeta for control files (*.mcxml); a control is written after the parent
        /// control it belongs to when both are in the file.
        /// </summary>
        public static bool ImportMetaControl(string fileName, PLTypeOf plType, string exportTableName, ref string errorMessage, MissingSchemaAction missingSchemaAction)
        {
            return Import(fileName, plType, exportTableName, ref errorMessage, missingSchemaAction, "ParentControlID_FK");
        }

        private static bool Import(string fileName, PLTypeOf plType, string exportTableName, ref string errorMessage, MissingSchemaAction missingSchemaAction, string parentColumn)
        {
            try
            {
                using (PLBase pl = PLBase.CreateInstanceOf(plType, exportTableName))
                {
                    return PLBase.ImportFromFile(pl, fileName, missingSchemaAction, parentColumn) > 0;
                }
            }
            catch (Exception ex)
            {
                errorMessage = " : " + ex.Message;
                UtilsLogger.Error(ex, fileName);
                return false;
            }
        }

        /// <summary>
        /// Logs a stored-procedure call with its parameter values, e.g.
        /// EXEC ssp_Audit @From='2024-01-01', @User=NULL.
        /// </summary>
        public static void StoredProcExcuteLog(SqlCommand command)
        {
            UtilsLogger.Info("EXEC {0} {1}", command.CommandText, string.Join(", ", command.Parameters.Cast<SqlParameter>()
                .Select(p => string.Format("{0}={1}", p.ParameterName, p.Value == null || p.Value == DBNull.Value ? "NULL" : "'" + p.Value + "'"))));
        }
    }
}
