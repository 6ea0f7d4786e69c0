/*
 * Holds the state of one receiving AP device: the PendoAp it wraps, its device type, a
 * service-connection flag, and the link status of two serial-port channels, USB and WiFi QA.
 * Nothing here talks to hardware. The Connect and Disconnect methods only assign fields, and the
 * properties read them back, so the object mirrors whatever the calling code last reported. The
 * service flag starts false, so a new device reads as service-disconnected.
 */
using RenleVia.Bean;
using RenleVia.ComSerialPort;
using RenleVia.Core.Util;
using RenleVia.Wacom.PendoBtap;
using RenleVia.Ixnetec.PendoBtap;
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    /// <summary>
    /// 接收端 AP 设备。
    /// </summary>
    public class BrarezaApDevice
    {

        #region 成员变量
        /// <summary>
        /// Set by the public constructor and replaceable later through the PendoAp setter, so it
        /// may be null if a caller passes or assigns null.
        /// </summary>
        PendoAp _pendoAp;
        ApDeviceType _apDeviceType;
        /// <summary>
        /// Starts false. IsServiceDisconnected is its negation, so exactly one of the two service
        /// properties is true at any time.
        /// </summary>
        bool _isServiceConnected;
        /// <summary>
        /// The connected and disconnected checks compare against specific enum values. A status
        /// other than Connect or Disconnect makes both IsUsbConnected and IsUsbDisconnected false.
        /// </summary>
        ComSerialPortDeviceStatus _usbDeviceStatus;
        ComSerialPortDeviceStatus _wifiQaDeviceStatus;
        #endregion

        #region 构造方法
        /// <summary>
        /// Being private, this constructor leaves the PendoAp constructor as the only way for
        /// outside code to create an instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private BrarezaApDevice() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApDevice(PendoAp pendoAp)
        {
            _pendoAp = pendoAp;
        }
        #endregion

        #region 公共属性
        public PendoAp PendoAp { [MethodImpl(MethodImplOptions.NoInlining)] get { return _pendoAp; } [MethodImpl(MethodImplOptions.NoInlining)] set { _pendoAp = value; } }
        public ApDeviceType ApDeviceType { [MethodImpl(MethodImplOptions.NoInlining)] get { return _apDeviceType; } [MethodImpl(MethodImplOptions.NoInlining)] set { _apDeviceType = value; } }
        /// <summary>
        /// The setter is private, so outside code changes the flag only through ServiceConnect and
        /// ServiceDisconnect.
        /// </summary>
        public bool IsServiceConnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return _isServiceConnected; } [MethodImpl(MethodImplOptions.NoInlining)] private set { _isServiceConnected = value; } }
        public bool IsServiceDisconnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return !_isServiceConnected; } }
        public ComSerialPortDeviceStatus UsbDeviceStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _usbDeviceStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _usbDeviceStatus = value; } }
        public ComSerialPortDeviceStatus WifiQaDeviceStatus { [MethodImpl(MethodImplOptions.NoInlining)] get { return _wifiQaDeviceStatus; } [MethodImpl(MethodImplOptions.NoInlining)] set { _wifiQaDeviceStatus = value; } }

        /// <summary>
        /// Compares for equality rather than negating IsUsbDisconnected, so these are not
        /// complements when the status holds any third value.
        /// </summary>
        public bool IsUsbConnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return _usbDeviceStatus == ComSerialPortDeviceStatus.Connect; } }
        public bool IsUsbDisconnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return _usbDeviceStatus == ComSerialPortDeviceStatus.Disconnect; } }

        /// <summary>
        /// Works the same way as the USB pair, but for the WiFi QA channel, whose status is tracked
        /// separately.
        /// </summary>
        public bool IsWifiQaConnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return _wifiQaDeviceStatus == ComSerialPortDeviceStatus.Connect; } }
        public bool IsWifiQaDisconnected { [MethodImpl(MethodImplOptions.NoInlining)] get { return _wifiQaDeviceStatus == ComSerialPortDeviceStatus.Disconnect; } }

        #endregion

        #region 公共方法

        /// <summary>
        /// Repeated calls have no further effect. Only the flag changes, and no event is raised.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ServiceConnect() { _isServiceConnected = true; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ServiceDisconnect() { _isServiceConnected = false; }

        /// <summary>
        /// Equivalent to assigning UsbDeviceStatus directly. Both paths write the same field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UsbDeviceConnect() { _usbDeviceStatus = ComSerialPortDeviceStatus.Connect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UsbDeviceDisconnect() { _usbDeviceStatus = ComSerialPortDeviceStatus.Disconnect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WifiQaDeviceConnect() { _wifiQaDeviceStatus = ComSerialPortDeviceStatus.Connect; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WifiQaDeviceDisconnect() { _wifiQaDeviceStatus = ComSerialPortDeviceStatus.Disconnect; }
        #endregion
    }
}
