/*
 * Covers the session's user and identity, user look-up by name, serial keys, the options carried
 * in the connection string, cache reset, ClearContext, and the security look-ups over in-memory
 * profile tables. The tests change global AppManager state: GetUserID switches the session's user,
 * ClearContext ends the session, and the profile tables are replaced. So each test reconnects in
 * finally and hands the next test a session like the one the constructor builds.
 */
using System;
using System.Data;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // The user of the session, serial keys, session options and the security look-ups.
    [Collection("Database")]
    public class UserSessionTests
    {
        /// <summary>
        /// Kept so that the finally blocks can reconnect after a test has changed the session.
        /// </summary>
        private readonly DatabaseFixture _db;

        public UserSessionTests(DatabaseFixture db)
        {
            _db = db;
            db.Connect();
        }

        [Fact]
        public void FindsUsersByName()
        {
            try
            {
                Assert.Equal(IdRepository.USER_SQL_SYSTEMBOXADMIN, AppManager.UserID);
                Assert.Equal(IdRepository.USER_SQL_SYSTEMBOXADMIN, AppManager.ApplicationOption.UserId);

                // GetUserID does more than return the id: UserSerialKey, ApplicationOption.UserId
                // and SessionSociety all follow the looked-up user.
                Assert.Equal(Seed.JDoe, AppManager.GetUserID("jdoe"));
                Assert.Equal(Seed.JDoeKey, AppManager.UserSerialKey);
                Assert.Equal(Seed.JDoe, AppManager.ApplicationOption.UserId);
                // jdoe's own session society overrides the application's.
                Assert.Equal(Seed.Society2, AppOption.SessionSociety);
                // A name containing an apostrophe is still found.
                Assert.Equal(Seed.ONeil, AppManager.GetUserID("o'neil"));
                // A name with no user throws ArgumentException instead of returning null.
                Assert.Throws<ArgumentException>(() => AppManager.GetUserID("nobody"));

                // True only for the serial key of an existing user; an unknown key or null gives
                // false.
                Assert.True(AppManager.UniqueUserSerialKey(Seed.JDoeKey.ToString()));
                Assert.False(AppManager.UniqueUserSerialKey(Guid.NewGuid().ToString()));
                Assert.False(AppManager.UniqueUserSerialKey(null));
            }
            finally
            {
                _db.Connect();
            }
        }

        [Fact]
        public void KeepsSessionOptionsAndClearsTheSession()
        {
            try
            {
                Assert.Equal(IdRepository.META_METASTRING_LOCAL_ENGLISH, AppManager.ApplicationOption.LanguageId);
                // The session's connection string carries the language and the application name.
                Assert.Equal("English", new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(AppManager.ConnectionString).CurrentLanguage);
                Assert.Equal("CybeVel", new Microsoft.Data.SqlClient.SqlConnectionStringBuilder(AppManager.ConnectionString).ApplicationName);

                // The cache is reset first, so the update URI option is read back from the
                // database.
                AppManager.ResetCache();
                Assert.Equal("file:///tmp/cybevel-update/", AppManager.GetMetaOptionFromCacheExt(IdRepository.META_METAAPPLICATIONOPTIONS_UPDATEURI));

                // ClearContext leaves no connection, no user name and no data-subject profile.
                AppManager.ClearContext();
                Assert.False(AppManager.IsConnected);
                Assert.Null(AppManager.UserName);
                Assert.Null(AppManager.DataSubjectAccess);
            }
            finally
            {
                _db.Connect();
            }
        }

        [Fact]
        public void AnswersTheSecurityLookUps()
        {
            try
            {
                // GetControlSecurity filters the profile by control code and type. Four rows match
                // this action, and a wrong type gives null, not an empty view.
                AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", IdRepository.USER_SQL_SYSTEMBOXADMIN);
                DataView reload = AppManager.GetControlSecurity("ACT_00167", "ACT");
                Assert.Equal(4, reload.Count);
                Assert.Null(AppManager.GetControlSecurity("ACT_00167", "WINFORM"));
                // Returns the control code of the named query on the form, or null when that form
                // has no such query.
                Assert.Equal("MQ_90001", AppManager.GetControlMqFromForm("FRM_00072", "Products"));
                Assert.Null(AppManager.GetControlMqFromForm("FRM_00072", "EntryForm"));

                AppManager.MetaColumnAccess = DatabaseFixture.Profile("ssp_SecurityUserColumn", IdRepository.USER_SQL_SYSTEMBOXADMIN);
                // One row per column of the definition, so the five columns of Products give 5
                // rows; an unknown definition throws.
                Assert.Equal(5, AppManager.GetUserColumnSecurity("Products", AppManager.UserID).Rows.Count);
                Assert.Throws<Exception>(() => AppManager.GetUserColumnSecurity("NoSuchQuery", AppManager.UserID));

                AppManager.GroupListAccess = DatabaseFixture.Profile("ssp_SecurityGroupList", IdRepository.USER_SQL_SYSTEMBOXADMIN);
                // Both checks read GroupListAccess, swapped below for each user. The administrator
                // is both, the second user a power user only, and the third neither.
                Assert.True(AppManager.IsSysBOXAdmin());
                Assert.True(AppManager.IsPowerUser());
                AppManager.GroupListAccess = DatabaseFixture.Profile("ssp_SecurityGroupList", Seed.JDoe);
                AppManager.UserName = "JDoe";
                Assert.False(AppManager.IsSysBOXAdmin());
                Assert.True(AppManager.IsPowerUser());
                AppManager.GroupListAccess = DatabaseFixture.Profile("ssp_SecurityGroupList", Seed.ONeil);
                AppManager.UserName = "o'neil";
                Assert.False(AppManager.IsPowerUser());

                // DataFieldAccess is built by hand with the three columns GetGCCTSSecurity looks
                // up: type, list id and the quoted values allowed.
                var fields = new DataTable();
                fields.Columns.Add("Type", typeof(string));
                fields.Columns.Add("ListID", typeof(Guid));
                fields.Columns.Add("InValue", typeof(string));
                Guid units = Guid.NewGuid();
                fields.Rows.Add("READ", units, "'" + Seed.Kilogram + "'");
                AppManager.DataFieldAccess = fields;
                Assert.Equal("'" + Seed.Kilogram + "'", AppManager.GetGCCTSSecurity("READ", units));
                bool empty = false;
                // With no UPDATE row for the list, the overload returns a quoted Guid.Empty and
                // sets its ref flag to true.
                Assert.Equal("'" + Guid.Empty + "'", AppManager.GetGCCTSSecurity("UPDATE", units, ref empty));
                Assert.True(empty);
            }
            finally
            {
                // Drops the profile tables this test replaced, then reconnects, which reloads the
                // session's own profile.
                AppManager.GroupListAccess = null;
                AppManager.DataFieldAccess = null;
                AppManager.MetaColumnAccess = null;
                _db.Connect();
            }
        }
    }
}
