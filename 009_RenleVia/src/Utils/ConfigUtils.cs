using System;

namespace RenleVia.Utils
{
    public class ConfigUtils
    {
        // 程序配置目录: the program's folder, where its settings and firmware files lie
        public static string SysAppConfigDir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'); }
        }
    }
}
