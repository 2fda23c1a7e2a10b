/*
 * Loads one application's metadata by name and then its options. The constructor must run
 * FillMetaApplication before FillMetaApplicationOption, because the option query filters by the
 * ApplicationID that the first query sets. Both methods reuse the single mq field, so each call
 * replaces the previous query and result. Options go into a dictionary keyed by option name.
 */
using CybeVel.CommonExt.Base;
using System;
using System.Data;
using System.Data.Common;

namespace CybeVel.CommonExt
{
    public class MetaApplication : IDisposable
    {
        private MetaCommand mq;
        private bool disposedValue = false;

        public Guid ApplicationID;
        public string AppName;
        public bool SystemRecord;

        private MetaApplicationOptions _metaApplicationOptions = new MetaApplicationOptions();
        public MetaApplicationOptions MetaApplicationOptions
        {
            get
            {
                return _metaApplicationOptions;
            }
        }

        public MetaApplication(string appName)
        {
            AppName = appName;
            FillMetaApplication();
            FillMetaApplicationOption();
        }

        public void FillMetaApplication()
        {
            mq = MetaCommand.GetMetaQueryByName("MetaApplications", null);
            // Doubling single quotes keeps the name a valid SQL literal; a null name is searched
            // as an empty string.
            mq.SQLWhere = string.Format("AppName = '{0}'", (AppName ?? string.Empty).Replace("'", "''"));
            mq.FillResultQuery(CommandBehavior.CloseConnection, null);

            // When several rows match, the last one's values win; when none match, the fields keep
            // whatever they held before.
            foreach (DataRow dr in mq.ResultQuery.Rows)
            {
                ApplicationID = (Guid)dr["ApplicationID"];
                AppName = dr["AppName"].ToString();
                SystemRecord = Convert.ToBoolean(dr["SystemRecord"]);
            }
        }

        public void FillMetaApplicationOption()
        {
            MetaApplicationOption metaApplicationOption = null;

            mq = MetaCommand.GetMetaQueryByName("MetaApplicationOptions", null);
            // ApplicationID is a Guid, so its text holds only hex digits and dashes and needs no
            // quoting.
            mq.SQLWhere = string.Format("ApplicationID_FK = '{0}'", ApplicationID);
            mq.FillResultQuery(CommandBehavior.CloseConnection, null);

            foreach (DataRow dr in mq.ResultQuery.Rows)
            {
                metaApplicationOption = new MetaApplicationOption();

                metaApplicationOption.AppOptionId = (Guid)dr["AppOptionId"];
                metaApplicationOption.ApplicationID_FK = (Guid)dr["ApplicationID_FK"];
                metaApplicationOption.OptionDescr = dr["OptionDescr"].ToString();
                metaApplicationOption.OptionName = dr["OptionName"].ToString();
                metaApplicationOption.DfltOptionValue = dr["DfltOptionValue"].ToString();
                metaApplicationOption.Notes = dr["Notes"].ToString();
                metaApplicationOption.Overwritable = Convert.ToBoolean(dr["Overwritable"]);
                metaApplicationOption.Readonly = Convert.ToBoolean(dr["Readonly"]);
                metaApplicationOption.SystemRecord = Convert.ToBoolean(dr["SystemRecord"]);

                // For duplicate option names the first row read is kept and later ones are
                // skipped; the default comparer makes names case-sensitive.
                if (!_metaApplicationOptions.ContainsKey(metaApplicationOption.OptionName))
                {
                    _metaApplicationOptions.Add(metaApplicationOption.OptionName, metaApplicationOption);
                }
            } 
        }

        /// <summary>
        /// Only drops references, so after disposal MetaApplicationOptions returns null; repeat
        /// calls do nothing further.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _metaApplicationOptions = null;
                    mq = null;
                }
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
