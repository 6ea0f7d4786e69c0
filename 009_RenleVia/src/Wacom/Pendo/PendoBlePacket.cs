namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 压感笔的BLE包
    /// </summary>
    public class PendoBlePacket
    {
        /// <summary>
        /// 包内容
        /// </summary>
        private byte[] _content;

        /// <summary>
        /// 包方向
        /// </summary>
        private BlePacketDirection _blePacketDirection;
        
        /// <summary>
        /// 禁止默认构造
        /// </summary>
        private PendoBlePacket()
        {

        }

        /// <summary>
        ///  根据类型指定构造
        /// </summary>
        /// <param name="blePacketDirection"></param>
        /// <param name="content"></param>
        public PendoBlePacket(BlePacketDirection blePacketDirection, byte[] content)
        {
            // Direction is fixed at construction but can still be changed later through the
            // property.
            _blePacketDirection = blePacketDirection;
            _content = content;
        }

        /// <summary>
        /// 包内容
        /// </summary>
        public byte[] Content
        {
            // The array is stored as given, so later changes to the caller's array show up in the
            // packet.
            get { return _content; }
            set { _content = value; }
        }


        /// <summary>
        /// 包方向
        /// </summary>
        public BlePacketDirection BlePacketDirection
        {
            get { return _blePacketDirection; }
            set { _blePacketDirection = value; }
        }
    }
}
