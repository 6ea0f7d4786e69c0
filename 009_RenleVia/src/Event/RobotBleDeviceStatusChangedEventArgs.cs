using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 机器人蓝牙笔连接状态改变事件参数定义
    /// </summary>
    public class RobotBleDeviceStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 连接状态
        /// </summary>
        public bool Connected { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="connected"></param>
        public RobotBleDeviceStatusChangedEventArgs(bool connected)
        {
            // Connected is fixed at construction; the protected setter lets only subclasses change
            // it, so handlers see a stable value.
            this.Connected = connected;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected RobotBleDeviceStatusChangedEventArgs()
        {
        }
    }
}
