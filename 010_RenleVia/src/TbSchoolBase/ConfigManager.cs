using System.Configuration;

namespace TbSchoolBase.Manager
{
    /// <summary>
    /// 程序配置(WeiKe.exe.config的appSettings)
    /// </summary>
    public class ConfigManager
    {
        public class Settings
        {
            /// <summary>
            /// 配置项IsSaveImageDataToZip: 1为保存作答页面图片
            /// </summary>
            public int IsSaveImageDataToZip { get; set; }
        }

        private static readonly ConfigManager _instance = new ConfigManager();

        public static ConfigManager Instance
        {
            get { return _instance; }
        }

        public Settings AppConfig { get; private set; }

        private ConfigManager()
        {
            int isSaveImageDataToZip;
            int.TryParse(ConfigurationManager.AppSettings["IsSaveImageDataToZip"], out isSaveImageDataToZip);
            AppConfig = new Settings { IsSaveImageDataToZip = isSaveImageDataToZip };
        }
    }
}
