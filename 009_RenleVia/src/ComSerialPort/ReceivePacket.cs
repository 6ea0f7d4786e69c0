/*
 * Describes one received message. PacketUtils.GetReceivePacket creates it from the formatted text,
 * stamps Time, and fills in the type, channel number, student number and data it parsed. The
 * constructor sets the direction to IN.
 */
using RenleVia.Bean;
using System;

namespace RenleVia.ComSerialPort
{
    public class ReceivePacket : Packet
    {
        #region 字段

        //报文类型
        private ReceivePacketType _receivePacketType;

        /// <summary>
        /// Receive time as text in yyyy-MM-dd HH:mm:ss form, set when the packet is parsed.
        /// </summary>
        private String _time;

        /// <summary>
        /// Four characters after the channel in a device message; it stays null for OK, ERR and CH:
        /// replies.
        /// </summary>
        private String _studentNo;

        /// <summary>
        /// Everything after the student number; "0" in a login-type message marks it as Logout.
        /// </summary>
        private String _data;

        private SendPacket _replyOriginalSendPacket;
		
		/// <summary>
		/// Set by GetChanelNo. A negative value makes GetReceivePacket drop the packet.
		/// </summary>
		private int _channelNo;

        #endregion

        #region 构造方法

        public ReceivePacket(String receiveContent) : base(PacketDirection.IN, receiveContent)
        {
        }

        #endregion

        #region 属性

        public ReceivePacketType ReceivePacketType
        {
            get { return _receivePacketType; }
            set { _receivePacketType = value; }
        }

        public string Time
        {
            get
            {
                return _time;
            }
            set { _time = value; }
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

        public SendPacket ReplyOriginalSendPacket
        {
            get
            {
                return _replyOriginalSendPacket;
            }
            set { _replyOriginalSendPacket = value; }
        }

        public int ChannelNo
        {
            get
            {
                return _channelNo;
            }
            set { _channelNo = value; }
        }

        #endregion


        #region 方法

        public override string ToString()
        {
            // Null fields print as empty text, because string concatenation treats null as empty.
            return "ChannelNo:" + ChannelNo + "|StudentNo:" + StudentNo + "|Data:" + Data + "|Content:" + Content;
        }

        #endregion
    }
}
