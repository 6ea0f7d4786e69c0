namespace Parameters
{
    /// <summary>
    /// 运行信息：进程内共享的配置对象
    /// </summary>
    public class RunningInfo
    {
        private static RunningInfo _this;

        private GeneralConfig m_generalConfig;

        private WebsiteConfig m_websiteConfig;

        private RunningInfo()
        { }

        /// <summary>
        /// 获取当前对象实例
        /// </summary>
        public static RunningInfo Instance
        {
            get
            {
                if (_this == null)
                    _this = new RunningInfo();
                return _this;
            }
        }

        /// <summary>
        /// 通用配置（首次使用时读取Config.ini）
        /// </summary>
        public GeneralConfig GeneralConfig
        {
            get
            {
                if (m_generalConfig == null)
                    m_generalConfig = new GeneralConfig();
                return m_generalConfig;
            }
        }

        /// <summary>
        /// 网站配置（首次使用时读取Config.ini）
        /// </summary>
        public WebsiteConfig WebsiteConfig
        {
            get
            {
                if (m_websiteConfig == null)
                    m_websiteConfig = new WebsiteConfig();
                return m_websiteConfig;
            }
        }
    }
}
