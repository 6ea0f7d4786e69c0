using System;
using RenleVia.ComSerialPort;

namespace RenleVia.Event
{
    /// <summary>
    /// 问答器锁定设备通知的自定义事件参数
    /// </summary>
    public class PendoApV2DeviceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="deviceStatus">设备状态</param>
        /// <param name="status">结果状态</param>
        /// <param name="message">消息</param>
        /// <param name="apCount">锁定状态下指示灯(AC)数量</param>
        public PendoApV2DeviceChangedEventArgs(ComSerialPortDeviceStatus deviceStatus, int status, string message, int apCount)
        {
            // All four values are copied as given, with no validation. ApCount is not checked
            // against DeviceStatus, so a zero or negative count is kept as is. A null message
            // stays null. Only derived types can change these after construction.
            this.DeviceStatus = deviceStatus;
            this.Status = status;
            this.Message = message;
            this.ApCount = apCount;
        }
        /// <summary>
        /// 构造
        /// </summary>
        protected PendoApV2DeviceChangedEventArgs()
        {
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        public ComSerialPortDeviceStatus DeviceStatus { get; protected set; }
        /// <summary>
        /// 结果状态
        /// </summary>
        public int Status { get; protected set; }
        /// <summary>
        /// 消息
        /// </summary>
        public string Message { get; protected set; }
        /// <summary>
        /// 锁定状态下指示灯(AC)数量
        /// </summary>
        public int ApCount { get; protected set; }
    }
}
