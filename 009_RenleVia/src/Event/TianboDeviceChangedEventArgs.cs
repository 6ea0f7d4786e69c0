using System;
using RenleVia.ComSerialPort;

namespace RenleVia.Event
{
    /// <summary>
    /// 添博智能笔串口设备状态改变事件参数定义
    /// </summary>
    public class TianboDeviceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 设备状态
        /// </summary>
        public ComSerialPortDeviceStatus DeviceStatus { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="deviceStatus"></param>
        public TianboDeviceChangedEventArgs(ComSerialPortDeviceStatus deviceStatus)
        {
            // The status is stored without validation. Subclasses using the protected constructor
            // get the enum's default value unless they set it.
            this.DeviceStatus = deviceStatus;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected TianboDeviceChangedEventArgs()
        {
        }
    }
}
