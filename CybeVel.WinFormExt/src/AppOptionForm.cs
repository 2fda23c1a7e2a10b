/*
 * Implements an options dialog that loads the current user's option rows from the LocalOption
 * query and the AdminOption rows, keys both tables by AppOptionId, and seeds the society, site,
 * language, tree label and separator editors from them. The constructor builds the controls first
 * and then calls init, which also settles one PersonOptionID per option: the stored id, or a fresh
 * Guid when the user has none. SaveButton_Click writes every option through
 * bsp_MetaUserOptions_Save with those ids, pushes the values into the static AppOption state,
 * resets the AppManager cache and reapplies the thread culture and separators. Other buttons reset
 * the cache, regenerate security profiles through SecurityProfiler_PL, or copy the six profile
 * files under names built from a typed user, server and database.
 */
namespace CybeVel.WinFormExt
{
    using System;
    using System.IO;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid;
    using Microsoft.Data.SqlClient;
    using System.Data;
    using CybeVel.CommonExt;
    using System.Diagnostics;
    using Forms;
    using CybeVel.CommonExt.Base;
    using CybeVel.CommonExt.Utils;
    using SystemBOXSDK.PL.MetaSDK;
    using System.Threading;
    using System.Globalization;
    using System.Windows.Forms;
    using System.Drawing;
    using DevExpress.XtraTab;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraEditors.Controls;
    using System.ComponentModel;

    /// <summary>
    /// Options dialog that loads the current user's option rows and the admin option rows, fills
    /// the pickers from lookup queries, and writes each choice back through
    /// bsp_MetaUserOptions_Save. The admin tab regenerates the security profile files and copies
    /// them under another user, server and database name.
    /// </summary>
    public class AppOptionForm : XtraForm
    {
        /// <summary>
        /// Current user's option rows, filled by init, which reads every option value and
        /// PersonOptionID from this table with Rows.Find on its AppOptionId key.
        /// </summary>
        private DataTable _dataTableLocal;
        /// <summary>
        /// Admin option rows, loaded by init from the AdminOption query and keyed by AppOptionId in
        /// the same way as the local table.
        /// </summary>
        private DataTable _dataTableAdmin;

        /// <summary>
        /// Holds whichever named query init is working on. It is reassigned for each lookup, so
        /// after init it refers to the language query, the last one loaded.
        /// </summary>
        private MetaCommand _aMetaQuery;

        /// <summary>
        /// Named queries passed to MetaCommand.GetMetaQueryByName to fill the pickers. Each result
        /// must contain the columns init looks up by name, such as SocietyId, SocietyName, SiteID,
        /// StringId and DefaultString, or the column lookups fail.
        /// </summary>
        private const string Query_DefaultSociety = "LOV_LocalOption_DefaultSociety";
        private const string Query_SessionSociety = "LOV_LocalOption_SessionSociety";
        private const string Query_SessionSite = "LOV_LocalOption_SessionSite";
        private const string Query_PrmAlt = "";
        private const string Query_Language = "LOV_LocalOption_Language";

        /// <summary>
        /// Named queries for the option rows themselves. init appends a filter on the current user
        /// to the SQLFrom of the first one before filling it.
        /// </summary>
        private const string Query_LocalOption = "LocalOption";
        private const string Query_AdminOption = "AdminOption";

        Guid PersonOptionID_DefaultSociety = new Guid();
        Guid PersonOptionID_SessionSociety = new Guid();
        Guid PersonOptionID_SessionSite = new Guid();
        Guid PersonOptionID_Description = new Guid();
        Guid PersonOptionID_Language = new Guid();

        /// <summary>
        /// Row ids for the two separator options, resolved by init with the same stored-or-new rule
        /// as the ids above.
        /// </summary>
        private Guid PersonOptionID_DecimalSeparator = new Guid();
        private Guid PersonOptionID_ThousandsSeparator = new Guid();

        #region Controls

        /// <summary>
        /// Designer-created controls. InitializeComponent assigns every field in this region, and
        /// init reads and binds several of them, so it must run after InitializeComponent.
        /// </summary>
        internal DevExpress.XtraTab.XtraTabControl OptionTabControl;
        internal DevExpress.XtraTab.XtraTabPage GeneralTab;
        internal DevExpress.XtraTab.XtraTabPage DisplayTab;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        internal DevExpress.XtraEditors.GridLookUpEdit GridLookUpEditLng;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridLookUpEdit3View;
        internal DevExpress.XtraEditors.RadioGroup RadioGroupDescription;
        internal DevExpress.XtraEditors.GridLookUpEdit GridLookUpEditSessionSociety;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridLookUpEdit2View;
        internal DevExpress.XtraTab.XtraTabPage SysAdminTab;
        /// <summary>
        /// SaveButton is also the form's AcceptButton and CloseButton its CancelButton with
        /// DialogResult Cancel, both set in InitializeComponent.
        /// </summary>
        internal DevExpress.XtraEditors.SimpleButton SaveButton;
        internal DevExpress.XtraEditors.SimpleButton CloseButton;
        internal DevExpress.XtraEditors.GridLookUpEdit GridLookUpEditDefaultSociety;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridView1;
        internal System.Windows.Forms.Label Label4;
        internal DevExpress.XtraEditors.SimpleButton CCButton;
        internal DevExpress.XtraEditors.SimpleButton RefreshSecurity;
        internal System.Windows.Forms.Label Label8;
        /// <summary>
        /// Read-only box that SimpleButtonCopyTo_Click_1 overwrites with each target path as it
        /// copies the security files.
        /// </summary>
        internal DevExpress.XtraEditors.TextEdit TextEditNewFIleName;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label Label5;
        /// <summary>
        /// Prefilled by init with the current database, server and user name. The copy handler
        /// lowercases and concatenates these three values to build every target file name.
        /// </summary>
        internal DevExpress.XtraEditors.TextEdit TextEditDB;
        internal DevExpress.XtraEditors.TextEdit TextEditServer;
        internal DevExpress.XtraEditors.TextEdit TextEditUserName;
        internal DevExpress.XtraEditors.SimpleButton SimpleButtonCopyTo;


        internal System.Windows.Forms.Label Label12;
        /// <summary>
        /// Separator boxes on the display tab. SaveButton_Click copies their text into AppOption
        /// and stores it unchanged.
        /// </summary>
        internal DevExpress.XtraEditors.TextEdit TextEditThousandsSeparator;
        internal System.Windows.Forms.Label Label13;
        internal DevExpress.XtraEditors.TextEdit TextEditDecimalSeparator;


        internal System.Windows.Forms.Label Label9;
        /// <summary>
        /// Session site picker. Its list is limited to the sites of the session society that was
        /// current when init ran.
        /// </summary>
        internal DevExpress.XtraEditors.GridLookUpEdit GridLookUpEditSessionSite;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridView2;

        #endregion
        readonly string aCulture = "en-US"; //valeur par défaut

        /// <summary>
        /// Two-slot array handed to DataTable.PrimaryKey for both option tables.
        /// </summary>
        private DataColumn[] keys = new DataColumn[2];

        /// <summary>
        /// Designer component container, disposed in Dispose when it has been created.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public AppOptionForm()
        {
            InitializeComponent();

            // init writes into controls and binds data sources, so it has to follow
            // InitializeComponent. Any failure in init, such as a missing option row, makes the
            // constructor throw.
            init();
        }

        /// <summary>
        /// Builds the dialog's state from AppManager and AppOption as they are at call time, then
        /// from the option tables. Each picker follows the same order: resolve the PersonOptionID,
        /// fill the lookup query, bind the editor, then select the stored value.
        /// </summary>
        public void init()
        {
            // Seeds the copy target boxes on the admin tab with the current login values. The user
            // can edit them before pressing the copy button.
            this.TextEditUserName.Text = AppManager.UserName;
            this.TextEditServer.Text = AppManager.DbServerName;
            this.TextEditDB.Text = AppManager.DbName;

            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_LocalOption);
            // Restricts the local option rows to the current user. The doubled braces in the
            // format string come out as literal braces, so the filter compares against the user id
            // written as '{guid}'.
            _aMetaQuery.SQLFrom = _aMetaQuery.SQLFrom + string.Format(" and MetaUserOptions.UserId_FK = '{{{0}}}'", AppManager.UserID);
            // This fill passes CommandBehavior.CloseConnection, while the picker queries below
            // call FillResultQuery without an argument.
            _aMetaQuery.FillResultQuery(CommandBehavior.CloseConnection);

            // The filled table is kept in a field because every option resolved below is read from
            // it.
            _dataTableLocal = _aMetaQuery.ResultQuery;
            // Rows are looked up by AppOptionId with Rows.Find from here on. Every option id used
            // below must have a row in this result, or Find returns null and the indexer throws.
            keys[0] = _dataTableLocal.Columns["AppOptionId"];
            _dataTableLocal.PrimaryKey = keys;

            // Reuses the same keys array. Only keys[0] is set before each PrimaryKey assignment.
            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_AdminOption);
            _aMetaQuery.FillResultQuery(CommandBehavior.CloseConnection);

            _dataTableAdmin = _aMetaQuery.ResultQuery;
            keys[0] = _dataTableAdmin.Columns["AppOptionId"];
            _dataTableAdmin.PrimaryKey = keys;

            // new Guid throws when the stored language value is empty or not a Guid, so a language
            // row with a value is a precondition for opening the dialog.
            Guid aLanguageId = new Guid(_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE)["OptionValue"].ToString());
            // An empty PersonOptionID means the user has no saved row for this option yet. A fresh
            // id is generated so the save procedure receives one for the new row. The same pattern
            // repeats for every option below.
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE)["PersonOptionID"].ToString().Length == 0) PersonOptionID_Language = System.Guid.NewGuid();
            else PersonOptionID_Language = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE)["PersonOptionID"];

            // Default society: same stored-or-new id rule as the language, then the picker is
            // bound to its own lookup query.
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY)["PersonOptionID"].ToString().Length == 0) PersonOptionID_DefaultSociety = System.Guid.NewGuid();
            else PersonOptionID_DefaultSociety = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY)["PersonOptionID"];
            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_DefaultSociety);
            _aMetaQuery.FillResultQuery();

      
            // Binds the lookup to the query result. PopulateViewColumns has to run before the
            // Visible line, because that line finds the SocietyId column by name in the popup
            // view.
            GridLookUpEditDefaultSociety.Properties.DataSource = _aMetaQuery.ResultQuery;
            GridLookUpEditDefaultSociety.Properties.PopulateViewColumns();
            GridLookUpEditDefaultSociety.Properties.NullText = "(none)";
            // For a plain column, DataColumn.ToString returns the column name. So ValueMember is
            // SocietyId and DisplayMember is SocietyName: the id is stored and the name is shown.
            GridLookUpEditDefaultSociety.Properties.ValueMember = _aMetaQuery.ResultQuery.Columns["SocietyId"].ToString();
            // The popup opens at 500 by 300 pixels. All four pickers in this dialog use that size.
            GridLookUpEditDefaultSociety.Properties.PopupFormSize = new System.Drawing.Size(500, 300);
            GridLookUpEditDefaultSociety.Properties.DisplayMember = _aMetaQuery.ResultQuery.Columns["SocietyName"].ToString();
            GridLookUpEditDefaultSociety.Properties.BestFitMode = BestFitMode.BestFit; 
            GridLookUpEditDefaultSociety.Properties.View.Columns["SocietyId"].Visible = false;

            // Unlike the language, an unparseable society or site value is not an error. The
            // picker just stays empty and shows "(none)".
            Guid  _temp = new Guid();       
            // Guid.TryParse accepts both the braced and the plain hyphenated forms, so a value
            // stored either way selects the matching row.
            if (Guid.TryParse(_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY)["OptionValue"].ToString(), out _temp))
            {
                GridLookUpEditDefaultSociety.EditValue =  _temp;
            }


            //...Options pour la Society
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY)["PersonOptionID"].ToString().Length == 0) PersonOptionID_SessionSociety = System.Guid.NewGuid();
            else PersonOptionID_SessionSociety = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY)["PersonOptionID"];
            // The session society uses its own lookup query but the same SocietyId and SocietyName
            // columns as the default society picker.
            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_SessionSociety);
            _aMetaQuery.FillResultQuery();

            GridLookUpEditSessionSociety.Properties.DataSource = _aMetaQuery.ResultQuery;
            GridLookUpEditSessionSociety.Properties.PopulateViewColumns();
            GridLookUpEditSessionSociety.Properties.NullText = "(none)";
            GridLookUpEditSessionSociety.Properties.ValueMember = _aMetaQuery.ResultQuery.Columns["SocietyId"].ToString();
            GridLookUpEditSessionSociety.Properties.PopupFormSize = new System.Drawing.Size(500, 300);
            GridLookUpEditSessionSociety.Properties.DisplayMember = _aMetaQuery.ResultQuery.Columns["SocietyName"].ToString();
            GridLookUpEditSessionSociety.Properties.BestFitMode = BestFitMode.BestFit;
            GridLookUpEditSessionSociety.Properties.View.Columns["SocietyId"].Visible = false;

            // _temp is reused. TryParse overwrites it on every call, so nothing from the default
            // society parse carries over into this one.
            if (Guid.TryParse(_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY)["OptionValue"].ToString(), out _temp))
            {
                GridLookUpEditSessionSociety.EditValue = _temp;
            }

            //.. option pour le site
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSITE)["PersonOptionID"].ToString().Length == 0) PersonOptionID_SessionSite = System.Guid.NewGuid();
            else PersonOptionID_SessionSite = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSITE)["PersonOptionID"];
            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_SessionSite);
            // SQLWhere holds a format placeholder that is filled with the session society current
            // when the dialog opens. Picking a different session society here does not refresh
            // this site list until the dialog is reopened.
            _aMetaQuery.SQLWhere = string.Format(Convert.ToString(_aMetaQuery.SQLWhere), AppOption.SessionSociety);
            // The {0} placeholder in SQLWhere receives the Guid's default text, the hyphenated
            // form without braces. The filtered query is then filled for the site list.
            _aMetaQuery.FillResultQuery();

            GridLookUpEditSessionSite.Properties.DataSource = _aMetaQuery.ResultQuery;
            GridLookUpEditSessionSite.Properties.PopulateViewColumns();
            GridLookUpEditSessionSite.Properties.NullText = "(none)";
            // The key column here is SiteID, with a capital D. The same spelling is used to hide
            // it below, and the two must match exactly.
            GridLookUpEditSessionSite.Properties.ValueMember = _aMetaQuery.ResultQuery.Columns["SiteID"].ToString();
            GridLookUpEditSessionSite.Properties.PopupFormSize = new System.Drawing.Size(500, 300);
            // The display column is chosen by position from AppOption.DescriptionColumnIndex
            // rather than by name, so it follows the tree label setting.
            GridLookUpEditSessionSite.Properties.DisplayMember = _aMetaQuery.ResultQuery.Columns[AppOption.DescriptionColumnIndex].ToString();

            GridLookUpEditSessionSite.Properties.BestFitMode = BestFitMode.BestFit;
            GridLookUpEditSessionSite.Properties.View.Columns["SiteID"].Visible = false;
           

            // Uses the same parse-or-leave-empty handling as the two society pickers, so an
            // unparseable stored site just leaves "(none)" shown.
            if (Guid.TryParse(_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSITE)["OptionValue"].ToString(), out _temp))
            {
                GridLookUpEditSessionSite.EditValue = _temp;
            }

            //...Description du site sur l'arbre
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DESCRIPTION)["PersonOptionID"].ToString().Length == 0) PersonOptionID_Description = System.Guid.NewGuid();
            else PersonOptionID_Description = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DESCRIPTION)["PersonOptionID"];
            // This assigns the raw stored value. It must match one of the radio item values from
            // the resources for an item to show as selected.
            RadioGroupDescription.EditValue = _dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DESCRIPTION)["OptionValue"];
            
            //...Option pour la langue
            _aMetaQuery = MetaCommand.GetMetaQueryByName(Query_Language);
            // The language list is loaded after the language id was already parsed at the start of
            // init, so a bad stored language fails before any picker is bound.
            _aMetaQuery.FillResultQuery();

            GridLookUpEditLng.Properties.DataSource = _aMetaQuery.ResultQuery;
            GridLookUpEditLng.Properties.PopulateViewColumns();
            GridLookUpEditLng.Properties.NullText = "(none)";
            GridLookUpEditLng.Properties.ValueMember = _aMetaQuery.ResultQuery.Columns["StringId"].ToString();
            GridLookUpEditLng.Properties.PopupFormSize = new System.Drawing.Size(500, 300);
            GridLookUpEditLng.Properties.DisplayMember = _aMetaQuery.ResultQuery.Columns["DefaultString"].ToString();
            GridLookUpEditLng.Properties.BestFitMode = BestFitMode.BestFit; 
            // StringId is both the value column and the hidden column. The editor therefore shows
            // only DefaultString and stores the id.
            GridLookUpEditLng.Properties.View.Columns["StringId"].Visible = false;
            // The value is passed as a Guid to match the StringId column type used as ValueMember.
            GridLookUpEditLng.EditValue = new Guid(_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE)["OptionValue"].ToString());

            //...Option pour le séparateur décimal
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DECIMALSEPARATOR)["PersonOptionID"].ToString().Length == 0) PersonOptionID_DecimalSeparator = System.Guid.NewGuid();
            else PersonOptionID_DecimalSeparator = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_DECIMALSEPARATOR)["PersonOptionID"];
            // The separator boxes show the live AppOption values rather than the stored
            // OptionValue. Only the PersonOptionID is taken from the table.
            TextEditDecimalSeparator.Text = AppOption.DecimalSeparator;

            //...Option pour le séparateur des milliers
            if (_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_THOUSANDSSEPARATOR)["PersonOptionID"].ToString().Length == 0) PersonOptionID_ThousandsSeparator = System.Guid.NewGuid();
            else PersonOptionID_ThousandsSeparator = (Guid)_dataTableLocal.Rows.Find(IdRepository.META_METAAPPLICATIONOPTIONS_THOUSANDSSEPARATOR)["PersonOptionID"];
            // Shows the AppOption value current when init runs. After a save, that value is
            // whatever the user typed last time.
            TextEditThousandsSeparator.Text = AppOption.ThousandsSeparator;
        }

        // SaveButton_Click : Evénement - 19/02/2010
        public void SaveButton_Click(object sender, System.EventArgs e)
        {
            // Each option is saved with its own SqlCommand because AddWithValue accumulates
            // parameters on a command. Reusing one command would send duplicate parameter names.
            using (SqlCommand aCommand = Connection.Command())
            {
                // default Society
                if (GridLookUpEditDefaultSociety.EditValue != null)    
                {
                    // Only the seed for the out argument below. The value actually assigned comes
                    // from the picker.
                    Guid aDefaultSociety = AppOption.DefaultSociety;
                    // TryParse always assigns its out argument. When the text is not a Guid,
                    // AppOption.DefaultSociety becomes Guid.Empty rather than keeping its earlier
                    // value. The same applies to the session society and site.
                    Guid.TryParse( GridLookUpEditDefaultSociety.EditValue.ToString(),out aDefaultSociety);
                    AppOption.DefaultSociety = aDefaultSociety; 
                    // All option writes go through this one procedure. @UserID_FK and
                    // @AppOptionId_FK identify the option, and @PersonOptionID carries the row id
                    // that init resolved.
                    aCommand.CommandText = "bsp_MetaUserOptions_Save";
                    aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_DefaultSociety);
                    aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                    aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY);
                    // The stored text is EditValue.ToString(), the Guid's plain hyphenated form.
                    // init parses it back with Guid.TryParse on the next opening.
                    aCommand.Parameters.AddWithValue("@OptionValue", GridLookUpEditDefaultSociety.EditValue.ToString());
                    aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                    aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                    // @SPResult is added with its default Input direction and value 0. No value is
                    // read back from it after execution.
                    aCommand.Parameters.AddWithValue("@SPResult", 0);
                    // An exception here leaves the handler before any later option is written or
                    // AppOption is refreshed.
                    int aRowAffected = aCommand.ExecuteNonQuery();
                }
            }

            // session Society
            using (SqlCommand aCommand = Connection.Command())
            {
                // Same null guard, AppOption update and parameter set as the default society, with
                // the session society's id and AppOptionId.
                if (GridLookUpEditSessionSociety.EditValue != null) {
                    Guid aSessionSociety = AppOption.SessionSociety;
                    Guid.TryParse(GridLookUpEditSessionSociety.EditValue.ToString(), out aSessionSociety);
                    AppOption.SessionSociety = aSessionSociety;
                    aCommand.CommandText = "bsp_MetaUserOptions_Save";
                    aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_SessionSociety);
                    aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                    aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY);
                    aCommand.Parameters.AddWithValue("@OptionValue", GridLookUpEditSessionSociety.EditValue.ToString());
                    aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                    aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                    aCommand.Parameters.AddWithValue("@SPResult", 0);
                    aCommand.ExecuteNonQuery();
                }
            }

            // session Site
            using (SqlCommand aCommand = Connection.Command())
            {
                // Same pattern again for the session site. A null EditValue, as when the picker
                // shows "(none)", skips both the write and the AppOption update.
                if (GridLookUpEditSessionSite.EditValue != null) { 
                    Guid aSessionSite = AppOption.SessionSite;
                    Guid.TryParse(GridLookUpEditSessionSite.EditValue.ToString(), out aSessionSite);
                    AppOption.SessionSite = aSessionSite;

                    aCommand.CommandText = "bsp_MetaUserOptions_Save";
                    aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                    aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_SessionSite);
                    aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                    aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSITE);
                    aCommand.Parameters.AddWithValue("@OptionValue", GridLookUpEditSessionSite.EditValue.ToString());
                    aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                    aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                    aCommand.Parameters.AddWithValue("@SPResult", 0);
                    aCommand.ExecuteNonQuery();
                }
            }

            // Meta Description
            using (SqlCommand aCommand = Connection.Command())
            {
                // The tree label option has no null check. RadioGroupDescription.EditValue must be
                // set, or ToString throws here after the earlier options were already written.
                aCommand.CommandText = "bsp_MetaUserOptions_Save";
                aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_Description);
                aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_DESCRIPTION);
                // Stores the selected radio item's value as text. init assigns that stored text
                // straight back to EditValue on the next opening.
                aCommand.Parameters.AddWithValue("@OptionValue", RadioGroupDescription.EditValue.ToString());
                aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                aCommand.Parameters.AddWithValue("@SPResult", 0);
                aCommand.ExecuteNonQuery();
            }


            // Language (Appel en refresh aussi)

            SaveLanguage();


            // DecimalSeparator
            using (SqlCommand aCommand = Connection.Command())
            {
                // The separator text is taken as typed. An empty box is stored and applied as an
                // empty separator.
                AppOption.DecimalSeparator = TextEditDecimalSeparator.Text;

                // The decimal separator is written even if unchanged, with the text already copied
                // into AppOption.
                aCommand.CommandText = "bsp_MetaUserOptions_Save";
                aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_DecimalSeparator);
                aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_DECIMALSEPARATOR);
                // Passes the value just copied into AppOption, so the stored separator and the
                // live one are the same string.
                aCommand.Parameters.AddWithValue("@OptionValue", AppOption.DecimalSeparator);
                aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                aCommand.Parameters.AddWithValue("@SPResult", 0);
                aCommand.ExecuteNonQuery();
            }

            // ThousandsSeparator
            using (SqlCommand aCommand = Connection.Command())
            {
                // The thousands separator follows the same steps as the decimal separator: copy
                // the text to AppOption, then store it.
                AppOption.ThousandsSeparator = TextEditThousandsSeparator.Text;

                aCommand.CommandText = "bsp_MetaUserOptions_Save";
                aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_ThousandsSeparator);
                aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_THOUSANDSSEPARATOR);
                aCommand.Parameters.AddWithValue("@OptionValue", AppOption.ThousandsSeparator);
                aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                aCommand.Parameters.AddWithValue("@SPResult", 0);
                aCommand.ExecuteNonQuery();
            }


            // The cache reset comes before reading the culture, so ApplicationOption reflects the
            // options just saved rather than the cached ones.
            ResetCache();

            // This local shadows the aCulture field.
            string aCulture = AppManager.ApplicationOption.Culture;

            // Assign the Culture string to the thread.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(aCulture);
            // Both cultures take the same name: CurrentCulture drives number and date formatting,
            // and CurrentUICulture drives resource lookup. new CultureInfo throws
            // CultureNotFoundException for an unknown name. Only the thread running this handler
            // is changed.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(aCulture);

            // Runs after the thread culture change so the separators are applied on top of the new
            // culture.
            AppOption.GetSeparator();

            // Re-enables Close, which GridLookUpEditLng_EditValueChanged disables when the
            // language changes, so the user must save before closing with that button.
            CloseButton.Enabled = true;
        }

        /// <summary>
        /// Shared by Save and RefreshSecurity so the security regeneration uses the language
        /// currently picked in the dialog. GridLookUpEditLng.EditValue must not be null.
        /// </summary>
        private void SaveLanguage()
        {
            // A new command for each call, so calling SaveLanguage repeatedly never accumulates
            // parameters.
            using (SqlCommand aCommand = Connection.Command())
            {
                aCommand.CommandText = "bsp_MetaUserOptions_Save";
                aCommand.CommandType = System.Data.CommandType.StoredProcedure;
                aCommand.Parameters.AddWithValue("@PersonOptionID", PersonOptionID_Language);
                aCommand.Parameters.AddWithValue("@UserID_FK", AppManager.UserID);
                aCommand.Parameters.AddWithValue("@AppOptionId_FK", IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE);
                // The picker's StringId value is stored as text. init later parses it with new
                // Guid, so it must be a Guid string, or the next opening of the dialog throws.
                aCommand.Parameters.AddWithValue("@OptionValue", GridLookUpEditLng.EditValue.ToString());
                aCommand.Parameters.AddWithValue("@PrecedenceOrder", 0); // user option
                aCommand.Parameters.AddWithValue("@UserName", AppManager.UserName);
                aCommand.Parameters.AddWithValue("@SPResult", 0);
                aCommand.ExecuteNonQuery();
            }

        }

        /// <summary>
        /// Thin wrapper over AppManager.ResetCache, used by the save handler and the cache button.
        /// RefreshSecurity_Click calls AppManager.ResetCache directly.
        /// </summary>
        private void ResetCache()
        {
            {
                  AppManager.ResetCache();
            }
         
        }

        /// <summary>
        /// Handler for the cache reset button on the admin tab.
        /// </summary>
        public void CCButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any exception from the reset is shown to the user instead of propagating out of
                // the click handler.
                ResetCache();

                MessageWindow.ShowMessage("Reset Cache Successful", System.Windows.Forms.MessageBoxButtons.OK,MessageBoxIcon.Information, false);
            }
            catch (Exception ex)
            {
                // The exception is shown with OK and Cancel buttons. Which button the user picks
                // is not read.
                MessageWindow.ShowMessage(ex, MessageBoxButtons.OKCancel, MessageBoxIcon.Information, false);
            }
        }

        /// <summary>
        /// Saves the language, clears the cache, and regenerates the security data. When .stbx
        /// files exist in the application data folder, it also deletes them, regenerates, and
        /// writes the profile files again.
        /// </summary>
        public void RefreshSecurity_Click(object sender, System.EventArgs e)
        {
            // The wait dialog's title and caption come from meta strings looked up by key through
            // DeskTopManager.
            DevExpress.Utils.WaitDialogForm wait = null;
            wait = new DevExpress.Utils.WaitDialogForm(SystemBOXSDK.DeskTopManager.GetMetaString("MES-000009"), SystemBOXSDK.DeskTopManager.GetMetaString("MES-000010"));
            // UseDefaultLookAndFeel and UseWindowsXPTheme are turned off so the dialog follows the
            // Blue skin set here instead of the application default.
            wait.LookAndFeel.SkinName = "Blue";
            wait.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            wait.LookAndFeel.UseDefaultLookAndFeel = false;
            wait.LookAndFeel.UseWindowsXPTheme = false;

            wait.Show();


            // The language must be saved and the cache reset before generation, because generation
            // reads AppManager.ApplicationOption.LanguageId.
            SaveLanguage();
            AppManager.ResetCache();

            // This first generation runs in every case, even when the data folder holds no .stbx
            // files.
            SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.ApplicationOption.LanguageId);
  

            // delete files in memory local path
            if (Directory.GetFiles(SystemBOXSDK.DeskTopManager.ApplicationDataFolder, "*.stbx").Length > 0)
            {
                // Lists the folder again rather than reusing the count check. Every .stbx file in
                // ApplicationDataFolder is deleted, not only the six profile files.
                foreach (string aFile in Directory.GetFiles(SystemBOXSDK.DeskTopManager.ApplicationDataFolder, "*.stbx"))
                {
                    System.IO.File.Delete(aFile);

                }


                // A second listing checks whether the deletes took effect. The message depends on
                // whether any file remains.
                if ((Directory.GetFiles(SystemBOXSDK.DeskTopManager.ApplicationDataFolder, "*.stbx").Length > 0))
                {
                   MessageWindow.ShowMessage("Security Files Always Exists", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                }
                else
                {
                    // Whichever message is shown, the second generation and the profile write
                    // below still run.
                    MessageWindow.ShowMessage(" Files be be refreshed, Please Save and restart SystemBOX "
                        , System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, false);
                }

                // Regenerates after the deletes and then writes the profiles. WriteSecurityProfile
                // receives the six file names in the order user column, data field, data subject,
                // site, society, group list.
                SecurityProfiler_PL.GenerateAllSecurity(AppManager.UserID, AppManager.ApplicationOption.LanguageId);

                // force load of files
                SecurityProfiler_PL.WriteSecurityProfile(
                                                                   SystemBOXSDK.DeskTopManager.SecurityFileNameUserColumnSecurity,
                                                                  SystemBOXSDK.DeskTopManager.SecurityFileNameDataFieldSecurity,
                                                                                                      SystemBOXSDK.DeskTopManager.SecurityFileNameDataSubjectSecurity,
                                                                                                      SystemBOXSDK.DeskTopManager.SecurityFileNameSiteSecurity,
                                                                                                      SystemBOXSDK.DeskTopManager.SecurityFileNameSocietySecurity,
                                                                                                     SystemBOXSDK.DeskTopManager.SecurityFileNameGroupListSecurity
                                                                                                   );



            }

            // The wait dialog is closed only on this path. It is shown before any file or database
            // work starts.
            wait.Close();
     
        }

        /// <summary>
        /// Copies the six current security files to names built from the user, server and database
        /// typed on the admin tab, so they can be used for that combination.
        /// </summary>
        public void SimpleButtonCopyTo_Click_1(object sender, System.EventArgs e)
        {
            DevExpress.Utils.WaitDialogForm wait = null;

            // Title and caption are fixed French text here rather than meta strings.
            wait = new DevExpress.Utils.WaitDialogForm("Un Instant svp", "Copie des fichiers...");
            wait.LookAndFeel.SkinName = "Blue";
            wait.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            wait.LookAndFeel.UseDefaultLookAndFeel = false;
            wait.LookAndFeel.UseWindowsXPTheme = false;

            // The name key is the file kind followed by the lowercased user, server and database.
            // For example, "UserColumnSecurity" + "jdoe" + "srv1" + "db1" gives
            // "UserColumnSecurityjdoesrv1db1", which FileExt.EncodedFileName turns into the .stbx
            // file name. Case differences in the boxes therefore map to the same file.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
                , Convert.ToString((FileExt.EncodedFileName("UserColumnSecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"))));

            // Overwrite is true, so an existing file for that user, server and database is
            // replaced without a prompt.
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameUserColumnSecurity
               , TextEditNewFIleName.Text, true);
            // File.Copy keeps the source's last write time. It is set to now so the copy counts as
            // freshly written.
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);


            // TextEditNewFIleName is overwritten for each file, so after the run it shows only the
            // last copied path.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
               , FileExt.EncodedFileName("DataFieldSecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"));
            // The data field copy follows the same naming rule: a kind prefix plus the lowercased
            // user, server and database, encoded with the stbx extension, then copied with
            // overwrite and stamped with the current time.
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameDataFieldSecurity
              , TextEditNewFIleName.Text, true);
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);

            // The data subject file, named and copied the same way.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
              , FileExt.EncodedFileName("DataSubjectSecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"));
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameDataSubjectSecurity
              , TextEditNewFIleName.Text, true);
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);

            // The site file, named and copied the same way.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
             , FileExt.EncodedFileName("SiteSecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"));
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameSiteSecurity
              , TextEditNewFIleName.Text, true);      
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);

            // The society file, named and copied the same way.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
             , FileExt.EncodedFileName("SocietySecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"));
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameSocietySecurity
              , TextEditNewFIleName.Text, true);      
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);

            // The group list file is last, so its path is the one left in TextEditNewFIleName.
            TextEditNewFIleName.Text = Path.Combine(SystemBOXSDK.DeskTopManager.ApplicationDataFolder
                , FileExt.EncodedFileName("GroupListSecurity" + TextEditUserName.Text.ToLower() + TextEditServer.Text.ToLower() + TextEditDB.Text.ToLower(), "stbx"));
            System.IO.File.Copy(SystemBOXSDK.DeskTopManager.SecurityFileNameGroupListSecurity
              , TextEditNewFIleName.Text, true);
            System.IO.File.SetLastWriteTime(TextEditNewFIleName.Text, DateTime.Now);
            // Any exception from a copy or timestamp call leaves the handler before this point, so
            // the confirmation below appears only after all six files were copied.
            wait.Close();
            MessageWindow.ShowMessage("Copy of new security file done.", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, false);
        }


        /// <summary>
        /// Load handler wired in InitializeComponent. All loading happens earlier, in init, called
        /// from the constructor.
        /// </summary>
        public void AppOptionForm_Load(object sender, System.EventArgs e)
        {          

        }

        /// <summary>
        /// Disabling Close forces a save after a language change, and SaveButton_Click re-enables
        /// it.
        /// </summary>
        private void GridLookUpEditLng_EditValueChanged(object sender, EventArgs e)
        {
            CloseButton.Enabled = false;
        }

        /// <summary>
        /// Attached to the language editor's CausesValidationChanged event in InitializeComponent.
        /// </summary>
        private void GridLookUpEditLng_CausesValidationChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code when Just My
        /// Code is on.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // components is only non-null when the designer adds container components. The check
            // avoids disposing a null container.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Base disposal always runs, after the designer container when there is one.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: creates every control, applies texts, positions and the two radio items
        /// from the form's resources, places the controls on the three tabs, and wires the Save,
        /// Refresh security, copy, cache and Load handlers. DebuggerStepThrough keeps the debugger
        /// from stepping into it.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppOptionForm));
            this.OptionTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.GeneralTab = new DevExpress.XtraTab.XtraTabPage();
            this.Label9 = new System.Windows.Forms.Label();
            this.GridLookUpEditSessionSite = new DevExpress.XtraEditors.GridLookUpEdit();
            this.GridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RefreshSecurity = new DevExpress.XtraEditors.SimpleButton();
            this.Label4 = new System.Windows.Forms.Label();
            this.GridLookUpEditDefaultSociety = new DevExpress.XtraEditors.GridLookUpEdit();
            this.GridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.GridLookUpEditLng = new DevExpress.XtraEditors.GridLookUpEdit();
            this.GridLookUpEdit3View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RadioGroupDescription = new DevExpress.XtraEditors.RadioGroup();
            this.GridLookUpEditSessionSociety = new DevExpress.XtraEditors.GridLookUpEdit();
            this.GridLookUpEdit2View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.DisplayTab = new DevExpress.XtraTab.XtraTabPage();
            this.Label12 = new System.Windows.Forms.Label();
            this.TextEditThousandsSeparator = new DevExpress.XtraEditors.TextEdit();
            this.Label13 = new System.Windows.Forms.Label();
            this.TextEditDecimalSeparator = new DevExpress.XtraEditors.TextEdit();
            this.SysAdminTab = new DevExpress.XtraTab.XtraTabPage();
            this.Label8 = new System.Windows.Forms.Label();
            this.TextEditNewFIleName = new DevExpress.XtraEditors.TextEdit();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.TextEditDB = new DevExpress.XtraEditors.TextEdit();
            this.TextEditServer = new DevExpress.XtraEditors.TextEdit();
            this.TextEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.SimpleButtonCopyTo = new DevExpress.XtraEditors.SimpleButton();
            this.CCButton = new DevExpress.XtraEditors.SimpleButton();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.OptionTabControl)).BeginInit();
            this.OptionTabControl.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditSessionSite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditDefaultSociety.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditLng.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEdit3View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditSessionSociety.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEdit2View)).BeginInit();
            this.DisplayTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditThousandsSeparator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDecimalSeparator.Properties)).BeginInit();
            this.SysAdminTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditNewFIleName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditUserName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // OptionTabControl
            // 
            resources.ApplyResources(this.OptionTabControl, "OptionTabControl");
            this.OptionTabControl.Name = "OptionTabControl";
            this.OptionTabControl.SelectedTabPage = this.GeneralTab;
            this.OptionTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.GeneralTab,
            this.DisplayTab,
            this.SysAdminTab});
            // 
            // GeneralTab
            // 
            this.GeneralTab.Controls.Add(this.Label9);
            this.GeneralTab.Controls.Add(this.GridLookUpEditSessionSite);
            this.GeneralTab.Controls.Add(this.RefreshSecurity);
            this.GeneralTab.Controls.Add(this.Label4);
            this.GeneralTab.Controls.Add(this.GridLookUpEditDefaultSociety);
            this.GeneralTab.Controls.Add(this.Label3);
            this.GeneralTab.Controls.Add(this.Label2);
            this.GeneralTab.Controls.Add(this.Label1);
            this.GeneralTab.Controls.Add(this.GridLookUpEditLng);
            this.GeneralTab.Controls.Add(this.RadioGroupDescription);
            this.GeneralTab.Controls.Add(this.GridLookUpEditSessionSociety);
            this.GeneralTab.Name = "GeneralTab";
            resources.ApplyResources(this.GeneralTab, "GeneralTab");
            // 
            // Label9
            // 
            resources.ApplyResources(this.Label9, "Label9");
            this.Label9.Name = "Label9";
            // 
            // GridLookUpEditSessionSite
            // 
            resources.ApplyResources(this.GridLookUpEditSessionSite, "GridLookUpEditSessionSite");
            this.GridLookUpEditSessionSite.Name = "GridLookUpEditSessionSite";
            this.GridLookUpEditSessionSite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridLookUpEditSessionSite.Properties.Buttons"))))});
            this.GridLookUpEditSessionSite.Properties.PopupView = this.GridView2;
            // 
            // GridView2
            // 
            this.GridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GridView2.Name = "GridView2";
            this.GridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridView2.OptionsView.ShowGroupPanel = false;
            // 
            // RefreshSecurity
            // 
            resources.ApplyResources(this.RefreshSecurity, "RefreshSecurity");
            this.RefreshSecurity.Name = "RefreshSecurity";
            this.RefreshSecurity.Click += new System.EventHandler(this.RefreshSecurity_Click);
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // GridLookUpEditDefaultSociety
            // 
            resources.ApplyResources(this.GridLookUpEditDefaultSociety, "GridLookUpEditDefaultSociety");
            this.GridLookUpEditDefaultSociety.Name = "GridLookUpEditDefaultSociety";
            this.GridLookUpEditDefaultSociety.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridLookUpEditDefaultSociety.Properties.Buttons"))))});
            this.GridLookUpEditDefaultSociety.Properties.PopupView = this.GridView1;
            // 
            // GridView1
            // 
            this.GridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GridView1.Name = "GridView1";
            this.GridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridView1.OptionsView.ShowGroupPanel = false;
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // GridLookUpEditLng
            // 
            resources.ApplyResources(this.GridLookUpEditLng, "GridLookUpEditLng");
            this.GridLookUpEditLng.Name = "GridLookUpEditLng";
            this.GridLookUpEditLng.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridLookUpEditLng.Properties.Buttons"))))});
            this.GridLookUpEditLng.Properties.PopupView = this.GridLookUpEdit3View;
            this.GridLookUpEditLng.CausesValidationChanged += new System.EventHandler(this.GridLookUpEditLng_CausesValidationChanged);
            // 
            // GridLookUpEdit3View
            // 
            this.GridLookUpEdit3View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GridLookUpEdit3View.Name = "GridLookUpEdit3View";
            this.GridLookUpEdit3View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridLookUpEdit3View.OptionsView.ShowGroupPanel = false;
            // 
            // RadioGroupDescription
            // 
            resources.ApplyResources(this.RadioGroupDescription, "RadioGroupDescription");
            this.RadioGroupDescription.Name = "RadioGroupDescription";
            this.RadioGroupDescription.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("RadioGroupDescription.Properties.Items"), resources.GetString("RadioGroupDescription.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("RadioGroupDescription.Properties.Items2"), resources.GetString("RadioGroupDescription.Properties.Items3"))});
            // 
            // GridLookUpEditSessionSociety
            // 
            resources.ApplyResources(this.GridLookUpEditSessionSociety, "GridLookUpEditSessionSociety");
            this.GridLookUpEditSessionSociety.Name = "GridLookUpEditSessionSociety";
            this.GridLookUpEditSessionSociety.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("GridLookUpEditSessionSociety.Properties.Buttons"))))});
            this.GridLookUpEditSessionSociety.Properties.PopupView = this.GridLookUpEdit2View;
            // 
            // GridLookUpEdit2View
            // 
            this.GridLookUpEdit2View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.GridLookUpEdit2View.Name = "GridLookUpEdit2View";
            this.GridLookUpEdit2View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GridLookUpEdit2View.OptionsView.ShowGroupPanel = false;
            // 
            // DisplayTab
            // 
            this.DisplayTab.Controls.Add(this.Label12);
            this.DisplayTab.Controls.Add(this.TextEditThousandsSeparator);
            this.DisplayTab.Controls.Add(this.Label13);
            this.DisplayTab.Controls.Add(this.TextEditDecimalSeparator);
            this.DisplayTab.Name = "DisplayTab";
            resources.ApplyResources(this.DisplayTab, "DisplayTab");
            // 
            // Label12
            // 
            resources.ApplyResources(this.Label12, "Label12");
            this.Label12.Name = "Label12";
            // 
            // TextEditThousandsSeparator
            // 
            resources.ApplyResources(this.TextEditThousandsSeparator, "TextEditThousandsSeparator");
            this.TextEditThousandsSeparator.Name = "TextEditThousandsSeparator";
            // 
            // Label13
            // 
            resources.ApplyResources(this.Label13, "Label13");
            this.Label13.Name = "Label13";
            // 
            // TextEditDecimalSeparator
            // 
            resources.ApplyResources(this.TextEditDecimalSeparator, "TextEditDecimalSeparator");
            this.TextEditDecimalSeparator.Name = "TextEditDecimalSeparator";
            // 
            // SysAdminTab
            // 
            this.SysAdminTab.Controls.Add(this.Label8);
            this.SysAdminTab.Controls.Add(this.TextEditNewFIleName);
            this.SysAdminTab.Controls.Add(this.Label7);
            this.SysAdminTab.Controls.Add(this.Label6);
            this.SysAdminTab.Controls.Add(this.Label5);
            this.SysAdminTab.Controls.Add(this.TextEditDB);
            this.SysAdminTab.Controls.Add(this.TextEditServer);
            this.SysAdminTab.Controls.Add(this.TextEditUserName);
            this.SysAdminTab.Controls.Add(this.SimpleButtonCopyTo);
            this.SysAdminTab.Controls.Add(this.CCButton);
            this.SysAdminTab.Name = "SysAdminTab";
            resources.ApplyResources(this.SysAdminTab, "SysAdminTab");
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.Label8.Name = "Label8";
            // 
            // TextEditNewFIleName
            // 
            resources.ApplyResources(this.TextEditNewFIleName, "TextEditNewFIleName");
            this.TextEditNewFIleName.Name = "TextEditNewFIleName";
            this.TextEditNewFIleName.Properties.ReadOnly = true;
            // 
            // Label7
            // 
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.Name = "Label7";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // TextEditDB
            // 
            resources.ApplyResources(this.TextEditDB, "TextEditDB");
            this.TextEditDB.Name = "TextEditDB";
            // 
            // TextEditServer
            // 
            resources.ApplyResources(this.TextEditServer, "TextEditServer");
            this.TextEditServer.Name = "TextEditServer";
            // 
            // TextEditUserName
            // 
            resources.ApplyResources(this.TextEditUserName, "TextEditUserName");
            this.TextEditUserName.Name = "TextEditUserName";
            // 
            // SimpleButtonCopyTo
            // 
            resources.ApplyResources(this.SimpleButtonCopyTo, "SimpleButtonCopyTo");
            this.SimpleButtonCopyTo.Name = "SimpleButtonCopyTo";
            this.SimpleButtonCopyTo.Click += new System.EventHandler(this.SimpleButtonCopyTo_Click_1);
            // 
            // CCButton
            // 
            resources.ApplyResources(this.CCButton, "CCButton");
            this.CCButton.Name = "CCButton";
            this.CCButton.Click += new System.EventHandler(this.CCButton_Click);
            // 
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.CloseButton, "CloseButton");
            this.CloseButton.Name = "CloseButton";
            // 
            // AppOptionForm
            // 
            this.AcceptButton = this.SaveButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CloseButton;
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.SaveButton);
            this.Controls.Add(this.OptionTabControl);
            this.LookAndFeel.SkinName = "Blue";
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppOptionForm";
            this.Load += new System.EventHandler(this.AppOptionForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OptionTabControl)).EndInit();
            this.OptionTabControl.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.GeneralTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditSessionSite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditDefaultSociety.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditLng.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEdit3View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadioGroupDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEditSessionSociety.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridLookUpEdit2View)).EndInit();
            this.DisplayTab.ResumeLayout(false);
            this.DisplayTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditThousandsSeparator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDecimalSeparator.Properties)).EndInit();
            this.SysAdminTab.ResumeLayout(false);
            this.SysAdminTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditNewFIleName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditUserName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
