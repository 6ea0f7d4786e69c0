using System;
using System.IO.Ports;
using RenleVia.ComSerialPort;
using RenleVia.Event;

namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 笔尚蓝牙接收器: opens the Pendo dongle's serial port and speaks its 0x99 commands
    /// (PendoBlePacketUtils). Each command gets one reply, whose length the command fixes.
    /// </summary>
    public class PendoDeviceHelper
    {
        private readonly PendoDevice _pendoDevice = new PendoDevice();

        public PendoDevice PendoDevice { get { return _pendoDevice; } }

        public event EventHandler<PendoSerialPortDeviceChangedEventArgs> PendoSerialPortDeviceChanged;
        public event EventHandler<PendoBleScanStartEventArgs> PendoBleScanStart;
        public event EventHandler<PendoBleScanResultEventArgs> PendoBleScanResult;
        public event EventHandler<PendoBleScanCompletedEventArgs> PendoBleScanCompleted;
        public event EventHandler<PendoBleDeviceStatusChangedEventArgs> PendoBleDeviceStatusChanged;

        /// <summary>
        /// 打开接收器: true when the dongle passes its self-test; its firmware version is kept.
        /// </summary>
        public bool Open(string portName)
        {
            SerialPort serialPort = SerialPortHelper.SetupSerialPortWithWorkaround(portName);
            serialPort.ReadTimeout = 2000;
            _pendoDevice.UsbDeviceConnect(serialPort, serialPort.BaseStream, portName, null);
            if (!PendoBlePacketUtils.IsTestSuccess(Request(PendoBlePacketUtils.GetTestCommand())))
            {
                Close();
                return false;
            }
            _pendoDevice.BleFirmwareVersion = Request(PendoBlePacketUtils.GetDigitNotebBleFirmwareVersionCommand());
            if (PendoSerialPortDeviceChanged != null) PendoSerialPortDeviceChanged(this, new PendoSerialPortDeviceChangedEventArgs(_pendoDevice.DeviceStatus));
            return true;
        }

        public void Close()
        {
            if (_pendoDevice.BleConnected) _pendoDevice.BleDeviceDisconnect();
            SerialPortHelper.SafeDisconnect(_pendoDevice.SerialPort, _pendoDevice.InternalSerialStream, _pendoDevice.SerialDataReceivedHandler);
            _pendoDevice.UsbDeviceDisconnect();
            if (PendoSerialPortDeviceChanged != null) PendoSerialPortDeviceChanged(this, new PendoSerialPortDeviceChangedEventArgs(_pendoDevice.DeviceStatus));
        }

        /// <summary>
        /// 搜索笔: the pen the dongle finds is reported with its address (PendoBleScanResult).
        /// </summary>
        public void SearchPen()
        {
            _pendoDevice.ScanStartTime = DateTime.Now.ToTimeStamp();
            _pendoDevice.LastSearchAndConnectBleTime = _pendoDevice.ScanStartTime;
            _pendoDevice.IsSearching = true;
            if (PendoBleScanStart != null) PendoBleScanStart(this, new PendoBleScanStartEventArgs());
            byte[] reply = Request(PendoBlePacketUtils.GetSearchBleCommand());
            string bleAddress = PendoBlePacketUtils.GetBleAddress(reply);
            if (bleAddress != null && PendoBleScanResult != null)
            {
                // byte 2 of the reply is the signal strength (signed)
                PendoBleScanResult(this, new PendoBleScanResultEventArgs(bleAddress, string.Empty, PendoHelper.GetFixedRssi((sbyte)reply[2])));
            }
            _pendoDevice.IsSearching = false;
            _pendoDevice.ScanStartTime = 0;
            if (PendoBleScanCompleted != null) PendoBleScanCompleted(this, new PendoBleScanCompletedEventArgs());
        }

        /// <summary>
        /// 连接笔: the dongle answers with the pen's id, which names a known pen (PendoDeviceFactory).
        /// </summary>
        public bool ConnectPen(string bleAddress)
        {
            byte[] command = PendoBlePacketUtils.GetConnectBleCommand(PendoBlePacketUtils.GetBleAddressData(bleAddress));
            string deviceId = command == null ? null : PendoBlePacketUtils.GetDeviceId(Request(command));
            if (deviceId == null)
            {
                return false;
            }
            _pendoDevice.BleAddress = bleAddress;
            _pendoDevice.DeviceId = deviceId;
            _pendoDevice.LastGetDeviceIdTime = DateTime.Now.ToTimeStamp();
            _pendoDevice.PendoDeviceId = PendoDeviceFactory.Instance.FindByDeviceId(deviceId);
            _pendoDevice.IsValidDevice = _pendoDevice.PendoDeviceId != null;
            _pendoDevice.BleDeviceConnect();
            if (PendoBleDeviceStatusChanged != null) PendoBleDeviceStatusChanged(this, new PendoBleDeviceStatusChangedEventArgs(true));
            return true;
        }

        public void DisconnectPen()
        {
            Request(PendoBlePacketUtils.GetDisconnectBleCommand());
            _pendoDevice.BleDeviceDisconnect();
            _pendoDevice.DeviceId = null;
            if (PendoBleDeviceStatusChanged != null) PendoBleDeviceStatusChanged(this, new PendoBleDeviceStatusChangedEventArgs(false));
        }

        public byte[] Request(byte[] command)
        {
            return BlePacketUtils.Request(_pendoDevice.SerialPort, command);
        }
    }
}
