using System;
using System.Data;
using System.Globalization;
using System.Threading;
using CybeVel.CommonExt.Cache;
using CybeVel.CommonExt.Scripting;

namespace CybeVel.CommonExt.Base
{
    /// <summary>
    /// The options of the signed-in user (or the application defaults when there is no user).
    /// Building it reads the option table from the database: the "AdminOption" meta query (one row
    /// per application option) overlaid with the "LocalOption" meta query restricted to the user
    /// (the user's own values, as the options dialog reads them), both keyed by AppOptionId with an
    /// OptionValue column. The table is kept in the cache under "CacheAppOption", where
    /// AppManager.GetMetaOptionFromCacheExt finds it, and OptionInit applies it to this object and
    /// to the static session options. ClientSDK, DefaultSDK, UnLockKey, UnLockKeyClass and
    /// TouchMode are set by the host; AppManager falls back to the option table when they are unset.
    /// </summary>
    public class AppOption
    {
        private const string CacheAppOption = "CacheAppOption";
        private const string Query_LocalOption = "LocalOption";
        private const string Query_AdminOption = "AdminOption";
        private const string DefaultCulture = "en-US";

        #region Session options (static)
        public static string UpdateURI { get; set; }
        /// <summary>Index of the description column in LOV results: 2 principal (_PRM), 3 alternative (_ALT).</summary>
        public static int DescriptionColumnIndex { get; set; } = PropertyColIdx.PRM;
        public static string ClientSDK { get; set; }
        public static string DefaultSDK { get; set; }
        public static Guid UnLockKey { get; set; }
        public static string UnLockKeyClass { get; set; }
        public static bool TouchMode { get; set; }
        public static string DecimalSeparator { get; set; }
        public static string ThousandsSeparator { get; set; }
        public static Guid DefaultSociety { get; set; }
        public static Guid SessionSociety { get; set; }
        public static Guid SessionSite { get; set; }
        /// <summary>.NET format of a date written into SQL text for the session's DATEFORMAT.</summary>
        public static string SQLdateformat { get; set; } = IdRepository.toSQLdateformat["mdy"];
        #endregion

        public Guid? UserId { get; set; }
        public Guid LanguageId { get; set; }
        public string Culture { get; set; }
        public string DBCurrentLanguage { get; set; }
        public string ApplicationTitle { get; set; }

        /// <summary>
        /// Application defaults, with no user.
        /// </summary>
        public AppOption() : this(null)
        {
        }

        /// <summary>
        /// Loads the options of the given user from the database into the cache and applies them.
        /// </summary>
        public AppOption(Guid? userId)
        {
            UserId = userId;
            CacheExt.AddInfiniteCacheObject(CacheAppOption, LoadOptionTable(userId));
            OptionInit();
        }

        /// <summary>
        /// Applies the cached option table, reading it again from the database when the cache was
        /// emptied.
        /// </summary>
        public void OptionInit()
        {
            DataTable options = CacheExt.GetCacheObject(CacheAppOption) as DataTable;
            if (options == null)
            {
                options = LoadOptionTable(UserId);
                CacheExt.AddInfiniteCacheObject(CacheAppOption, options);
            }

            Guid guidValue;
            int intValue;
            string value;

            Culture = GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_VALUE_CULTURE);
            if (string.IsNullOrWhiteSpace(Culture))
            {
                Culture = DefaultCulture;
            }
            LanguageId = Guid.TryParse(GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE), out guidValue) ? guidValue : Guid.Empty;
            ApplicationTitle = GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_APPLICATIONTITLE) ?? string.Empty;

            // SQL Server language of the culture ("fr-ca", else the two-letter name such as "en");
            // an unknown culture keeps the server's default language.
            string sqlLanguage;
            if (!IdRepository.toSQLLanguage.TryGetValue(Culture.ToLowerInvariant(), out sqlLanguage))
            {
                IdRepository.toSQLLanguage.TryGetValue(new CultureInfo(Culture).TwoLetterISOLanguageName, out sqlLanguage);
            }
            DBCurrentLanguage = sqlLanguage ?? string.Empty;
            // French sessions read dates day first (dmy); English ones month first (mdy).
            SQLdateformat = IdRepository.toSQLdateformat[DBCurrentLanguage == "French" ? "dmy" : "mdy"];

            if (int.TryParse(GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_DESCRIPTION), out intValue))
            {
                DescriptionColumnIndex = intValue;
            }
            DefaultSociety = Guid.TryParse(GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_DEFAULTSOCIETY), out guidValue) ? guidValue : Guid.Empty;
            SessionSociety = Guid.TryParse(GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSOCIETY), out guidValue) ? guidValue : Guid.Empty;
            SessionSite = Guid.TryParse(GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_SESSIONSITE), out guidValue) ? guidValue : Guid.Empty;
            value = GetOption(options, IdRepository.META_METAAPPLICATIONOPTIONS_UPDATEURI);
            if (value != null)
            {
                UpdateURI = value;
            }
        }

        /// <summary>
        /// Reads the decimal and thousands separators from the cached options. An option with no
        /// row takes the separator of the current thread culture; a stored empty value stays empty.
        /// Both are then applied to the current thread culture and to the settings the grids read.
        /// </summary>
        public static void GetSeparator()
        {
            NumberFormatInfo numberFormat = Thread.CurrentThread.CurrentCulture.NumberFormat;
            DecimalSeparator = (string)AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_DECIMALSEPARATOR) ?? numberFormat.NumberDecimalSeparator;
            ThousandsSeparator = (string)AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_THOUSANDSSEPARATOR) ?? numberFormat.NumberGroupSeparator;
            numberFormat.NumberDecimalSeparator = DecimalSeparator;
            numberFormat.NumberGroupSeparator = ThousandsSeparator;
            Properties.Settings.Default.decimalSeparator = DecimalSeparator;
            Properties.Settings.Default.thousandsSeparator = ThousandsSeparator;
        }

        private static string GetOption(DataTable options, Guid optionId)
        {
            DataRow row = options.Rows.Find(optionId);
            return (row == null || row.IsNull("OptionValue")) ? null : row["OptionValue"].ToString();
        }

        /// <summary>
        /// The application options overlaid with the user's own values, keyed by AppOptionId.
        /// Without a user, no user row matches and the application values stay.
        /// </summary>
        private static DataTable LoadOptionTable(Guid? userId)
        {
            DataTable options = FillOptionQuery(Query_AdminOption, null);
            // Same restriction as the options dialog: the user's rows are joined on the user id.
            DataTable userOptions = FillOptionQuery(Query_LocalOption, string.Format(" and MetaUserOptions.UserId_FK = '{{{0}}}'", userId ?? Guid.Empty));
            foreach (DataRow userRow in userOptions.Rows)
            {
                DataRow row = options.Rows.Find(userRow["AppOptionId"]);
                if (row == null)
                {
                    options.Rows.Add(userRow["AppOptionId"], userRow["OptionValue"]);
                }
                else if (!userRow.IsNull("OptionValue"))
                {
                    row["OptionValue"] = userRow["OptionValue"];
                }
            }
            options.AcceptChanges();
            return options;
        }

        private static DataTable FillOptionQuery(string queryName, string fromFilter)
        {
            // A copy of the definition, so the shared cached one keeps its own FROM clause.
            MetaCommand mq = new MetaCommand();
            MetaCommand.GetMetaQueryByName(queryName).CopyTo(mq);
            mq.SQLFrom += fromFilter;
            mq.FillResultQuery(CommandBehavior.CloseConnection);
            DataTable options = mq.ResultQuery.DefaultView.ToTable(CacheAppOption, false, "AppOptionId", "OptionValue");
            options.PrimaryKey = new DataColumn[] { options.Columns["AppOptionId"] };
            return options;
        }
    }
}
