/*
 * Tracks one pen receiver connected through a serial port, which is either a
 * System.IO.Ports.SerialPort with its stream or a cn.j0.SerialPort. Each connect method stores the
 * port, name and handler, marks the device connected and subscribes the handler to the port's
 * DataReceived. The matching disconnect method marks the device disconnected and removes the
 * stored handler. Because disconnect removes whatever handler is stored, connect and disconnect of
 * the same kind must be paired, and a second connect before a disconnect subscribes again. Reply
 * bytes from the device are kept raw, with Mc giving the first set as hex, and unfinished received
 * bytes wait in ReceiveData.
 */
using cn.j0;
using RenleVia.ComSerialPort;
using System;
using System.IO;
using System.IO.Ports;
using RenleVia.Ixnetec.PendoBtap;

namespace RenleVia.Wacom.PendoBtap
{
    public class PendoApDevice
    {
        #region Field

        /// <summary>
        /// 电磁感应笔信息
        /// </summary>
        private PendoAp _pendoAp;

        public PendoAp PendoAp
        {
            get { return _pendoAp; }
            set { _pendoAp = value; }
        }
        /// <summary>
        /// 串口
        /// </summary>
        private System.IO.Ports.SerialPort _serialPort;

        public System.IO.Ports.SerialPort SerialPort
        {
            get { return _serialPort; }
            set { _serialPort = value; }
        }
        /// <summary>
        /// InternalSerialStream
        /// </summary>
        private Stream _internalSerialStream;

        /// <summary>
        /// Only the System.IO.Ports connection path fills this, and UsbDeviceConnect refuses to
        /// connect without it.
        /// </summary>
        public Stream InternalSerialStream
        {
            get { return _internalSerialStream; }
            set { _internalSerialStream = value; }
        }
        /// <summary>
        /// 数据事件
        /// </summary>
        private System.IO.Ports.SerialDataReceivedEventHandler _serialDataReceivedHandler;

        public System.IO.Ports.SerialDataReceivedEventHandler SerialDataReceivedHandler
        {
            get { return _serialDataReceivedHandler; }
            set { _serialDataReceivedHandler = value; }
        }
        /// <summary>
        /// 串口名
        /// </summary>
        private String _serialPortName;

        public String SerialPortName
        {
            get { return _serialPortName; }
            set { _serialPortName = value; }
        }

        /// <summary>
        /// Both connection kinds share this field, so whichever connect or disconnect last ran with
        /// a non-null port decides its value.
        /// </summary>
        private ComSerialPortDeviceStatus _deviceStatus;

        public ComSerialPortDeviceStatus DeviceStatus
        {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }

        /// <summary>
        /// SerialPort
        /// </summary>
        private cn.j0.SerialPort _serialPortPcomm;

        public cn.j0.SerialPort SerialPortPcomm
        {
            get { return _serialPortPcomm; }
            set { _serialPortPcomm = value; }
        }
        /// <summary>
        /// SerialDataReceivedEventHandler
        /// </summary>
        private cn.j0.SerialDataReceivedEventHandler _serialDataReceivedHandlerPcomm;

        public cn.j0.SerialDataReceivedEventHandler SerialDataReceivedHandlerPcomm
        {
            get { return _serialDataReceivedHandlerPcomm; }
            set { _serialDataReceivedHandlerPcomm = value; }
        }
        /// <summary>
        /// 是否为有效设备
        /// 刚连接进去时，此方法为false，直到一段时间内都没有接收到数据后
        /// 就认为设备无效
        /// </summary>
        private bool _isValidDevice;

        public bool IsValidDevice
        {
            get { return true; }
            set { _isValidDevice = value; }
        }

        /// <summary>
        /// 上次获取所有A4纸状态的时间，获取完成会响应ComSerialPortEventType.OnGetedAllA4State事件
        /// 连接笔就会发起一次获取事件，之后每隔n秒发起一次
        /// </summary>
        private long _lastGetAllA4StateTime;

        public long LastGetAllA4StateTime
        {
            get { return _lastGetAllA4StateTime; }
            set { _lastGetAllA4StateTime = value; }
        }

        /// <summary>
        /// 设备类型码、软件版本、设备ID(软件版本应答的内容)
        /// </summary>
        private byte[] _mcBytes;
        public byte[] McBytes
        {
            get { return _mcBytes; }
            set { _mcBytes = value; }
        }

        public String Mc
        {
            // FormatPacketContent writes each byte as two hex digits followed by spaces, and
            // Replace strips all the spaces, so bytes 01 AB become "01AB". Null bytes give null
            // rather than an empty string.
            get { return _mcBytes == null ? null : PendoBtapPacketUtils.FormatPacketContent(_mcBytes).Replace(" ", ""); }
        }

        private byte[] _versionBytes;
        public byte[] VersionBytes
        {
            get { return _versionBytes; }
            set { _versionBytes = value; }
        }

        private byte[] _deviceIdBytes;
        public byte[] DeviceIdBytes
        {
            get { return _deviceIdBytes; }
            set { _deviceIdBytes = value; }
        }

        /// <summary>
        /// 未处理完的接收数据
        /// </summary>
        private PendoApReceiveData _receiveData = new PendoApReceiveData(new byte[0], 0);
        public PendoApReceiveData ReceiveData
        {
            get { return _receiveData; }
            set { _receiveData = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        private PendoApDevice()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pendoAp"></param>
        public PendoApDevice(PendoAp pendoAp)
        {
            // Instances built outside the class start with the PendoAp passed in here, because the
            // parameterless constructor is private.
            this._pendoAp = pendoAp;
        }

        #endregion

        #region Method

        /// <summary>
        /// 电磁感应笔连接
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="internalSerialStream"></param>
        /// <param name="serialPortName"></param>
        /// <param name="handler"></param>
        public void UsbDeviceConnect(System.IO.Ports.SerialPort serialPort, Stream internalSerialStream, String serialPortName, System.IO.Ports.SerialDataReceivedEventHandler handler)
        {
            // Both the port and its stream are required. If either is null, nothing is stored and
            // the status stays as it was.
            if (serialPort != null && internalSerialStream != null)
            {
                this._deviceStatus = ComSerialPortDeviceStatus.Connect;
                this._serialPortName = serialPortName;
                this._serialPort = serialPort;
                this._internalSerialStream = internalSerialStream;
                this._serialDataReceivedHandler = handler;
                // The handler is subscribed last, so it can fire only after the port, stream and
                // name are already stored.
                _serialPort.DataReceived += this._serialDataReceivedHandler;
            }
        }

        /// <summary>
        /// 电磁感应笔掉线
        /// </summary>
        public void UsbDeviceDisconnect()
        {
            // With no port stored, the call does nothing, and the status is left unchanged too.
            if (this._serialPort != null)
            {
                this._deviceStatus = ComSerialPortDeviceStatus.Disconnect;
                // Removes the handler stored at connect. The port and stream fields stay set, so a
                // later connect replaces them.
                this._serialPort.DataReceived -= _serialDataReceivedHandler;
            }
        }

        /// <summary>
        /// 电磁感应笔连接
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="serialPortName"></param>
        /// <param name="handler"></param>
        public void UsbDeviceConnectPcomm(cn.j0.SerialPort serialPort, String serialPortName, cn.j0.SerialDataReceivedEventHandler handler)
        {
            // Unlike the System.IO.Ports path, no stream is needed here; a null port leaves
            // everything unchanged.
            if (serialPort != null)
            {
                this._deviceStatus = ComSerialPortDeviceStatus.Connect;
                this._serialPortName = serialPortName;
                this._serialPortPcomm = serialPort;
                this._serialDataReceivedHandlerPcomm = handler;
                _serialPortPcomm.DataReceived += this._serialDataReceivedHandlerPcomm;
            }
        }

        /// <summary>
        /// 电磁感应笔掉线
        /// </summary>
        public void UsbDeviceDisconnectPcomm()
        {
            if (this._serialPortPcomm != null)
            {
                this._deviceStatus = ComSerialPortDeviceStatus.Disconnect;
                // Removes the handler stored by UsbDeviceConnectPcomm, but the cn.j0 port
                // reference is kept.
                this._serialPortPcomm.DataReceived -= _serialDataReceivedHandlerPcomm;
            }
        }

        /// <summary>
        /// 进行第一个有效的设备判断
        /// </summary>
        private void EnsureDeviceIdIsValid()
        {
            if (this._isValidDevice == false)
            {
                this._isValidDevice = true;
            }
        }

        /// <summary>
        /// 是否能开启发送
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetAllA4State()
        {
            return true;
        }

        #endregion
    }
}
