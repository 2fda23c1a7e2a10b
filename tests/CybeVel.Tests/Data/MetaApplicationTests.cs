/*
 * Builds MetaApplication from an application name and checks the record and its options, which are
 * keyed by option code. An unknown name gives an empty id and no options instead of throwing.
 */
using System;
using CybeVel.CommonExt;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // An application record and its options, loaded by application name.
    [Collection("Database")]
    public class MetaApplicationTests
    {
        public MetaApplicationTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void LoadsTheApplicationAndItsOptions()
        {
            var app = new MetaApplication("CybeVel");
            Assert.NotEqual(Guid.Empty, app.ApplicationID);
            Assert.True(app.SystemRecord);
            MetaApplicationOption language = app.MetaApplicationOptions["LANGUAGE"];
            Assert.Equal(IdRepository.META_METAAPPLICATIONOPTIONS_LANGUAGE, language.AppOptionId);
            Assert.Equal(app.ApplicationID, language.ApplicationID_FK);
            // The default option value is stored as Guid text, so it is compared ignoring case.
            Assert.Equal(IdRepository.META_METASTRING_LOCAL_ENGLISH.ToString(), language.DfltOptionValue, StringComparer.OrdinalIgnoreCase);
            Assert.True(app.MetaApplicationOptions["UNLOCKKEYCLASS"].Readonly);

            // The apostrophe in the name must not break the lookup; it only finds nothing.
            var unknown = new MetaApplication("O'Brien");
            Assert.Equal(Guid.Empty, unknown.ApplicationID);
            Assert.Empty(unknown.MetaApplicationOptions);
        }
    }
}
