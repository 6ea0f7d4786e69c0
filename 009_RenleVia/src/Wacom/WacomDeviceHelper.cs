using System;
using System.IO.Ports;
using RenleVia.ComSerialPort;
using RenleVia.Event;

namespace RenleVia.Wacom
{
    /// <summary>
    /// Wacom 蓝牙接收器: opens the dongle's serial port, searches and connects the pen and reads
    /// its device id (BlePacketUtils).
    /// </summary>
    public class WacomDeviceHelper
    {
        private readonly WacomDevice _wacomDevice = new WacomDevice();

        public WacomDevice WacomDevice { get { return _wacomDevice; } }

        public event EventHandler<WacomSerialPortDeviceChangedEventArgs> WacomSerialPortDeviceChanged;
        public event EventHandler<WacomBleDeviceStatusChangedEventArgs> WacomBleDeviceStatusChanged;

        // 打开接收器: true when the dongle passes its self-test
        public bool Open(string portName)
        {
            SerialPort serialPort = SerialPortHelper.SetupSerialPortWithWorkaround(portName);
            serialPort.ReadTimeout = 2000;
            _wacomDevice.UsbDeviceConnect(serialPort, serialPort.BaseStream, portName, null);
            if (!BlePacketUtils.IsTestSuccess(BlePacketUtils.Request(serialPort, BlePacketUtils.GetTestCommand())))
            {
                Close();
                return false;
            }
            if (WacomSerialPortDeviceChanged != null) WacomSerialPortDeviceChanged(this, new WacomSerialPortDeviceChangedEventArgs(_wacomDevice.DeviceStatus));
            return true;
        }

        public void Close()
        {
            SerialPortHelper.SafeDisconnect(_wacomDevice.SerialPort, _wacomDevice.InternalSerialStream, _wacomDevice.SerialDataReceivedHandler);
            _wacomDevice.BleDeviceDisconnect();
            _wacomDevice.UsbDeviceDisconnect();
            if (WacomSerialPortDeviceChanged != null) WacomSerialPortDeviceChanged(this, new WacomSerialPortDeviceChangedEventArgs(_wacomDevice.DeviceStatus));
        }

        /// <summary>
        /// 搜索并连接笔: the dongle connects the pen it finds; then the pen's id is read.
        /// </summary>
        public bool SearchAndConnectPen()
        {
            if (!_wacomDevice.IsCanSearchAndConnectBle()) return false;
            _wacomDevice.StartSearchPen();
            byte[] reply = BlePacketUtils.Request(_wacomDevice.SerialPort, BlePacketUtils.GetSearchAndConnectBleCommand());
            _wacomDevice.IsSearching = false;
            _wacomDevice.LastSearchAndConnectBleTime = DateTime.Now.ToTimeStamp();
            string bleAddress = BlePacketUtils.GetBleAddress(reply);
            if (bleAddress == null) return false;
            _wacomDevice.ConnectPen();
            _wacomDevice.BleAddress = bleAddress;
            if (WacomBleDeviceStatusChanged != null) WacomBleDeviceStatusChanged(this, new WacomBleDeviceStatusChangedEventArgs(true));
            if (_wacomDevice.IsCanGetDeviceId())
            {
                _wacomDevice.SetDeviceId(BlePacketUtils.GetDeviceId(BlePacketUtils.Request(_wacomDevice.SerialPort, BlePacketUtils.GetDeviceIdCommand())));
            }
            return true;
        }

        public void DisconnectPen()
        {
            BlePacketUtils.Request(_wacomDevice.SerialPort, BlePacketUtils.GetDisconnectBleCommand());
            _wacomDevice.DisconnectPen();
            if (WacomBleDeviceStatusChanged != null) WacomBleDeviceStatusChanged(this, new WacomBleDeviceStatusChangedEventArgs(false));
        }
    }
}
