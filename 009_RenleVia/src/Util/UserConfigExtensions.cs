using Entity.Bean;
using RenleVia.Bean;

namespace RenleVia.Util
{
    /// <summary>
    /// A user's settings read and written by code, as TmUtils calls them, over User's own
    /// GetUserConfigValue and UpdateUserConfig.
    /// </summary>
    public static class UserConfigExtensions
    {
        /// <summary>
        /// The value of the setting, or defaultValue when the user has none.
        /// </summary>
        public static string GetConfig(this User user, string configCode, string defaultValue)
        {
            string value = user.GetUserConfigValue(configCode);
            return value.Length == 0 ? defaultValue : value;
        }

        public static bool UpdateConfig(this User user, string configCode, string configValue)
        {
            return user.UpdateUserConfig(new UserConfig { Md5UserId = user.Md5UserId, UserConfigCode = configCode, UserConfigValue = configValue });
        }
    }
}
