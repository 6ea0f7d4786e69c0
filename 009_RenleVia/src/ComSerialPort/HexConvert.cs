using System;
using System.Globalization;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// 十六进制文本转换
    /// </summary>
    public class HexConvert
    {
        // "0010" -> 16; -1 for text that is not hex
        public static int HexString2Int(string hex)
        {
            int value;
            return int.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value) ? value : -1;
        }
    }
}
