using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace RenleVia
{
    /// <summary>
    /// 软件编码与版本
    /// </summary>
    public class AssemblyInfo
    {
        public const string SoftwareCode = "WeiKe";

        public const string MainVersion = "1.0";

        public const string UpdateVersion = "0";

        /// <summary>
        /// 数位板驱动静默安装的选项文件, 在AppFile目录
        /// </summary>
        public const string WacomDriverXmlFileName = "WacomDriver.xml";
    }
}
