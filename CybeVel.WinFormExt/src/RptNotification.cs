/*
 * Reads and writes report layouts kept as document-template rows. Both GetReportFromDB overloads
 * run the meta query ReadReportFromDocTemplate, one filtered by template id and one by name, and
 * build an XtraReport from the single matching row. UTF-8 blobs from that row are handed to
 * LoadDocument_UsingUTF8. SaveReportInDB goes the other way: it serializes the layout to XML bytes
 * and passes them, with default ids filled in, to a stored procedure. EncodingObject produces the
 * same UTF-8 layout bytes without touching the database, and each database path disposes its
 * command in a finally block.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Data;
using System.Text;
using System.IO;

using DevExpress.XtraReports.UI;

using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraEditors.Mask;

namespace CybeVel.WinFormExt
{
    /// <summary>
    /// Holds only static members, so no state is kept between calls.
    /// </summary>
    public class RptNotification
    {
        /// <summary>
        /// Looks a template up by DocumentTemplateId and returns null unless exactly one row comes
        /// back. A row with no BinaryData yields a blank report carrying the row's Name, while a
        /// blob is decoded according to its DataFormatId_FK.
        /// </summary>
        public static XtraReport GetReportFromDB(Guid DocumentID)
        {


            XtraReport result = null;

            // The command is fetched before the try so the finally block can dispose it whatever
            // the query does.
            MetaCommand CmdReadReport = MetaCommand.GetMetaQueryByName("ReadReportFromDocTemplate");
            try
            {
                CmdReadReport.SQLWhere = String.Format("DocumentTemplateId = '{0}' ", DocumentID.ToString());
                CmdReadReport.FillResultQuery();
                // Zero or several matches skip all loading and fall through to return null.
                if (CmdReadReport.ResultQuery.Rows.Count == 1) // Cuando se recibe 1 filas
                {
                    String binaryData_txt = CmdReadReport.ResultQuery.Rows[0]["Data"].ToString();

                    if (CmdReadReport.ResultQuery.Rows[0]["BinaryData"] != DBNull.Value)
                    { // Se almacenaba en blob y ahora en UTF8

                        byte[] binaryData = (byte[])CmdReadReport.ResultQuery.Rows[0]["BinaryData"];
                        Guid dataformat = (Guid)CmdReadReport.ResultQuery.Rows[0]["DataFormatId_FK"];

                        // A format id that is neither the UTF-8 nor the binary one matches no
                        // branch, so result stays null.
                        if (!String.IsNullOrEmpty(dataformat.ToString()) && dataformat == IdRepository.APP_DATAFORMAT_UTF8)
                        {
                            result = LoadDocument_UsingUTF8(binaryData);
                        }
                        else if (!String.IsNullOrEmpty(dataformat.ToString()) && dataformat == IdRepository.APP_DATAFORMAT_BIN)
                        {
                            LoadDocument(binaryData);
                        }
                    }
                    else
                    {
                        // A null blob means the template row exists without a layout, so a blank
                        // report named after the row is returned instead of null.
                        XtraReport newReport = new XtraReport();
                        newReport.Name = CmdReadReport.ResultQuery.Rows[0]["Name"].ToString();
                        result = newReport;
                    }
                }
            }
            finally
            {
                if (CmdReadReport != null)
                    CmdReadReport.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Same lookup keyed by Name, with one extra fallback: when BinaryData is null but the text
        /// column Data is non-empty, that text is parsed as layout XML.
        /// </summary>
        public static XtraReport GetReportFromDB(String reportName)
        {
            XtraReport result = null;

            MetaCommand CmdReadReport = MetaCommand.GetMetaQueryByName("ReadReportFromDocTemplate");
            try
            {
                // Single quotes are doubled, so Q1's becomes Q1''s inside the literal, and a null
                // name is searched as an empty string.
                CmdReadReport.SQLWhere = String.Format("Name = '{0}' ", (reportName ?? String.Empty).Replace("'", "''"));
                CmdReadReport.FillResultQuery();
                if (CmdReadReport.ResultQuery.Rows.Count == 1) // Cuando se recibe 1 filas
                {
                    String binaryData_txt = CmdReadReport.ResultQuery.Rows[0]["Data"].ToString();

                    if (CmdReadReport.ResultQuery.Rows[0]["BinaryData"] != DBNull.Value)
                    { // Se almacenaba en blob y ahora en UTF8

                        byte[] binaryData = (byte[])CmdReadReport.ResultQuery.Rows[0]["BinaryData"];
                        Guid dataformat = (Guid)CmdReadReport.ResultQuery.Rows[0]["DataFormatId_FK"];

                        if (!String.IsNullOrEmpty(dataformat.ToString()) && dataformat == IdRepository.APP_DATAFORMAT_UTF8)
                        {
                            result = LoadDocument_UsingUTF8(binaryData);
                        }
                        else if (!String.IsNullOrEmpty(dataformat.ToString()) && dataformat == IdRepository.APP_DATAFORMAT_BIN)
                        {
                            LoadDocument(binaryData);
                        }
                    }
                    else if (!String.IsNullOrEmpty(binaryData_txt))
                    {
                        byte[] bytes;
                        UTF8Encoding utf8 = null;

                        binaryData_txt = CmdReadReport.ResultQuery.Rows[0]["Data"].ToString();

                        // The text is re-encoded to UTF-8 bytes because LoadLayoutFromXml is given
                        // a stream here, not a string.
                        using (MemoryStream inStream = new MemoryStream())
                        {
                            utf8 = new UTF8Encoding();

                            result = new XtraReport();

                            bytes = utf8.GetBytes(binaryData_txt);
                            inStream.Write(bytes, 0, bytes.Length);
                            // Rewinding is required: after Write the position sits at the end and
                            // the loader would read nothing.
                            inStream.Position = 0;

                            result.LoadLayoutFromXml(inStream, false);
                        }

                    }
                    else
                    {
                        // Both Data and BinaryData empty gives a blank report named with the
                        // requested name.
                        XtraReport newReport = new XtraReport();
                        newReport.Name = reportName;
                        result = newReport;
                    }
                }
            }
            finally
            {
                if (CmdReadReport != null)
                    CmdReadReport.Dispose();
            }

            return result;
        }

        /// <summary>
        /// Serializes the report layout and writes it through the stored procedure behind the meta
        /// name ReportBuilder_Save. Returns true when the procedure runs; any failure surfaces as
        /// an exception, never as false.
        /// </summary>
        public static bool SaveReportInDB(XtraReport report,
                                          Guid documentTemplateID,
                                          Guid categoryID,
                                          Guid typeID,
                                          Guid classID,
                                          Guid dataFormatID,
                                          Guid queryID)
        {

            SqlCommand Comando = null;

            Guid CLASS_REPORT = IdRepository.APP_DOCTEMPLATECLASS_RPT;
            Guid CATEGORY_REPORT = IdRepository.APP_DOCTEMPLATECATEGORY_REPORT;
            Guid TYPE_REPX = IdRepository.APP_DOCTEMPLATETYPE_REPX;
            Guid DATAFMT_UTF8 = IdRepository.APP_DATAFORMAT_UTF8;

            using (MemoryStream outStream = new MemoryStream())
            {
                try
                {
                    // The layout is written as XML into memory; ToArray below copies the whole
                    // buffer regardless of the stream position.
                    report.SaveLayoutToXml(outStream);
                    outStream.Position = 0;
                    using (StreamReader sr = new StreamReader(outStream))
                    {

                        Comando = MetaCommand.GetSPCmdByMetaName("ReportBuilder_Save");

                        Comando.Parameters["@DocumentTemplateId"].Value = documentTemplateID;
                        // Each Guid.Empty argument is replaced by its default, CATEGORY_REPORT,
                        // TYPE_REPX, CLASS_REPORT or DATAFMT_UTF8, so callers may pass Guid.Empty
                        // for any of these four.
                        Comando.Parameters["@CategoryId_FK"].Value = Guid.Empty.Equals(categoryID) ? CATEGORY_REPORT : categoryID;
                        Comando.Parameters["@TypeId_FK"].Value = Guid.Empty.Equals(typeID) ? TYPE_REPX : typeID;
                        Comando.Parameters["@ClassId_FK"].Value = Guid.Empty.Equals(classID) ? CLASS_REPORT : classID;
                        // The report's Name fills Name, Description and Description_ALT alike.
                        Comando.Parameters["@Name"].Value = report.Name;
                        Comando.Parameters["@Description"].Value = report.Name;
                        Comando.Parameters["@Description_ALT"].Value = report.Name;
                        Comando.Parameters["@DataFormatId_FK"].Value = Guid.Empty.Equals(dataFormatID) ? DATAFMT_UTF8 : dataFormatID;
                        Comando.Parameters["@BinaryData"].Value = outStream.ToArray();
                        // An empty queryID is sent as DBNull, so the parameter carries SQL NULL
                        // instead of a Guid.
                        Comando.Parameters["@QueryID_FK"].Value = Guid.Empty.Equals(queryID) ? ((object)DBNull.Value) : queryID;
                        Comando.ExecuteNonQuery();

                    }
                }
                catch (Exception exc)
                {
                    throw exc;
                }
                finally
                {
                    // Disposing a SqlCommand does not close its connection, so the connection is
                    // closed here too, also when ExecuteNonQuery throws.
                    if (Comando != null)
                    {
                        Comando.Connection.Close();
                        Comando.Dispose();
                    }
                }
            }


            return true;
        }

        /// <summary>
        /// Parses a UTF-8 byte array as report layout XML. The bytes are decoded to a string and
        /// encoded again, so invalid sequences reach the loader as U+FFFD characters; parse errors
        /// propagate to the caller.
        /// </summary>
        public static XtraReport LoadDocument_UsingUTF8(Byte[] binaryString)
        {
            String binaryData_txt = String.Empty;
            UTF8Encoding utf8 = null;
            byte[] bytes;
            XtraReport result = new XtraReport();

            try
            {
                using (MemoryStream inStream = new MemoryStream())
                {
                    binaryData_txt = System.Text.Encoding.UTF8.GetString(binaryString);
                    utf8 = new UTF8Encoding();
                    bytes = utf8.GetBytes(binaryData_txt);
                    inStream.Write(bytes, 0, bytes.Length);
                    inStream.Position = 0;

                    result.LoadLayoutFromXml(inStream, false);
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return result;
        }

        public static void LoadDocument(Byte[] binaryString)
        {

        }

        /// <summary>
        /// Turns an object into stored bytes for a data format id. Only an XtraReport paired with
        /// the UTF-8 format id yields bytes; every other combination returns null.
        /// </summary>
        public static byte[] EncodingObject(object obj, Guid dataFormatID)
        {
            byte[] bytes = null;

            if (dataFormatID == IdRepository.APP_DATAFORMAT_UTF8)
            {
                if (obj is XtraReport)
                {
                    XtraReport objReport = obj as XtraReport;
                    UTF8Encoding utf8 = new UTF8Encoding(true);
                    string layoutXml = "";
                    using (MemoryStream outStream = new MemoryStream())
                    {
                        // The layout goes through a stream and back to a string so it can be
                        // encoded with the explicit UTF8Encoding instance. Position is reset first
                        // so ReadToEnd starts at the beginning.
                        objReport.SaveLayoutToXml(outStream);
                        outStream.Position = 0;
                        using (StreamReader sr = new StreamReader(outStream))
                        {
                            layoutXml = sr.ReadToEnd();
                            bytes = utf8.GetBytes(layoutXml);
                        }
                    }
                }
            }
            else if (dataFormatID == IdRepository.APP_DATAFORMAT_BIN)
            {
            }

            return bytes;
        }

    }
}
