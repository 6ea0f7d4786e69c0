/*
 * Tracks one connected serial device: its opened port, internal stream, receive handler, port
 * name, status, processing flag and channel numbers. UsbDeviceConnect stores these, marks the
 * device Connected and turns processing on. The five-argument overload also subscribes the handler
 * to DataReceived. UsbDeviceDisconnect undoes this. It clears the flag, the port and the status
 * first, then hands the saved port, stream and handler to SerialPortHelper.SafeDisconnect. That
 * method unsubscribes the handler, signals the stream's shutdown event, and closes and disposes
 * the port.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// 设备
    /// </summary>
    public class SehoDevice
    {
        #region 字段

        // 串口
        private SerialPort _serialPort;

        // 串口流
        private Stream _internalSerialStream;

        // 数据接收处理
        private SerialDataReceivedEventHandler _serialDataReceivedHandler;

        // 串口名称
        private String _serialPortName;

        // 设备状态
        private ComSerialPortDeviceStatus _deviceStatus;

        // 是否开启串口数据是否处理
        private bool _serialPortReceiveIsNeedProcess;

        // 当前通道号
        private int _channelNo;

        // 最后一次设置通道号
        private int _lastSetChannelNo;

        #endregion

        #region 属性

        // port
        public SerialPort SerialPort
        {
            get { return _serialPort; }
            set { _serialPort = value; }
        }

        // port
        public Stream InternalSerialStream
        {
            get { return _internalSerialStream; }
            set { _internalSerialStream = value; }
        }

        // port
        public SerialDataReceivedEventHandler SerialDataReceivedHandler
        {
            get { return _serialDataReceivedHandler; }
            set { _serialDataReceivedHandler = value; }
        }

        // 串口名称
        public string SerialPortName
        {
            get { return _serialPortName; }
            set { _serialPortName = value; }
        }

        // 设备状态
        public ComSerialPortDeviceStatus DeviceStatus
        {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }

        // 是否开启串口数据是否处理
        public bool SerialPortReceiveIsNeedProcess
        {
            get { return _serialPortReceiveIsNeedProcess; }
            set { _serialPortReceiveIsNeedProcess = value; }
        }

        // 当前通道
        public int ChannelNo
        {
            get { return _channelNo; }
            set { _channelNo = value; }
        }

        // 最后一次设置通道号
        public int LastSetChannelNo
        {
            get { return _lastSetChannelNo; }
            set { _lastSetChannelNo = value; }
        }

        #endregion

        /// <summary>
        /// USB设备连接完成
        /// </summary>
        /// <param name="channelNo"></param>
        /// <param name="serialPort"></param>
        /// <param name="serialPortName"></param>
        /// <param name="handler"></param>
        public void UsbDeviceConnect(int channelNo, SerialPort serialPort, Stream internalSerialStream, string serialPortName, SerialDataReceivedEventHandler handler)
        {
            UsbDeviceConnect(channelNo, serialPort, internalSerialStream, serialPortName);
            // The handler is stored so that UsbDeviceDisconnect can remove this same delegate.
            // After the four-argument overload alone, the stored handler stays unset.
            SerialDataReceivedHandler = handler;
            serialPort.DataReceived += handler;
        }
		
		public void UsbDeviceConnect(int channelNo, SerialPort serialPort, Stream internalSerialStream, string serialPortName)
        {
            SerialPort = serialPort;
            InternalSerialStream = internalSerialStream;
            SerialPortName = serialPortName;
            // The given channel goes only into LastSetChannelNo; ChannelNo is left unchanged.
            LastSetChannelNo = channelNo;
            DeviceStatus = ComSerialPortDeviceStatus.Connected;
            SerialPortReceiveIsNeedProcess = true;
        }

        /// <summary>
        /// USB设备连接断开
        /// </summary>
        public void UsbDeviceDisconnect()
        {
            // The port is copied to a local because the property is cleared before disposal, and
            // SafeDisconnect still needs it.
            SerialPort serialPort = SerialPort;
            // Processing stops and the status changes before the port is closed, so readers of
            // these properties see the device as gone first.
            SerialPortReceiveIsNeedProcess = false;
            SerialPort = null;
            DeviceStatus = ComSerialPortDeviceStatus.Disconnected;
            // On a second call the port is null and the dispose step does nothing, but
            // SafeDisconnect still forces a garbage collection.
            SerialPortHelper.SafeDisconnect(serialPort, InternalSerialStream, SerialDataReceivedHandler);
            // The stream and handler are cleared only after SafeDisconnect has used them.
            InternalSerialStream = null;
            SerialDataReceivedHandler = null;
        }
    }
}
