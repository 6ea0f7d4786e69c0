using System.Collections.Generic;

namespace RenleVia
{
    public class ConstantPara
    {
        // 黑板笔橡皮擦默认宽度
        public const int DEFAULT_BOARD_PEN_EREASER_WIDTH = 30;

        // the first bytes of a firmware-version reply of the Wi-Fi era firmware (0.x), which needs an upgrade
        public static readonly IEnumerable<byte> WIFI_FIRMWEARE_VERSION = new byte[] { 0x99, 0x30, 0x01, (byte)'0' };
    }
}
