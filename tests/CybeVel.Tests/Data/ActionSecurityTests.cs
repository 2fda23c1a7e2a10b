/*
 * Runs ApplySecurity on a new list of three menu actions under the profiles of different seed
 * users and checks visibility, enabling, captions and command ids. The constructor signs the
 * administrator back in before each test. AppManager.DataSubjectAccess holds the profile
 * ApplySecurity reads, so it is set before each call, and the list is rebuilt for each user
 * because ApplySecurity changes the ActionOption objects in place.
 */
using System;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Menu actions shown, enabled, captioned and bound to a command by the security profile.
    [Collection("Database")]
    public class ActionSecurityTests
    {
        public ActionSecurityTests(DatabaseFixture db)
        {
            db.Connect();
        }

        /// <summary>
        /// The captions given here are replaced by the profile's own; the third action is later
        /// found only by its profile caption.
        /// </summary>
        private static ActionOptionList Actions()
        {
            return new ActionOptionList
            {
                new ActionOption("GridOption", "ACT_00167", "Reload Data", null, true, true),
                new ActionOption("GridOption", "ACT_00168", "Export to Excel", null, true, true),
                new ActionOption("SubjectMenu0", "ACT_00187", "Export Subject Security", null, true, false),
            };
        }

        [Fact]
        public void AppliesTheUsersProfile()
        {
            AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", IdRepository.USER_SQL_SYSTEMBOXADMIN);
            ActionOptionList actions = Actions();

            actions.ApplySecurity();

            ActionOption reload = actions.GetByName("ACT_00167");
            Assert.True(reload.Visible && reload.Enabled);
            Assert.Equal("Reload products", reload.OptionTitle);
            Assert.Equal(Seed.ReloadCommand, new Guid(reload.ActionCommandID));
            ActionOption export = actions.GetByName("ACT_00168");
            Assert.True(export.Visible && export.Enabled);
            // An action with no bound command reports the empty Guid as text.
            Assert.Equal(Guid.Empty.ToString(), export.ActionCommandID);
            ActionOption master = actions.GetActionOptionByTitle("Export security to CybeVelMaster");
            Assert.Equal("ACT_00187", master.OptionName);
            Assert.True(master.Visible);

            // LoadAll applies the Visible row of each action under the control, whatever its group.
            actions.LoadAll("MQ_90001");
            // Under MQ_90001 only the export action is hidden, even though ApplySecurity had shown
            // it.
            Assert.True(reload.Visible);
            Assert.False(export.Visible);

            // An ordinary user's profile lacks the administrators' rows; a power user may not export.
            AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", Seed.ONeil);
            actions = Actions();
            actions.ApplySecurity();
            Assert.False(actions.GetByName("ACT_00187").Visible);
            AppManager.DataSubjectAccess = DatabaseFixture.Profile("ssp_SecurityDataSubject", Seed.JDoe);
            actions = Actions();
            actions.ApplySecurity();
            // The power user's profile both hides and disables export, and the export-to-master
            // caption does not appear at all.
            Assert.False(actions.GetByName("ACT_00168").Visible || actions.GetByName("ACT_00168").Enabled);
            Assert.Null(actions.GetActionOptionByTitle("Export security to CybeVelMaster"));
        }
    }
}
