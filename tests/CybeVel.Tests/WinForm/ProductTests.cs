/*
 * Exercises the SDK presentation layers against the seeded database. It covers an entry-form save
 * and re-read, the security profile that GenerateAllSecurity puts into AppManager and writes to
 * encrypted files, and export and import of control properties and of a query definition. It also
 * covers meta strings per language and MessageWindow's answer. The constructor reconnects and
 * regenerates the administrator's profile before every test, so tests that switch the user or
 * change rows in the database start from the same state.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CybeVel.CommonExt.Base;
using CybeVel.CommonExt.Utils;
using CybeVel.Tests.Data;
using CybeVel.WinFormExt;
using CybeVel.WinFormExt.Forms;
using Microsoft.Data.SqlClient;
using SystemBOXSDK;
using SystemBOXSDK.PL;
using SystemBOXSDK.PL.MetaSDK;
using Xunit;

namespace CybeVel.Tests.WinForm
{
    // Data and SDK part: PLs over the meta queries, the security profile, export/import of
    // metadata, meta strings and the message window.
    [Collection("Database")]
    public class ProductTests
    {
        /// <summary>
        /// Row id of the Visible property of ReloadControl; tests change it through SetProperty and
        /// bring it back.
        /// </summary>
        private static readonly Guid ReloadVisibleProp = new Guid("2549420A-C867-5E97-AC99-94F92498A7F2");
        private static readonly Guid ReloadControl = new Guid("59AC994C-A526-5913-922E-A8C6BA081E17");
        /// <summary>
        /// List whose read rights the profile grants the administrator and turns into a filter on
        /// the unit column.
        /// </summary>
        private static readonly Guid UnitsList = new Guid("438685AC-01DD-5926-8ADA-F6F21B7D9B88");
        /// <summary>
        /// Language id the meta-string test switches the session to.
        /// </summary>
        private static readonly Guid French = new Guid("CF261AE0-78DE-414F-8CC6-D3DCCCF6D85D");

        public ProductTests(DatabaseFixture db)
        {
            db.Connect();
            // Rebuilds every access table of AppManager for the administrator in the session's
            // language.
            SecurityProfiler_PL.GenerateAllSecurity(IdRepository.USER_SQL_SYSTEMBOXADMIN, AppManager.LanguageId);
        }

        [Fact]
        public void EntryFormPLInsertsThenUpdatesItsRow()
        {
            Guid id;
            using (PLBase pl = PLBase.CreateInstanceOf(PLTypeOf.EntryForm_PL, "EntryForm"))
            {
                pl.InitData(false);
                DataRow row = pl.MetaDataTable.NewRow();
                // NewRecord fills the new row's defaults, including its EntryFormID, before the
                // row is added to the table.
                pl.NewRecord(row);
                id = (Guid)row["EntryFormID"];
                row["EntryFormCD"] = "EF-T1";
                row["BinaryData"] = new byte[] { 1, 2, 3 };
                pl.MetaDataTable.Rows.Add(row);
                // The first save inserts the row, binary data included.
                Assert.True(pl.Save());

                // A second save of the same row is an update checked against the fresh row version.
                row["EntryFormCD"] = "EF-T2";
                Assert.True(pl.Save());
            }

            using (PLBase pl = PLBase.CreateInstanceOf(PLTypeOf.EntryForm_PL, "EntryForm"))
            {
                // A fresh presentation layer filtered by the saved id reads back the updated code
                // and the same bytes.
                pl.SQLWhere = $"EntryFormID = '{id}'";
                pl.InitData();
                DataRow row = Assert.Single(pl.MetaDataTable.Rows.Cast<DataRow>());
                Assert.Equal("EF-T2", row["EntryFormCD"]);
                Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])row["BinaryData"]);
            }
        }

        [Fact]
        public void SecurityProfileFillsTheAccessTablesOfEachUser()
        {
            Assert.True(AppManager.IsSysBOXAdmin());
            Assert.NotEmpty(AppManager.GetUserColumnSecurity("Products", AppManager.UserID).Rows);
            // Guid text may differ in case, so these compare ignoring case. GCCTFilter turns the
            // list rights of the query into an IN clause over its unit column.
            Assert.Equal("'BF106F40-F68B-5244-8F61-55C6848D36A4'", AppManager.GetGCCTSSecurity(IdRepository.ALLOWREAD, UnitsList), StringComparer.OrdinalIgnoreCase);
            Assert.Equal("UnitID_FK IN ('BF106F40-F68B-5244-8F61-55C6848D36A4')", Util.GCCTFilter("MQ_90001"), StringComparer.OrdinalIgnoreCase);
            Assert.Contains("56BE0D3E-35A6-55D8-9DED-A304A3F04F89", AppManager.SocietyAccessList, StringComparison.OrdinalIgnoreCase);
            // SiteAccessList is comma-separated; the administrator is expected to reach two sites.
            Assert.Equal(2, AppManager.SiteAccessList.Split(',').Length);
            Assert.Contains(AppManager.DataSubjectAccess.AsEnumerable(), r => r.Field<string>("ControlCD") == "ACT_00187");

            // The profile files hold the same rows, encrypted.
            string folder = Path.Combine(Path.GetTempPath(), "proda-profile-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            // Six paths, 0.stbx to 5.stbx, one for each profile file WriteSecurityProfile writes;
            // the third holds the data-subject table.
            string[] files = Enumerable.Range(0, 6).Select(i => Path.Combine(folder, i + ".stbx")).ToArray();
            SecurityProfiler_PL.WriteSecurityProfile(files[0], files[1], files[2], files[3], files[4], files[5]);
            // The raw file does not show the table name, while the decrypted text reads back as
            // XML with its schema and the same row count.
            Assert.DoesNotContain("DataSubjectSecurity", File.ReadAllText(files[2]));
            var read = new DataSet();
            read.ReadXml(new StringReader(FileExt.DecryptTextFileContent(files[2])), XmlReadMode.ReadSchema);
            Assert.Equal(AppManager.DataSubjectAccess.Rows.Count, read.Tables["DataSubjectSecurity"].Rows.Count);
            Directory.Delete(folder, true);

            // An ordinary user gets neither the administrators' rows nor their societies.
            SecurityProfiler_PL.GenerateAllSecurity(Seed.JDoe, AppManager.LanguageId);
            // For the ordinary user the profile lacks the administrators' action, the society list
            // is empty, and the list's read right falls back to a quoted Guid.Empty.
            Assert.DoesNotContain(AppManager.DataSubjectAccess.AsEnumerable(), r => r.Field<string>("ControlCD") == "ACT_00187");
            Assert.Equal("", AppManager.SocietyAccessList);
            Assert.Equal("'" + Guid.Empty + "'", AppManager.GetGCCTSSecurity(IdRepository.ALLOWREAD, UnitsList));
        }

        [Fact]
        public void ControlPropertiesGoToAFileAndToTheMasterAndComeBack()
        {
            string file = Path.GetTempFileName();
            // Exports the one property row. Its value is then set to 0 in the database, and
            // importing the file brings back 1.
            Assert.True(MetaControlProps_PL.ExportMetaControlProps(file, ReloadVisibleProp));
            SetProperty(ReloadVisibleProp, "Value", "0");
            Assert.Equal("0", Util.GetMetaControlPropValue(ReloadControl, "Visible"));

            Assert.True(MetaControlProps_PL.ImportMetaControlProps(file));
            Assert.Equal("1", Util.GetMetaControlPropValue(ReloadControl, "Visible"));
            string error = "";
            // A second import of the unchanged file returns false with an empty error, the
            // up-to-date case.
            Assert.False(Utils.ImportMeta(file, PLTypeOf.Void_PL, "SecurityControlProps", ref error, MissingSchemaAction.Add));
            Assert.Equal("", error);
            File.Delete(file);

            SetProperty(ReloadVisibleProp, "PropertyString", "to master");
            // Exporting to the master is checked on a separate connection opened with
            // ByPassConnectionString.
            Assert.True(MetaControlProps_PL.ExportMetaControlPropsToMaster(ReloadVisibleProp));
            using (var master = new SqlConnection(AppManager.ByPassConnectionString))
            using (SqlCommand cmd = master.CreateCommand())
            {
                cmd.CommandText = "SELECT [PropertyString] FROM [dbo].[MetaControlProperties] WHERE [ControlPropID] = @id";
                cmd.Parameters.AddWithValue("@id", ReloadVisibleProp);
                master.Open();
                Assert.Equal("to master", cmd.ExecuteScalar());
            }
            // The session is back on its own database afterwards.
            SetProperty(ReloadVisibleProp, "PropertyString", DBNull.Value);
            // After the master export the session still reads its own database, so Visible is 1
            // again.
            Assert.Equal("1", Util.GetMetaControlPropValue(ReloadControl, "Visible"));
        }

        [Fact]
        public void QueryBranchFileIsImportedOnceThenUpToDate()
        {
            // The definition is exported, its SQLOrderBy is changed and saved, and importing the
            // file restores ProductCD.
            string file = Path.GetTempFileName();
            using (var pl = new MetaCommand_PL())
            {
                Assert.True(pl.ExportMetaCommand(file, Seed.ProductsQuery));
            }
            using (var pl = new MetaCommand_PL("MetaQueries") { ID = Seed.ProductsQuery })
            {
                pl.InitData(true);
                pl.Dataset.Tables[0].Rows[0]["SQLOrderBy"] = "ProductName";
                Assert.True(pl.Save());
            }

            string error = "";
            Assert.True(Utils.ImportMeta(file, PLTypeOf.Void_PL, "MetaQueriesExport", ref error, MissingSchemaAction.Add));
            Assert.Equal("ProductCD", CybeVel.CommonExt.MetaCommand.GetMetaQueryById(Seed.ProductsQuery).SQLOrderBy);
            // Re-importing the same file returns false with no error, since nothing is left to
            // change.
            Assert.False(Utils.ImportMeta(file, PLTypeOf.Void_PL, "MetaQueriesExport", ref error, MissingSchemaAction.Add));
            Assert.Equal("", error);

            // A failed import is told apart from an up-to-date one by its message.
            Assert.False(Utils.ImportMeta(file, PLTypeOf.Void_PL, "NoSuchQuery", ref error, MissingSchemaAction.Add));
            Assert.Contains("NoSuchQuery", error);
            File.Delete(file);
        }

        [Fact]
        public void MetaStringsFollowTheSessionLanguage()
        {
            // LanguageId is global session state, so it is saved here and restored in finally.
            Guid language = AppManager.LanguageId;
            try
            {
                AppManager.LanguageId = French;
                // The entry-form key returns French text. For the second key the English text is
                // expected, and an unknown key comes back as itself.
                Assert.Equal("Toutes les données", DeskTopManager.GetMetaString("MES-000249"));
                Assert.Equal("Last {0} days", Util.GetMetaString("MES-000248"));
                Assert.Equal("MES-999999", DeskTopManager.GetMetaString("MES-999999"));
            }
            finally
            {
                AppManager.LanguageId = language;
            }
        }

        [Fact]
        public void MessageWindowReturnsTheAnswerToTheExceptionShown()
        {
            // Kept to restore the real answer handler in finally.
            var answer = MessageWindow.Answer;
            string shown = null;
            // Records the text shown and answers Cancel when offered OK and Cancel, otherwise OK.
            MessageWindow.Answer = (text, buttons, icon) => { shown = text; return buttons == MessageBoxButtons.OKCancel ? DialogResult.Cancel : DialogResult.OK; };
            try
            {
                Assert.Equal(DialogResult.Cancel, MessageWindow.ShowMessage<InvalidOperationException>(new InvalidOperationException("Outer", new Exception("Inner")), MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, false));
                // The message shown is the outer exception message, a newline, then the inner one.
                Assert.Equal("Outer" + Environment.NewLine + "Inner", shown);
                Assert.Equal(DialogResult.OK, MessageWindow.ShowMessage("Saved"));
            }
            finally
            {
                MessageWindow.Answer = answer;
            }
        }

        /// <summary>
        /// Loads the one SecurityControlProps row with this id, sets a single column and saves,
        /// failing the test if the save does not succeed.
        /// </summary>
        private static void SetProperty(Guid controlPropID, string column, object value)
        {
            using (var pl = new MetaControlProps_PL("SecurityControlProps") { ID = controlPropID })
            {
                pl.InitData(false);
                pl.MetaDataTable.Rows[0][column] = value;
                Assert.True(pl.Save());
            }
        }
    }
}
