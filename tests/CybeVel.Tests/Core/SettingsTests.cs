/*
 * Checks MetaContext.GetSettingValue against layered configuration: appsettings.json, an
 * appsettings.Staging.json written at run time and chosen by ASPNETCORE_ENVIRONMENT, and an
 * environment variable. The variables and the file are in place before the MetaContext is built,
 * and all are removed in finally.
 */
using System;
using System.IO;
using CybeVel.CommonExt.Base;
using Xunit;

namespace CybeVel.Tests.Core
{
    // Settings from appsettings.json (copied to the test output) and the environment.
    public class SettingsTests
    {
        [Fact]
        public void ReadsTypedSettingsWithDefaultForBlankAndEnvironmentOverride()
        {
            // The double underscore stands for the colon in CoreTests:Name, so this value
            // overrides any value in the JSON files.
            Environment.SetEnvironmentVariable("CoreTests__Name", "from environment");
            Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", "Staging");
            string stagingFile = Path.Combine(AppContext.BaseDirectory, "appsettings.Staging.json");
            File.WriteAllText(stagingFile, "{ \"CoreTests\": { \"Stage\": \"from appsettings.Staging.json\" } }");
            try
            {
                var context = new MetaContext();

                // The typed reads convert the stored text to the requested type; the last argument
                // is the value returned when there is none.
                Assert.Equal(3, context.GetSettingValue<int>("CoreTests:Retries", 0));
                Assert.Equal(1.5m, context.GetSettingValue<decimal>("CoreTests:Ratio", 0m));
                Assert.Equal("from appsettings.Staging.json", context.GetSettingValue("CoreTests:Stage", "none"));
                // Per the test's name, this key is blank in appsettings.json, so the default 7
                // comes back instead of a conversion failure.
                Assert.Equal(7, context.GetSettingValue<int>("CoreTests:Blank", 7));
                Assert.Equal("fallback", context.GetSettingValue("CoreTests:Missing", "fallback"));
                Assert.Equal("from environment", context.GetSettingValue<string>("CoreTests:Name"));
                Assert.Equal("CybeVel", AppManager.ExternalConfig.GetSection("ConfigSettings")["ApplicationName"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("CoreTests__Name", null);
                Environment.SetEnvironmentVariable("ASPNETCORE_ENVIRONMENT", null);
                File.Delete(stagingFile);
            }
        }
    }
}
