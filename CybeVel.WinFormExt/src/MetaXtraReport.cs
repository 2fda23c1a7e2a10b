/*
 * Provides a report whose layout and data both come from meta queries. InitReport loads the layout
 * XML stored under the report name. When QueryName is blank, it takes the query name from the data
 * set name in the layout's DataSourceSchema. InitData then resolves that query, asks for parameter
 * values through MqParamForm when the query has parameter rows, and binds the result as
 * DataSource. InitDataReport runs the two in that order, which is required when the query name
 * comes from the layout.
 */
using DevExpress.XtraReports.Native;
using DevExpress.XtraReports.UI;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using Client = CybeVel.CommonExt;
using SqlClient = Microsoft.Data.SqlClient;
using System.Windows.Forms;
using CybeVel.WinFormExt.Forms;
using CybeVel.CommonExt.Sys;

namespace CybeVel.WinFormExt
{
    public class MetaXtraReport : XtraReport
    {
        private TopMarginBand topMarginBand1;
        private DetailBand detailBand1;
        private BottomMarginBand bottomMarginBand1;


        public string QueryName { get; set; }
        public string ReportName { get; set; }
        /// <summary>
        /// Holds the query resolved by the last InitData call.
        /// </summary>
        private Client.MetaCommand mq { get; set; }
        public MetaXtraReport() : base()
        {
        }
        /// <summary>
        /// Builds the report and loads both its layout and its data at once.
        /// </summary>
        public MetaXtraReport(string reportName) : this()
        {
            InitDataReport(reportName);
        }

        public void InitDataReport(string reportName)
        {
            InitReport(reportName);
            InitData();
        }
        /// <summary>
        /// Uses the ReportName property in place of an argument.
        /// </summary>
        public void InitDataReport()
        {
            InitReport(ReportName);
            InitData();
        }

        /// <summary>
        /// A query with parameters runs only when the dialog returns OK; a query with no parameter
        /// rows runs at once. Either way the result becomes DataSource.
        /// </summary>
        public void InitData()
        {
            SqlClient.SqlCommand cmd = null;
            MqParamForm fParam = null;
            // Starts as OK so the branch without parameters needs no dialog.
            DialogResult dr = DialogResult.OK;
            try
            {
                mq = Client.MetaCommand.GetMetaQueryByName(QueryName);

                if (mq != null)
                {
                    // Only a query with parameter rows opens the parameter dialog; a Cancel leaves
                    // DataSource unchanged.
                    if (mq.MetaParams.Rows.Count > 0)
                    {
                        fParam = new MqParamForm(mq.QueryName);
                        dr = fParam.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            cmd = mq.InitQueryParams();
                          
                            SqlClient.SqlParameter p = null;
                            foreach (DataRow row in mq.MetaParams.Rows)
                            {
                                // Each parameter row must match a parameter of the command by
                                // name; a missing one is reported, and the loop goes on to the
                                // next row.
                                if (cmd.Parameters.Contains(row["ColumnName"].ToString()))
                                {
                                    p = cmd.Parameters[row["ColumnName"].ToString()];
                                    // A DBNull selection leaves the value that InitQueryParams
                                    // gave the parameter.
                                    if (p != null && fParam.SelectedParam[row["ColumnName"].ToString()] != DBNull.Value)
                                        p.Value = fParam.SelectedParam[row["ColumnName"].ToString()];
                                }
                                else{

                                    MessageWindow.ShowMessage(new Exception($"MetaExtraReport Execution, SQL Parameter not found: {row["ColumnName"]}")
                                                                     , MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                                }
                            }

                            // The prepared command with its filled parameters is what runs, not
                            // the query's default command.
                            mq.FillResultQuery(CommandBehavior.Default, cmd);
                            DataSource = mq.ResultQuery;
                        }
                    }
                    else
                    {
                        mq.FillResultQuery();
                        DataSource = mq.ResultQuery;
                    }
                }
                else
                {
                    // An unknown query name is reported and DataSource is left as it was.
                    Exception eX = new Exception($"QueryName: {QueryName} Not Found Found For Report {ReportName}");
                    MessageWindow.ShowMessage(eX, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);

                }
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// The layout loads only when exactly one template row matches the name; otherwise the
        /// report is left unchanged.
        /// </summary>
        public void InitReport(string reportName)
        {
            byte[] data;
            UTF8Encoding encoding = null;
            string aXml = "";
            MemoryStream ms;
            DataSet ds = null;

            try
            {
                using (Client.MetaCommand mq = Client.MetaCommand.GetMetaQueryByName("ReadReportFromDocTemplate"))
                {
                    ds = new DataSet();

                    // Quotes are doubled so the name stays one SQL literal, for example A'B
                    // becomes A''B; a null name becomes an empty one.
                    mq.SQLWhere = string.Format("Name = '{0}' ", (reportName ?? "").Replace("'", "''"));
                    mq.FillResultQuery();

                    if (mq.ResultQuery.Rows.Count == 1)
                    {
                        aXml = mq.ResultQuery.Rows[0]["Data"].ToString();
                        using (ms = new MemoryStream())
                        {
                            // The stored text is written to the stream as UTF-8 bytes, and
                            // Position is reset so the layout is read from the start and not from
                            // the end.
                            encoding = new UTF8Encoding();
                            data = encoding.GetBytes(aXml);
                            ms.Write(data, 0, data.Length);
                            ms.Position = 0;
                            LoadLayoutFromXml(ms, false);

                            // A QueryName set by the caller is kept; only a blank one is taken
                            // from the DataSetName of the schema read from DataSourceSchema.
                            if (String.IsNullOrWhiteSpace(QueryName))
                            {
                                ds.ReadXmlSchema(DataSourceSchema);

                                QueryName = ds.DataSetName; /// On Caller must specified a queryname/datasetname that match reportName
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sets up an empty layout with top margin, detail and bottom margin bands.
        /// </summary>
        private void InitializeComponent()
        {
            this.topMarginBand1 = new DevExpress.XtraReports.UI.TopMarginBand();
            this.detailBand1 = new DevExpress.XtraReports.UI.DetailBand();
            this.bottomMarginBand1 = new DevExpress.XtraReports.UI.BottomMarginBand();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // topMarginBand1
            // 
            this.topMarginBand1.Name = "topMarginBand1";
            // 
            // detailBand1
            // 
            this.detailBand1.Name = "detailBand1";
            // 
            // bottomMarginBand1
            // 
            this.bottomMarginBand1.Name = "bottomMarginBand1";
            // 
            // MetaReport
            // 
            this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.topMarginBand1,
            this.detailBand1,
            this.bottomMarginBand1});
            this.Version = "20.2";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
