/*
 * One shared Settings instance holds three user-scoped strings, each stored under its own property
 * name; AppOption.GetSeparator writes both separators here after applying them to the thread
 * culture.
 */
using System.Configuration;

namespace CybeVel.CommonExt.Properties
{
    /// <summary>
    /// User settings of the library: the culture and the number separators that the grids apply to
    /// the UI thread.
    /// </summary>
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the new instance for use from several threads, and every caller
        /// shares it through Default.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("en-US")]
        public string culture
        {
            get { return (string)this["culture"]; }
            set { this["culture"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(".")]
        public string decimalSeparator
        {
            // The indexer key must match the property name, because the attribute default (".") is
            // found by that name until a value is stored.
            get { return (string)this["decimalSeparator"]; }
            set { this["decimalSeparator"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(",")]
        public string thousandsSeparator
        {
            get { return (string)this["thousandsSeparator"]; }
            set { this["thousandsSeparator"] = value; }
        }
    }
}
