namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// Outgoing Bluetooth command packet that carries how many times it was sent, how long to sleep
    /// after sending, and whether to log it.
    /// </summary>
    public class PendoBtapSendPacket : PendoBtapPacket
    {
        /// <summary>
        /// 发送次数
        /// </summary>
        private int _sendCount;

        /// <summary>
        /// 发送后睡眠间隔
        /// </summary>
        private int _sendSleep;

        /// <summary>
        /// 打印发送的数据
        /// </summary>
        private bool _isLog;

        /// <summary>
        /// 可设置发送值
        /// </summary>
        /// <param name="sendContent">发送的数据</param>
        /// <param name="sendSleep">发送后睡眠间隔</param>
        /// <param name="isLog">打印发送的数据</param>
        public PendoBtapSendPacket(byte[] sendContent, int sendSleep, bool isLog)
            : base(BlePacketDirection.Send, sendContent)
        {
            // The content-only constructor leaves SendSleep at 0 and IsLog false, so only this
            // overload and the two-argument one set a non-zero sleep.
            SendSleep = sendSleep;
            IsLog = isLog;
        }

        /// <summary>
        /// 使用默认发送值
        /// </summary>
        /// <param name="sendContent"></param>
        public PendoBtapSendPacket(byte[] sendContent)
            : base(BlePacketDirection.Send, sendContent)
        {
        }


        /// <summary>
        /// 使用默认睡眠间隔
        /// </summary>
        /// <param name="sendContent"></param>
        public PendoBtapSendPacket(byte[] sendContent, bool isLog)
            : this(sendContent, (int)Time.TimeDef.THREAD_1S, isLog)
        {
        }

        /// <summary>
        /// 发送次数
        /// </summary>
        public int SendCount
        {
            // Starts at 0 and no constructor sets it; callers count sends here themselves.
            get { return _sendCount; }
            set { _sendCount = value; }
        }

        /// <summary>
        /// 发送后睡眠间隔
        /// </summary>
        public int SendSleep
        {
            get { return _sendSleep; }
            set { _sendSleep = value; }
        }

        /// <summary>
        /// 打印发送的数据
        /// </summary>
        public bool IsLog
        {
            get { return _isLog; }
            set { _isLog = value; }
        }

        /// <summary>
        /// 获取字符串形式
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // IsLog is not included, so two packets that differ only in logging print the same
            // text.
            return base.ToString() + ", SendCount: " + _sendCount + ", SendSleep: " + _sendSleep;
        }
    }
}
