using System;
using RenleVia.ComSerialPort;

namespace RenleVia.Event
{
    /// <summary>
    /// 机器人智能笔串口设备状态改变事件参数定义
    /// </summary>
    public class RobotSerialPortDeviceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 设备状态
        /// </summary>
        public ComSerialPortDeviceStatus DeviceStatus { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="deviceStatus"></param>
        public RobotSerialPortDeviceChangedEventArgs(ComSerialPortDeviceStatus deviceStatus)
        {
            // The status is stored without validation. The protected parameterless constructor
            // leaves it at the enum's default value for subclasses that never set it.
            this.DeviceStatus = deviceStatus;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected RobotSerialPortDeviceChangedEventArgs()
        {
        }
    }
}
