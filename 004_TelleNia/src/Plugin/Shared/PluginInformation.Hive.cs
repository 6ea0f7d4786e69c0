using Microsoft.Win32;

namespace TelleNia.Plugin.Shared
{
    public partial class PluginInformation
    {
        /// <summary>
        /// Install folder recorded under the given registry key (a full key name starting with its
        /// hive), or null when the key or its value is missing.
        /// </summary>
        private static string GetInstallDirFromHive(string keyName)
        {
            try
            {
                return Registry.GetValue(keyName, "InstallDir", null) as string;
            }
            catch (System.ArgumentException)
            {
                return null;
            }
        }
    }
}
