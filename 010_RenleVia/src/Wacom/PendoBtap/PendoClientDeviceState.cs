/*
 * Plain holder for three settable values of one client device: signal strength, connection or pen
 * state, and device type. It carries no logic or defaults beyond the field initial values.
 * WebSocketHelper sends a dictionary of these, keyed by MAC address, in the macAddrStateRec
 * message, so each property is part of that message.
 */
using TelleNia;

namespace RenleVia.Wacom.PendoBtap
{
    internal class PendoClientDeviceState
    {
        /// <summary>
        /// 信号强度
        /// </summary>
        private int _rssi;

        /// <summary>
        /// 状态(连接上,断开,开笔,关笔)
        /// </summary>
        private ClientDeviceState _clientDeviceState;

        /// <summary>
        /// 笔套设备类型(笔主机笔套为笔头贴一个笔套,而无线笔头贴纸盒为笔头贴一个笔套)
        /// </summary>
        private RenleVia.Bean.ClientDeviceType _clientDeviceType;


        #region Property

        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi
        {
            get { return _rssi; }
            set { _rssi = value; }
        }

        /// <summary>
        /// 状态(连接上,断开,开笔,关笔)
        /// </summary>
        public ClientDeviceState ClientDeviceState
        {
            get { return _clientDeviceState; }
            set { _clientDeviceState = value; }
        }

        /// <summary>
        /// 笔套设备类型
        /// </summary>
        public RenleVia.Bean.ClientDeviceType ClientDeviceType
        {
            get { return _clientDeviceType; }
            set { _clientDeviceType = value; }
        }

        #endregion
    }
}
