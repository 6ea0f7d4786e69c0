using System.Configuration;

namespace Parameters
{
    /// <summary>
    /// 程序配置(WeiKe.exe.config的appSettings)
    /// </summary>
    public static class ParamHelper
    {
        /// <summary>
        /// 是否使用概念结构(笔段), 配置项IsEnableTaTao为1时开启
        /// </summary>
        public static bool IsEnableTaTao { get; set; } = ConfigurationManager.AppSettings["IsEnableTaTao"] == "1";
    }
}
