/*
 * A packet sent from the PC to one pen device. The base is fixed to the PcSend direction, and this
 * class adds the target device and a send counter that callers may update. ToString shows the
 * content as a single hex string.
 */
namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// Pendo发送包
    /// </summary>
    public class PendoBleSendPacket : PendoBlePacket
    {
        /// <summary>
        /// 发送次数
        /// </summary>
        private int _sendCount;

        /// <summary>
        /// 指定发送设备的构造
        /// </summary>
        /// <param name="pendoDevice"></param>
        /// <param name="sendContent"></param>
        public PendoBleSendPacket(PendoDevice pendoDevice, byte[] sendContent)
            : base(BlePacketDirection.PcSend, sendContent)
        {
            // The device is stored as given; null is not rejected.
            _pendoDevice = pendoDevice;
        }

        /// <summary>
        /// 发送统计
        /// </summary>
        public int SendCount
        {
            // Starts at 0 and is changed only through this setter.
            get { return _sendCount; }
            set { _sendCount = value; }
        }


        private PendoDevice _pendoDevice;

        /// <summary>
        /// 发送设备
        /// </summary>
        public PendoDevice PendoDevice
        {
            get { return _pendoDevice; }
            set { _pendoDevice = value; }
        } 
        /// <summary>
        /// 包值描述
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null content prints "null" instead of reaching FormatPacketContent, which would
            // throw on it.
            return this.Content != null ? PendoBlePacketUtils.FormatPacketContent(this.Content) : "null";
        }
    }
}
