namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// BTAP数据包: HEAD_1 HEAD_2 | RES_1..RES_6 | BLE_DIRECTION | COMMAND_TYPE | CONTENT_LENGTH(2, 低字节在前) | CONTENT | CHECKSUM(2)
    /// </summary>
    public class BtapPacketConstants
    {
        public const byte HEAD_1 = 0xfd;
        public const byte HEAD_2 = 0xef;

        public const int DIRECTION_INDEX = 8;
        public const int COMMAND_TYPE_INDEX = 9;
        public const int CONTENT_LENGTH_INDEX = 10;
        public const int CONTENT_BEGIN_INDEX = 12;

        /// <summary>
        /// 方向: PC发往AP / AP发往PC
        /// </summary>
        public const byte DIRECTION_PC_SEND = 0x00;
        public const byte DIRECTION_AP_SEND = 0x01;

        public const byte COMMAND_AUTHOR_MAC = 0x01;
        public const byte COMMAND_A4_STATE = 0x02;
        public const byte COMMAND_PEN_DATA = 0x03;
        public const byte COMMAND_SOFTWARE_VERSION = 0x06;
        public const byte COMMAND_REQUEST_SEND_DATA = 0x09;
        public const byte COMMAND_ROUTING = 0x0d;

        /// <summary>
        /// 坐标点长度(x 3字节, y 3字节)
        /// </summary>
        public const int POINT_LENGTH = 6;
        public const int MAC_LENGTH = 6;
    }
}
