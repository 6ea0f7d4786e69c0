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
        private static string _baseUrl = GetValue("BaseUrl");
        private static string _oldBaseUrl = GetValue("OldBaseUrl");
        private static string _proxyAddress = GetValue("ProxyAddress");
        private static string _proxyUserName = GetValue("ProxyUserName");
        private static string _proxyPassword = GetValue("ProxyPassword");
        private static string _headerXSavePath = GetValue("HeaderXSavePath");
        private static bool _withLog = GetValue("WithLog") == "true";

        public static string AppName { get { return _appName; } set { _appName = value; } }

        public static string AppVersion { get { return _appVersion; } set { _appVersion = value; } }

        public static string AppBind { get { return _appBind; } set { _appBind = value; } }

        public static string AppMainWindowTitle { get { return _appMainWindowTitle; } set { _appMainWindowTitle = value; } }

        /// <summary>
        /// Until startup code sets a title, the localized one that the message boxes refresh in
        /// AppConstants is shown.
        /// </summary>
        public static string MessageBoxTitle { get { return _messageBoxTitle.Length == 0 ? AppConstants.MESSAGE_BOX_TITLE : _messageBoxTitle; } set { _messageBoxTitle = value; } }

        /// <summary>
        /// The website and API root, from the "BaseUrl" setting; every website URL of AppUtils starts with it.
        /// </summary>
        public static string BaseUrl { get { return _baseUrl; } set { _baseUrl = value; } }

        public static string OldBaseUrl { get { return _oldBaseUrl; } set { _oldBaseUrl = value; } }

        public static string ProxyAddress { get { return _proxyAddress; } set { _proxyAddress = value; } }

        public static string ProxyUserName { get { return _proxyUserName; } set { _proxyUserName = value; } }

        public static string ProxyPassword { get { return _proxyPassword; } set { _proxyPassword = value; } }

        /// <summary>
        /// Folder of the users' header images.
        /// </summary>
        public static string HeaderXSavePath { get { return _headerXSavePath; } set { _headerXSavePath = value; } }

        /// <summary>
        /// "WithLog" = true turns the log files on.
        /// </summary>
        public static bool WithLog { get { return _withLog; } set { _withLog = value; } }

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
