using System;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Event
{
    /// <summary>
    /// 品达设备上的客户端状态改变事件参数定义
    /// </summary>
    public class PendoClientDeviceStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 品达MAC地址
        /// </summary>
        public string MacAddr { get; protected set; }

        /// <summary>
        /// 物理笔状态
        /// </summary>
        public ClientDeviceState ClientDeviceState { get; protected set; }

        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="macAddr"></param>
        /// <param name="clientDeviceState"></param>
        /// <param name="rssi"></param>
        public PendoClientDeviceStatusChangedEventArgs(string macAddr, ClientDeviceState clientDeviceState, int rssi)
        {
            // Values are stored as given with no null check on the MAC address. Setters are
            // protected, so only this class or a subclass can change them after construction.
            this.MacAddr = macAddr;
            this.ClientDeviceState = clientDeviceState;
            this.Rssi = rssi;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        protected PendoClientDeviceStatusChangedEventArgs()
        {
        }
    }
}
