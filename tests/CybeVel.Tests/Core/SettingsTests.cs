using System;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Core
{
    // C1: settings from appsettings.json (copied to the test output) and the environment.
    public class SettingsTests
    {
        [Fact]
        public void ReadsTypedSettingsWithDefaultForBlankAndEnvironmentOverride()
        {
            Environment.SetEnvironmentVariable("CoreTests__Name", "from environment");
            try
            {
                var context = new MetaContext();

                Assert.Equal(3, context.GetSettingValue<int>("CoreTests:Retries", 0));
                Assert.Equal(1.5m, context.GetSettingValue<decimal>("CoreTests:Ratio", 0m));
                Assert.Equal(7, context.GetSettingValue<int>("CoreTests:Blank", 7));
                Assert.Equal("fallback", context.GetSettingValue("CoreTests:Missing", "fallback"));
                Assert.Equal("from environment", context.GetSettingValue<string>("CoreTests:Name"));
                Assert.Equal("CybeVel", AppManager.ExternalConfig.GetSection("ConfigSettings")["ApplicationName"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CoreTests__Name", null);
            }
        }
    }
}
