/*
 * Reads the plug-in library names, licence key values and mail settings through AppManager after
 * clearing the copies that AppOption and AppManager hold. The asserts expect values after this
 * clearing, so each getter has to fill itself again from the seeded options instead of passing on
 * values left by another test.
 */
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Data
{
    // Option values from the cached option table and from MetaValue rows.
    [Collection("Database")]
    public class OptionValueTests
    {
        public OptionValueTests(DatabaseFixture db)
        {
            db.Connect();
        }

        [Fact]
        public void ReadsTheOptionValues()
        {
            // Clearing both classes matters: a value still cached in AppOption could otherwise
            // answer the AppManager getter.
            AppOption.ClientSDK = null;
            AppOption.DefaultSDK = null;
            // The key is a Guid, so it is reset to Guid.Empty instead of null.
            AppOption.UnLockKey = System.Guid.Empty;
            AppOption.UnLockKeyClass = null;
            AppManager.ClientSDK = null;
            AppManager.DefaultSDK = null;
            AppManager.ClientWinSDK = null;
            AppManager.DefaultWinSDK = null;
            AppManager.UnLockKey = System.Guid.Empty;
            AppManager.UnLockKeyClass = null;
            AppManager.SMTPServer = null;
            AppManager.SMTPPort = null;
            AppManager.SupportFROM = null;
            AppManager.SupportTO = null;

            Assert.Equal("CybeVel.ClientPL.dll", AppManager.ClientSDK);
            Assert.Equal("CybeVel.DefaultPL.dll", AppManager.DefaultSDK);
            Assert.Equal("CybeVel.ClientWin.dll", AppManager.ClientWinSDK);
            Assert.Equal("CybeVel.DefaultWin.dll", AppManager.DefaultWinSDK);
            Assert.Equal("Licenses", AppManager.UnLockKeyClass);
            Assert.Equal(Seed.UnLockKey, AppManager.UnLockKey);

            Assert.Equal("127.0.0.1", AppManager.SMTPServer);
            // SMTPPort comes back as a number, compared here with the integer 25.
            Assert.Equal(25, AppManager.SMTPPort);
            Assert.Equal("support@example.com", AppManager.SupportFROM);
            Assert.Equal("helpdesk@example.com", AppManager.SupportTO);
        }
    }
}
