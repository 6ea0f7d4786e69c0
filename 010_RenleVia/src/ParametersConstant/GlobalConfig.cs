using System;
using System.Configuration;

namespace ParametersConstant
{
    /// <summary>
    /// 作答数据的来源: 客户端上传的作答板, 或外接设备(笔套)的笔迹
    /// </summary>
    public enum DevApSaveDataSource
    {
        CLIENT,
        EXTERN_DEVICE
    }

    /// <summary>
    /// 全局配置(WeiKe.exe.config的appSettings)
    /// </summary>
    public class GlobalConfig
    {
        private static readonly GlobalConfig _instance = new GlobalConfig();

        public static GlobalConfig Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 配置项DevApSaveDataSource, 默认外接设备
        /// </summary>
        public DevApSaveDataSource DevApSaveDataSource { get; set; }

        private GlobalConfig()
        {
            DevApSaveDataSource source;
            DevApSaveDataSource = Enum.TryParse(ConfigurationManager.AppSettings["DevApSaveDataSource"], out source) ? source : DevApSaveDataSource.EXTERN_DEVICE;
        }
    }
}
