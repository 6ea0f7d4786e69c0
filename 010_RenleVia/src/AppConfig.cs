using Locales;
using TelleNia.Common;
using System.Windows.Forms;

namespace RenleVia {
    /// <summary>
    /// Process-wide settings held in static fields. Every property starts as an empty string, never
    /// null, until startup code assigns it.
    /// </summary>
    internal class AppConfig {
        private static string _appName = string.Empty;
        private static string _appVersion = string.Empty;
        private static string _appBind = string.Empty;
        private static string _appMainWindowTitle = string.Empty;
        private static string _messageBoxTitle = string.Empty;

        public static string AppName { get { return _appName; } set { _appName = value; } }

        public static string AppVersion { get { return _appVersion; } set { _appVersion = value; } }

        public static string AppBind { get { return _appBind; } set { _appBind = value; } }

        public static string AppMainWindowTitle { get { return _appMainWindowTitle; } set { _appMainWindowTitle = value; } }

        public static string MessageBoxTitle { get { return _messageBoxTitle; } set { _messageBoxTitle = value; } }

        /// <summary>
        /// Returns the setting for the key, or an empty string when the configuration file has
        /// none, so callers need no null check.
        /// </summary>
        public static string GetValue(string key) {
            string valueFromConfigFile = CommonUtils.GetValueFromConfigFile(key);
            return valueFromConfigFile != null ? valueFromConfigFile : string.Empty;
        }
    }
}
