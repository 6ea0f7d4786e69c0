/*
 * Holds one serial message as its text and its direction. ReceivePacket and SendPacket extend it
 * and pass IN or OUT to its constructor.
 */
using RenleVia.Bean;
using System;

namespace RenleVia.ComSerialPort
{
    public class Packet
    {
        #region 字段

        //报文内容
        private String _content;

        //报文方向
        private PacketDirection _packetDirection;

        #endregion

        #region 构造方法

        /// <summary>
        /// Private, so a Packet is only built with a direction and content, either directly or
        /// through a subclass.
        /// </summary>
        private Packet()
        {
        }

        /// <summary>
        /// Content is stored as given, and null is not checked.
        /// </summary>
        public Packet(PacketDirection packetDirection, String content)
        {
            _content = content;
            _packetDirection = packetDirection;
        }

        #endregion

        #region 属性列表

        //报文内容
        public String Content
        {
            get
            {
                return _content;
            }
            set { _content = value; }
        }

        //报文方向
        public PacketDirection PacketDirection
        {
            get
            {
                return _packetDirection;
            }
            set { _packetDirection = value; }
        }

        #endregion
    }
}
