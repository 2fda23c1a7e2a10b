/*
 * Provides a rich text editor bound to a document template record. Both loaders run the
 * ReadDocFromDocTemplate meta query, filtered by template id or by code. When exactly one row
 * comes back, they load its RTF text and copy its metadata into the properties through
 * AssignProperties. SaveMetaDocument sends the current RTF and those properties to the
 * DocumentBuilder_Save command. DocumentTemplateID is set either by AssignProperties or by the
 * caller before a save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using DevExpress.XtraRichEdit;
using Client = CybeVel.CommonExt;
using SqlClient = Microsoft.Data.SqlClient;
using System.Windows.Forms;
using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt.Base;

namespace CybeVel.WinFormExt
{
    public class MetaXtraDocument : RichEditControl
    {
        /// <summary>
        /// DefaultValue only informs the designer; the auto-property itself starts as null.
        /// </summary>
        [DefaultValue("(none)")]
        [Category("MetaData")]
        public string QueryName { get; set; }

        [Category("MetaData")]
        public Guid QueryID { get; set; }
        [Category("MetaData")]
        public Guid? DocumentTemplateID { get; set; }
        [DefaultValue("(none)")]
        [Category("MetaData")]
        public string DocumentCode { get; set; }
        [DefaultValue("(none)")]
        [Category("MetaData")]
        public string DocumentName { get; set; }
        [DefaultValue("(none)")]
        [Category("MetaData")]
        public string DocumentDesc { get; set; }
        [DefaultValue("(none)")]
        [Category("MetaData")]
        public string DocumentDescALT { get; set; }
        [Category("MetaData")]
        public Guid? CategoryId { get; set; }

        [Category("MetaData")]
        public Guid? ClassId { get; set; }

        [Category("MetaData")]
        public Guid? TypeId { get; set; }

        /// <summary>
        /// Starts with the document template type id and RTF as both save formats; a loaded record
        /// can replace TypeId.
        /// </summary>
        public MetaXtraDocument() : base()
        {
            TypeId = IdRepository.APP_DOCTEMPLATETYPE_DOC;
            this.Options.DocumentSaveOptions.CurrentFormat = DocumentFormat.Rtf;
            this.Options.DocumentSaveOptions.DefaultFormat = DocumentFormat.Rtf;
        }

        public MetaXtraDocument(string documentCode) : this()
        {
            LoadMetaDocumentByCode(documentCode);
        }

        public MetaXtraDocument(Guid? id) : this()
        {
            LoadMetaDocument(id);
        }

        /// <summary>
        /// The first four columns are read unconditionally, so a DBNull DocumentTemplateId makes
        /// the Guid cast throw. Each optional column is copied only when it is not DBNull, so a
        /// null column leaves that property's current value.
        /// </summary>
        private void AssignProperties(DataRow dr)
        {
            DocumentTemplateID = (Guid)dr["DocumentTemplateId"];
            DocumentName = dr["Name"].ToString();
            DocumentDesc = dr["Description"].ToString();
            DocumentDescALT = dr["Description_ALT"].ToString();

            if (dr["DocumentTemplateCD"] != DBNull.Value)
            {
                DocumentCode = dr["DocumentTemplateCD"].ToString();
            }
            if (dr["CategoryId_FK"] != DBNull.Value)
            {
                CategoryId = (Guid)dr["CategoryId_FK"];
            }

            if (dr["ClassId_FK"] != DBNull.Value)
            {
                ClassId = (Guid)dr["ClassId_FK"];
            }
            if (dr["TypeId_FK"] != DBNull.Value)
            {
                TypeId = (Guid)dr["TypeId_FK"];
            }

            if (dr["QueryID_FK"] != DBNull.Value)
            {
                QueryID = (Guid)dr["QueryID_FK"];
            }

            // The default save file name is built from the loaded DocumentName.
            Options.DocumentSaveOptions.DefaultFileName = @"C:\" + DocumentName;

        }
        /// <summary>
        /// Any row count other than one leaves the text and properties unchanged; errors are shown
        /// in a message window and not rethrown.
        /// </summary>
        public void LoadMetaDocument(Guid? id)
        {
            DataRow row = null;
            try
            {

                using (Client.MetaCommand mq = Client.MetaCommand.GetMetaQueryByName("ReadDocFromDocTemplate"))
                {
                    // A null id formats as an empty string, so no row matches and nothing loads.
                    mq.SQLWhere = string.Format("DocumentTemplateId = '{0}' ", id.ToString());
                    mq.FillResultQuery();
                    if (mq.ResultQuery.Rows.Count == 1)
                    {
                        row = mq.ResultQuery.Rows[0];


                        // A null DocumentData keeps the current text, but the metadata is still
                        // assigned.
                        if (row["DocumentData"] != DBNull.Value)
                        {
                            this.RtfText = row["DocumentData"].ToString();
                        }
                        AssignProperties(row);

                    }

                }

            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        public void LoadMetaDocumentByCode(string documentCode)
        {
            DataRow row = null;
            try
            {

                using (Client.MetaCommand mq = Client.MetaCommand.GetMetaQueryByName("ReadDocFromDocTemplate"))
                {

                    // Quotes are doubled so the code stays one SQL literal, for example A'B
                    // becomes A''B; a null code becomes an empty one.
                    mq.SQLWhere = string.Format("DocumentTemplateCD = '{0}' ", (documentCode ?? "").Replace("'", "''"));
                    mq.FillResultQuery();
                    if (mq.ResultQuery.Rows.Count == 1)
                    {
                        row = mq.ResultQuery.Rows[0];


                        if (row["DocumentData"] != DBNull.Value)
                        {
                            this.RtfText = row["DocumentData"].ToString();
                        }
                        AssignProperties(row);

                    }

                }

            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Writes the current RTF and metadata through DocumentBuilder_Save. A null category, type
        /// or class id is passed as a database null.
        /// </summary>
        public void SaveMetaDocument()
        {
            SqlClient.SqlCommand cmd = null;
            using (MemoryStream ms = new MemoryStream())
            {
                try
                {
                    SaveDocument(ms, DevExpress.XtraRichEdit.DocumentFormat.Rtf);

                    ms.Position = 0;
                    // The stored procedure command arrives with its parameters already defined;
                    // the finally block closes its connection and disposes it.
                    cmd = Client.MetaCommand.GetSPCmdByMetaName("DocumentBuilder_Save");

                    cmd.Parameters["@DocumentTemplateId"].Value = DocumentTemplateID;
                    // The cast to object lets ?? replace a null Guid with DBNull.Value.
                    cmd.Parameters["@CategoryId_FK"].Value = (object)CategoryId ?? DBNull.Value;
                    cmd.Parameters["@TypeId_FK"].Value = (object)TypeId ?? DBNull.Value;
                    cmd.Parameters["@ClassId_FK"].Value = (object)ClassId ?? DBNull.Value;
                    cmd.Parameters["@Name"].Value = DocumentName;
                    cmd.Parameters["@Description"].Value = DocumentDesc;
                    cmd.Parameters["@Description_ALT"].Value = DocumentDescALT;
                    // The data format id is the same fixed repository id on every save.
                    cmd.Parameters["@DataFormatId_FK"].Value = IdRepository.APP_DATAFORMAT_BIN;
                    cmd.Parameters["@DocumentData"].Value = this.RtfText;

                    // Guid.Empty leaves the @QueryID_FK value as the command supplied it.
                    if (QueryID != Guid.Empty)
                    {
                        cmd.Parameters["@QueryID_FK"].Value = QueryID;
                    }

                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    // cmd is still null if fetching the command threw, so there is nothing to
                    // close.
                    if (cmd != null)
                    {
                        cmd.Connection.Close();
                        cmd.Dispose();
                    }
                }

            }
        }
    }
}
