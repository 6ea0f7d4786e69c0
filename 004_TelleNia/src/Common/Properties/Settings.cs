using System.Configuration;

namespace TelleNia.Properties
{
    /// <summary>
    /// Settings of the web helpers in Utils: ManagementPath is the forum path that
    /// Utils.ReplaceStrToScript puts in place of {$forumpath}.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [ApplicationScopedSetting]
        [DefaultSettingValue("")]
        public string ManagementPath
        {
            get { return (string)this["ManagementPath"]; }
        }
    }
}
