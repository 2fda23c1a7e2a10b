/*
 * Provides a SQL editor form: a rich-edit pane with syntax highlighting sits above a memo pane
 * that shows results. The Parse button runs SMOExt.ParseSQLStatement on the editor text and writes
 * the outcome to the memo and to SQLParse. The second button parses again, then walks
 * HighlightService's tokens and sorts the text into SELECT, FROM, WHERE and ORDER BY buckets by
 * keyword. It writes those buckets into the MetaQueries record whose QueryID matches
 * Ametaqueryrow, saves it, and then regenerates columns from QueryName, so that button needs a
 * form built with the DataRow constructor.
 */
using CybeVel.CommonExt.Base;
using CybeVel.CommonSTD.Utils;
using DevExpress.Data.Helpers;
using System;
using System.Data;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.API.Native;
using Microsoft.Data.SqlClient;
using SystemBOXSDK.PL.MetaSDK;

namespace CybeVel.WinFormExt.CodeEdits
{
    public partial class SQLCodeEdit : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Installed as the control's highlight service, so its AllTokens list is the token source
        /// for the split in BarButtonItem2_ItemClick.
        /// </summary>
        public CustomSyntaxHighlightService HighlightService { get; set; }
        /// <summary>
        /// Supplies QueryID and QueryName for the save step; the parameterless constructor leaves
        /// it null.
        /// </summary>
        public DataRow Ametaqueryrow { get; set; }

        /// <summary>
        /// Result of the most recent ParseSQL; starts false, since new bool() is false.
        /// </summary>
        public bool SQLParse { get; set; } = new bool();

        public SQLCodeEdit()
        {
            InitializeComponent();
            // Applies to whichever view is active; InitializeComponent already enables line
            // numbers for the Draft and Simple views.
            RichEditControl1.ActiveView.AllowDisplayLineNumbers = true;


            // The service is built on this control's Document before it replaces the default, so
            // the tokens it produces index into the same text.
            HighlightService = new CustomSyntaxHighlightService(RichEditControl1.Document);
            RichEditControl1.ReplaceService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>(HighlightService);

        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the row the save step needs.
        /// </summary>
        public SQLCodeEdit(DataRow arow)
        {
            InitializeComponent();
            RichEditControl1.ActiveView.AllowDisplayLineNumbers = true;
            HighlightService = new CustomSyntaxHighlightService(RichEditControl1.Document);
            RichEditControl1.ReplaceService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>(HighlightService);

            Ametaqueryrow = arow;

        }


        /// <summary>
        /// Wired to DocumentLoaded in InitializeComponent, so each loaded document numbers every
        /// line of its first section from 1, restarting at each new section.
        /// </summary>
        public void RichEditControl1_DocumentLoaded(object sender, EventArgs e)
        {
            RichEditControl1.Document.Unit = DevExpress.Office.DocumentUnit.Inch;
            var Sect = RichEditControl1.Document.Sections[0];
            Sect.LineNumbering.CountBy = 1;
            Sect.LineNumbering.Start = 1;
            Sect.LineNumbering.RestartType = LineNumberingRestart.NewSection;

        }

        /// <summary>
        /// Reports success or failure only through MemoEdit1 and SQLParse; exceptions are caught
        /// here and not rethrown.
        /// </summary>
        private void ParseSQL()
        {
            var stresultado = "";
            try
            {
                SMOExt.ParseSQLStatement(RichEditControl1.Text);

                MemoEdit1.ResetText();
                MemoEdit1.Text = "SQL Parse Successfull";
                SQLParse = true;

            }
            catch (SqlException oSq)
            {
                // If there is no inner exception, the null-conditional yields null, which adds
                // nothing to the concatenation.
                stresultado = oSq.Message + "\r\n" + oSq.InnerException?.Message;
                MemoEdit1.ResetText();
                MemoEdit1.Text = stresultado;
                SQLParse = false;
            }
            catch (Exception ex)
            {
                // Shows the message two inner levels down; if either level is missing, only the
                // outer message and line breaks appear.
                stresultado = ex.Message + "\r\n" + ex.InnerException?.InnerException?.Message + "\r\n";
                MemoEdit1.ResetText();
                MemoEdit1.Text = stresultado;
                SQLParse = false;
            }



        }



        public void BarButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ParseSQL();

        }

        public void BarButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SubDocument SDoc = RichEditControl1.Document;
            StringBuilder SBFrom = new StringBuilder();
            StringBuilder SBSelect = new StringBuilder();
            StringBuilder SBWhere = new StringBuilder();
            StringBuilder SBOrderBy = new StringBuilder();


            string Aword = "";
            bool BSelect = false, BFrom = false, BWhere = false, BOrder = false;
            // Parsing first keeps SQLParse in step with the current text before any tokens are
            // split.
            ParseSQL();
            string outError = "";
            if (SQLParse)
            {
                for (int i = 0; i <= HighlightService.AllTokens.Count - 1; i++)
                {
                    // Token positions come from HighlightService, so this split only sees the tokens that the
                    // replaced highlight service produced.
                    Aword = SDoc.GetText(SDoc.CreateRange(Convert.ToInt32(HighlightService.AllTokens[i].Start), Convert.ToInt32(HighlightService.AllTokens[i].Length)));
                    // Strips surrounding spaces and CRLF pairs so keyword tokens can match the
                    // case labels; the switch is case-sensitive, so only upper-case keywords
                    // change section.
                    Aword = Aword.TrimEnd(" ".ToCharArray());
                    Aword = Aword.TrimStart(" ".ToCharArray());
                    Aword = Aword.Replace("\r\n", "");
                    switch (Aword)
                    {
                        // Each keyword sets its own flag and clears the other three, so at most
                        // one bucket collects text. Tokens before the first keyword go nowhere,
                        // and keywords themselves are not stored.
                        case "SELECT":
                            BSelect = true;
                            BFrom = !BSelect;
                            BWhere = !BSelect;
                            BOrder = !BSelect;
                            break;
                        case "FROM":
                            BFrom = true;
                            BSelect = !BFrom;
                            BWhere = !BFrom;
                            BOrder = !BFrom;
                            break;
                        case "WHERE":
                            BWhere = true;
                            BSelect = !BWhere;
                            BFrom = !BWhere;
                            BOrder = !BWhere;
                            break;
                        case "ORDER BY":
                            BOrder = true;
                            BFrom = !BOrder;
                            BSelect = !BOrder;
                            BWhere = !BOrder;
                            break;
                        default:
                            // Trimmed tokens are appended with no separator, so spacing between
                            // tokens is not kept.
                            if (BSelect)
                            {
                                SBSelect.Append(Aword);
                            }
                            if (BFrom)
                            {
                                SBFrom.Append(Aword);
                            }
                            if (BWhere)
                            {
                                SBWhere.Append(Aword);
                            }
                            if (BOrder)
                            {
                                SBOrderBy.Append(Aword);
                            }
                            break;
                    }
                    // check what section we are on.
                }
                MemoEdit1.Reset();
                // One line per bucket, in SELECT, FROM, WHERE, ORDER BY order.
                MemoEdit1.Text = SBSelect.ToString() + "\r\n" + SBFrom.ToString() + "\r\n" + SBWhere.ToString() + "\r\n" + SBOrderBy.ToString() + "\r\n";
                // attempt to save the sql to meta table
                SystemBOXSDK.PL.MetaSDK.MetaCommand_PL objmetacmd = new SystemBOXSDK.PL.MetaSDK.MetaCommand_PL("MetaQueries");

                // Doubling single quotes keeps the QueryID value inside the string literal of the
                // filter.
                objmetacmd.SQLWhere = string.Format("QueryID = '{0}'", Convert.ToString(Ametaqueryrow["QueryID"]).Replace("'", "''"));
                objmetacmd.InitData(true);

                // The first loaded row gets the four buckets and the status
                // IdRepository.META_METAQUERY_ACT.
                objmetacmd.Dataset.Tables[0].Rows[0]["SQLSelect"] = SBSelect.ToString();
                objmetacmd.Dataset.Tables[0].Rows[0]["SQLFrom"] = SBFrom.ToString();
                objmetacmd.Dataset.Tables[0].Rows[0]["SQLWhere"] = SBWhere.ToString();
                objmetacmd.Dataset.Tables[0].Rows[0]["SQLOrderBy"] = SBOrderBy.ToString();
                objmetacmd.Dataset.Tables[0].Rows[0]["CommandStatusID_FK"] = IdRepository.META_METAQUERY_ACT;


                // Column generation runs only after a successful save; if it fails, nothing is
                // added to the memo and outError is not shown.
                if (objmetacmd.Save())
                {
                    MemoEdit1.Text += "Save successfull \r\n";
                    if (MetaCommand_PL.GenerateColumnsFromSelect(Ametaqueryrow["QueryName"].ToString(), ref outError))
                    {
                        MemoEdit1.Text += "Generate Columns Successful\r\n";
                    }
                }
            }
            else
            {
                MemoEdit1.Reset();
                MemoEdit1.Text = Convert.ToString("Invalid SQL Statement, please verify.\r\n" + outError);
            }
        }
    }
}
