/*
 * Outgoing BTAP packet tied to the PendoApDevice it is meant for. On top of the base content and
 * description, it carries a send counter, a delay between sends and a logging flag, with the
 * direction fixed to Send.
 */
using RenleVia.Tcp;
using System;

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoBtapSendPacket : PendoBtapPacket
    {
        #region Field

        /// <summary>
        /// 发送设备
        /// </summary>
        private PendoApDevice _pendoApDevice;

        public PendoApDevice PendoApDevice
        {
            get { return _pendoApDevice; }
            set { _pendoApDevice = value; }
        }

        /// <summary>
        /// 发送次数
        /// </summary>
        private int _sendCount;

        public int SendCount
        {
            get { return _sendCount; }
            set { _sendCount = value; }
        }

        /// <summary>
        /// 发送间隔
        /// </summary>
        private int _sendSleep;

        public int SendSleep
        {
            get { return _sendSleep; }
            set { _sendSleep = value; }
        }

        /// <summary>
        /// 是否记录日志
        /// </summary>
        private bool _isLog;

        public bool IsLog
        {
            get { return _isLog; }
            set { _isLog = value; }
        }

        #endregion

        #region Constructor

        public PendoBtapSendPacket(PendoApDevice pendoApDevice, byte[] sendContent, int sendSleep, bool isLog, String description)
            : base(BlePacketDirection.Send, sendContent, description)
        {
            this._pendoApDevice = pendoApDevice;
            // Every new packet starts with a send count of 0, whichever constructor is used.
            this._sendCount = 0;
            this._sendSleep = sendSleep;
            this._isLog = isLog;
        }

        /// <summary>
        /// Shortcut with no delay and logging turned on.
        /// </summary>
        public PendoBtapSendPacket(PendoApDevice pendoApDevice, byte[] sendContent, String description)
            : this(pendoApDevice, sendContent, 0, true, description)
        {
        }

        /// <summary>
        /// Shortcut with no delay and the logging flag as given.
        /// </summary>
        public PendoBtapSendPacket(PendoApDevice pendoApDevice, byte[] sendContent, bool isLog, String description)
            : this(pendoApDevice, sendContent, 0, isLog, description)
        {
        }

        #endregion

        #region Method

        public override string ToString()
        {
            // Content is shown through FormatPacketContent, two hex digits and two spaces per
            // byte, so a null Content prints as an empty string after "Content : ".
            return "Description : " + base.Description + " , Content : " + PendoBtapPacketUtils.FormatPacketContent(base.Content);
        }

        #endregion
    }
}
