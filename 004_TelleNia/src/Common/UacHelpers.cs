using Microsoft.Win32;

namespace UacHelpers
{
    /// <summary>
    /// Writes to the current user's registry hive for Utils.SetOfficeViewerKey.
    /// </summary>
    public static class ProcessHelper
    {
        public static void CreateUserRegistrySubKey(string parentKey, string subKey)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(parentKey))
                key.CreateSubKey(subKey).Close();
        }

        public static void SetUserRegistryKeyValue(string keyName, string valueName, int value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(keyName.TrimEnd('\\')))
                key.SetValue(valueName, value, RegistryValueKind.DWord);
        }
    }
}
