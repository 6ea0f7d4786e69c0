/*
 * Base for BTAP packets, holding raw content bytes, a text description and a BlePacketDirection.
 * PendoBtapSendPacket derives from it and fixes the direction to Send.
 */
using RenleVia.Tcp;
using System;

using BlackBoardControl;

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoBtapPacket
    {
        #region Field

        private byte[] _content;

        public byte[] Content
        {
            get { return _content; }
            set { _content = value; }
        }

        private String _description;

        public String Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private BlePacketDirection _blePacketDirection;

        public BlePacketDirection BlePacketDirection
        {
            get { return _blePacketDirection; }
            set { _blePacketDirection = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// This constructor is private, so every packet is built through the three-argument
        /// constructor and gets its content, description and direction together.
        /// </summary>
        private PendoBtapPacket()
        {
        }

        public PendoBtapPacket(BlePacketDirection blePacketDirection, byte[] content, string description)
        {
            this._content = content;
            this._description = description;
            this._blePacketDirection = blePacketDirection;
        }

        #endregion
    }
}
