namespace RenleVia.Tm.Common
{
    /// <summary>
    /// 用户配置项的编码 (User.UserConfigs)
    /// </summary>
    public class TmConstantsKey
    {
        public const string TM_USER_CONFIG_SERVER_DEVICE_NAME = "TM_USER_CONFIG_SERVER_DEVICE_NAME";
        public const string TM_USER_CONFIG_SERVER_USE_PASSWORD = "TM_USER_CONFIG_SERVER_USE_PASSWORD";
        public const string TM_USER_CONFIG_SERVER_PASSWORD = "TM_USER_CONFIG_SERVER_PASSWORD";
        public const string TM_USER_CONFIG_SERVER_FILE_SAVE_PATH = "TM_USER_CONFIG_SERVER_FILE_SAVE_PATH";
        public const string TM_USER_VIRTUAL_WIFI_SSID = "TM_USER_VIRTUAL_WIFI_SSID";
        public const string TM_USER_VIRTUAL_WIFI_PASSWORD = "TM_USER_VIRTUAL_WIFI_PASSWORD";
    }
}
