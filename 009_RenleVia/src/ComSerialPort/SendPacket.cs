/*
 * Describes one outgoing message. Its Content is the command text with direction OUT, kept
 * alongside its type, student number, data and a send counter.
 */
using System;
using RenleVia.Bean;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// 发送报文
    /// </summary>
    public class SendPacket : Packet
    {
        #region 字段

        //报文类型
        private SendPacketType _sendPacketType;

        private String _studentNo;

        private String _data;

        // 发送次数

        private int _sendCount;

        #endregion

        #region 构造方法

        /// <summary>
        /// Only Content and the direction are set here. SendPacketType, StudentNo and Data keep
        /// their defaults until they are assigned.
        /// </summary>
        public SendPacket(String sendContent)
            : base(PacketDirection.OUT, sendContent)
        {
        }

        #endregion

        #region 属性列表

        public SendPacketType SendPacketType
        {
            get { return _sendPacketType; }
            set { _sendPacketType = value; }
        }

        public string StudentNo
        {
            get
            {
                return _studentNo;
            }
            set { _studentNo = value; }
        }

        public string Data
        {
            get
            {
                return _data;
            }
            set { _data = value; }
        }

        /// <summary>
        /// Starts at 0 and changes only through this setter, so callers own the counting.
        /// </summary>
        public int SendCount
        {
            get
            {
                return _sendCount;
            }
            set { _sendCount = value; }
        }

        #endregion


        #region 方法

        public override string ToString()
        {
            // SendPacketType and SendCount are left out; a null StudentNo or Data prints as empty.
            return "StudentNo:" + StudentNo + "|Data:" + Data + "|Content:" + Content;
        }

        #endregion
    }
}
