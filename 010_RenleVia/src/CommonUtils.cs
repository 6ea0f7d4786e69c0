using System.Configuration;

namespace RenleVia {
    internal class CommonUtils {
        /// <summary>
        /// The value of the key in the appSettings of the program's configuration file (WeiKe.exe.config), or null.
        /// </summary>
        public static string GetValueFromConfigFile(string key) {
            return ConfigurationManager.AppSettings[key];
        }
    }
}
