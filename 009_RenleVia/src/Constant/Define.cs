using System.Collections.Generic;

namespace RenleVia.Constant
{
    /// <summary>
    /// 应用的固定取值
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 安装的数位板驱动版本, 与 AppUtils.GetWacomDriverFullFileName 的安装程序一致
        /// </summary>
        public const string WACOM_DRIVER_VERSION = "6.3.14-10";

        /// <summary>
        /// 加密本地文本的AES密钥 (32字节)
        /// </summary>
        public const string AESKEY = "RenleViaWeiKeAppUtilsLocalAesKey";

        public const string QUOTE = "\"";

        /// <summary>
        /// 用OfficeViewer而不是PowerPoint放映
        /// </summary>
        public const bool USE_OFFICE_VIEWER = false;

        /// <summary>
        /// 汉字的Unicode码(大写十六进制) → 拼音; the table of characters is not part of these files.
        /// </summary>
        public static readonly Dictionary<string, string> Pinyin = new Dictionary<string, string>();
    }
}
