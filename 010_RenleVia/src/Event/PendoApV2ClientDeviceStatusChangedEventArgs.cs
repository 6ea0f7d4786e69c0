using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 问答器接入状态改变的自定义事件参数
    /// </summary>
    public class PendoApV2ClientDeviceStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="macAddr">mac地址</param>
        /// <param name="clientDeviceState">在线状态</param>
        /// <param name="rssi">信号强度</param>
        public PendoApV2ClientDeviceStatusChangedEventArgs(string macAddr, Wacom.PendoBtap.ClientDeviceState clientDeviceState, int rssi)
        {
            // The address is kept as the given string, with no format check or normalisation, so
            // two spellings of one address stay distinct. A null address stays null. Rssi is
            // stored without range checking.
            this.MacAddr = macAddr;
            this.ClientDeviceState = clientDeviceState;
            this.Rssi = rssi;
        }
        /// <summary>
        /// 构造
        /// </summary>
        protected PendoApV2ClientDeviceStatusChangedEventArgs()
        {
        }
        /// <summary>
        /// mac地址
        /// </summary>
        public string MacAddr { get; protected set; }
        /// <summary>
        /// 在线状态
        /// </summary>
        public Wacom.PendoBtap.ClientDeviceState ClientDeviceState { get; protected set; }
        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi { get; protected set; }
    }
}
