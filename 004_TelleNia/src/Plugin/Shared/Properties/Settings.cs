using System.Configuration;
using CommonTypes;

namespace TelleNia.Plugin.Shared.Properties
{
    /// <summary>
    /// User settings of the plugin: the saved log level (Log.LevelSettings) and the last plugin
    /// version that ran (PluginInformation.LastPluginVersion).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Trace")]
        public LogLevel Tracing
        {
            get { return (LogLevel)this["Tracing"]; }
            set { this["Tracing"] = value; }
        }

        /// <summary>
        /// null until a version has been saved.
        /// </summary>
        [UserScopedSetting]
        public string LastPluginVersion
        {
            get { return string.IsNullOrEmpty((string)this["LastPluginVersion"]) ? null : (string)this["LastPluginVersion"]; }
            set { this["LastPluginVersion"] = value; }
        }
    }
}
