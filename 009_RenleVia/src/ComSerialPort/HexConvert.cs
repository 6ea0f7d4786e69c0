using System;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// 十六进制文本转换
    /// </summary>
    public class HexConvert
    {
        // "0010" -> 16
        public static int HexString2Int(string hex)
        {
            return Convert.ToInt32(hex, 16);
        }
    }
}
