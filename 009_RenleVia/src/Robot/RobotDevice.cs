using System;
using TelleNia.Common;
using RenleVia.ComSerialPort;
using RenleVia.Event;
using RenleVia.Wacom.Pendo;
using Entity;
using Entity.Bean;
using J0NoteNet;

namespace RenleVia.Robot
{
    /// <summary>
    ///     机器人类
    /// </summary>
    public class RobotDevice
    {
        /// <summary>
        ///     句柄，机器人通过串口的句柄
        /// </summary>
        private nint _deviceHandle;

        #region 机器人属性

        /// <summary>
        ///     设备状态
        /// </summary>
        private ComSerialPortDeviceStatus _deviceStatus;

        /// <summary>
        ///     笔设备类型
        /// </summary>
        private PenDeviceType _penDeviceType;

        /// <summary>
        ///     是否已连接蓝牙
        /// </summary>
        private bool _bleConnected;

        /// <summary>
        ///     蓝牙地址
        /// </summary>
        private string _bleAddress;

        /// <summary>
        ///     设备ID
        /// </summary>
        private string _deviceId;

        /// <summary>
        ///     编号
        /// </summary>
        private int _deviceNum;

        /// <summary>
        ///     当前机器人的蓝牙固件版本
        /// </summary>
        private uint? _bleVersion;

        /// <summary>
        ///     当前机器人的电池电量
        /// </summary>
        private int _remainingBattery;

        /// <summary>
        ///     当前机器人的是否插入在充电中
        /// </summary>
        private bool _isCharging;

        /// <summary>
        ///     最后一次获取电池电量的时间（用于消息去重）
        /// </summary>
        private long _lastGetBatteryTime;

        /// <summary>
        ///     最后一次搜索并连接蓝牙的时间（用于消息去重）
        /// </summary>
        private long _lastSearchAndConnectBleTime;

        /// <summary>
        ///     最后一次获取设备ID的时间（用于消息去重）
        /// </summary>
        private long _lastGetDeviceIdTime;

        /// <summary>
        ///     最后一次获取蓝牙连接状态的时间（用于消息去重）
        /// </summary>
        private long _lastGetBleConnectStatusTime;

        /// <summary>
        ///     扫描开始时间（用于判断当前设备是否正在扫描）
        /// </summary>
        private long _scanStartTime;

        /// <summary>
        /// Validity flag kept apart from the USB and Bluetooth state fields; IsValidDevice is its
        /// public face.
        /// </summary>
        private bool _isValidDevice;

        /// <summary>
        /// Receiver dongle state, typed by the J0NoteNet BLE_STATUS enum and exposed through
        /// DongleStatus.
        /// </summary>
        private J0NoteNet.BLE_STATUS _dongleStatus;

        public event EventHandler<RobotBleScanStartEventArgs> RobotBleScanStart;
        public event EventHandler<RobotBleScanResultEventArgs> RobotBleScanResult;
        public event EventHandler<RobotBleScanCompletedEventArgs> RobotBleScanCompleted;
        public event EventHandler<RobotBleDeviceStatusChangedEventArgs> RobotBleDeviceStatusChanged;

        /// <summary>
        ///     句柄，机器人通过串口的句柄
        /// </summary>
        public nint DeviceHandle
        {
            get { return _deviceHandle; }
            set { _deviceHandle = value; }
        }

        /// <summary>
        ///     机器人的USB端口状态
        /// </summary>
        public ComSerialPortDeviceStatus DeviceStatus
        {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }

        /// <summary>
        ///     笔设备类型
        /// </summary>
        public PenDeviceType PenDeviceType
        {
            get { return _penDeviceType; }
            set { _penDeviceType = value; }
        }

        /// <summary>
        ///     是否已连接蓝牙
        /// </summary>
        public bool BleConnected
        {
            get { return _bleConnected; }
            set { _bleConnected = value; }
        }


        /// <summary>
        ///     机器人的蓝牙地址
        /// </summary>
        public string BleAddress
        {
            get { return _bleAddress; }
            set { _bleAddress = value; }
        }

        /// <summary>
        ///     当前机器人设备ID
        ///     字符串形式
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
        }

        /// <summary>
        ///     当前机器人的编号
        /// </summary>
        public int DeviceNum
        {
            get { return _deviceNum; }
            set { _deviceNum = value; }
        }

        /// <summary>
        ///     当前机器人的蓝牙固件版本
        /// </summary>
        public uint? BleVersion
        {
            get { return _bleVersion; }
            set { _bleVersion = value; }
        }



        /// <summary>
        ///     当前机器人的电池电量
        /// </summary>
        public int RemainingBattery
        {
            get { return _remainingBattery; }
            set { _remainingBattery = value; }
        }

        /// <summary>
        ///     当前机器人的是否插入在充电中
        /// </summary>
        public bool IsCharging
        {
            get { return _isCharging; }
            set { _isCharging = value; }
        }

        /// <summary>
        ///     是否是正在搜索
        /// </summary>
        public bool IsSearching
        {
            get { return _scanStartTime != 0; }
        }

        /// <summary>
        ///     最后一次获取电池电量的时间（用于消息去重）
        /// </summary>
        public long LastGetBatteryTime
        {
            get { return _lastGetBatteryTime; }
            set { _lastGetBatteryTime = value; }
        }

        /// <summary>
        ///     最后一次搜索并连接蓝牙的时间（用于消息去重）
        /// </summary>
        public long LastSearchAndConnectBleTime
        {
            get { return _lastSearchAndConnectBleTime; }
            set { _lastSearchAndConnectBleTime = value; }
        }

        /// <summary>
        ///     最后一次获取设备ID的时间（用于消息去重）
        /// </summary>
        public long LastGetDeviceIdTime
        {
            get { return _lastGetDeviceIdTime; }
            set { _lastGetDeviceIdTime = value; }
        }

        /// <summary>
        ///     最后一次获取蓝牙连接状态的时间（用于消息去重）
        /// </summary>
        public long LastGetBleConnectStatusTime
        {
            get { return _lastGetBleConnectStatusTime; }
            set { _lastGetBleConnectStatusTime = value; }
        }


        /// <summary>
        ///     扫描开始时间（用于判断当前设备是否正在扫描）
        /// </summary>
        public long ScanStartTime
        {
            get { return _scanStartTime; }
            set { _scanStartTime = value; }
        }

        /// <summary>
        ///     当前机器人是否有效
        /// </summary>
        public bool IsValidDevice
        {
            get { return _isValidDevice; }
            set { _isValidDevice = value; }
        }

        #endregion

        /// <summary>
        ///     接收器状态
        /// </summary>
        public J0NoteNet.BLE_STATUS DongleStatus
        {
            get { return _dongleStatus; }
            set { _dongleStatus = value; }
        }

        /// <summary>
        ///     USB 设备是否连接
        /// </summary>
        public bool IsUsbConnected
        {
            get { return _deviceStatus == ComSerialPortDeviceStatus.Connected; }
        }

        /// <summary>
        ///     USB 设备是否断开
        /// </summary>
        public bool IsUsbDisconnected
        {
            get { return _deviceStatus == ComSerialPortDeviceStatus.Disconnected; }
        }

        /// <summary>
        ///     判断是否需要进行固件升级
        /// </summary>
        public bool IsNeedUpgradeBleFirmware
        {
            get
            {
                // Firmware upgrade is reported as needed on every read; BleVersion, which is null,
                // is not consulted.
                return true;
            }
        }

        /// <summary>
        ///     机器人USB端口连接
        /// </summary>
        /// <param name="deviceHandle">句柄，机器人通过串口的句柄</param>
        public void UsbDeviceConnect(nint deviceHandle)
        {
            _deviceHandle = deviceHandle;
            _deviceStatus = ComSerialPortDeviceStatus.Connected;
            if (J0NoteNetApi.RequestJ0DongleVersion(deviceHandle))
            {
                _bleVersion = J0NoteNetApi.GetJ0DongleBLEVersion(deviceHandle);
            }
            _dongleStatus = J0NoteNetApi.GetJ0DongleStatus(deviceHandle);
        }

        /// <summary>
        ///     机器人USB端口断开
        /// </summary>
        public void UsbDeviceDisconnect()
        {
            if (_bleConnected)
            {
                BleDeviceDisconnect();
            }
            J0NoteNetApi.DestoryJ0DongleObject(_deviceHandle);
            _deviceHandle = 0;
            _deviceStatus = ComSerialPortDeviceStatus.Disconnected;
            _dongleStatus = BLE_STATUS.BLE_UNKNOW;
            _deviceId = null;
        }


        /// <summary>
        ///     机器人蓝牙连接
        /// </summary>
        public void BleDeviceConnect()
        {
            _bleConnected = true;
            _dongleStatus = J0NoteNetApi.GetJ0DongleStatus(_deviceHandle);
            if (J0NoteNetApi.RequestJ0NoteStatus(_deviceHandle))
            {
                _remainingBattery = (int)J0NoteNetApi.GetJ0NoteBattery(_deviceHandle);
                _lastGetBatteryTime = DateTime.Now.ToTimeStamp();
            }
            if (RobotBleDeviceStatusChanged != null) RobotBleDeviceStatusChanged(this, new RobotBleDeviceStatusChangedEventArgs(true));
        }

        /// <summary>
        ///     机器人蓝牙断开
        /// </summary>
        public void BleDeviceDisconnect()
        {
            _bleConnected = false;
            _lastSearchAndConnectBleTime = 0;
            _dongleStatus = J0NoteNetApi.GetJ0DongleStatus(_deviceHandle);
            if (RobotBleDeviceStatusChanged != null) RobotBleDeviceStatusChanged(this, new RobotBleDeviceStatusChangedEventArgs(false));
        }

        /// <summary>
        ///     搜索当前机器人笔: the dongle scans, each notebook it finds is reported
        ///     (RobotBleScanResult, its Num is what ConnectPen takes), then the scan ends.
        /// </summary>
        public MethodResult SearchPen(Action onBleScanStartAction)
        {
            if (!J0NoteNetApi.RequestJ0DongleScann(_deviceHandle))
            {
                return new MethodResult(false, 1, "scan refused, dongle " + J0NoteNetApi.GetJ0DongleStatus(_deviceHandle));
            }
            _scanStartTime = DateTime.Now.ToTimeStamp();
            _lastSearchAndConnectBleTime = _scanStartTime;
            if (onBleScanStartAction != null) onBleScanStartAction();
            if (RobotBleScanStart != null) RobotBleScanStart(this, new RobotBleScanStartEventArgs());
            uint num, id, rssi;
            bool match;
            string name;
            while (J0NoteNetApi.QueryJ0DongleScanResult(_deviceHandle, out num, out id, out rssi, out match, out name))
            {
                if (RobotBleScanResult != null) RobotBleScanResult(this, new RobotBleScanResultEventArgs(num, id, rssi, match, name));
            }
            J0NoteNetApi.RequestJ0DongleInterruptScann(_deviceHandle);
            _scanStartTime = 0;
            _dongleStatus = J0NoteNetApi.GetJ0DongleStatus(_deviceHandle);
            if (RobotBleScanCompleted != null) RobotBleScanCompleted(this, new RobotBleScanCompletedEventArgs());
            return MethodResult.Ok();
        }

        /// <summary>
        ///     连接机器人笔
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="num">编号</param>
        public MethodResult ConnectPen(string deviceId, uint num)
        {
            if (!J0NoteNetApi.RequestJ0DongleConnectNote(_deviceHandle, num))
            {
                return new MethodResult(false, 1, "notebook " + num + " not connected");
            }
            _deviceId = deviceId;
            _deviceNum = (int)num;
            BleDeviceConnect();
            return MethodResult.Ok();
        }

        /// <summary>
        ///     关闭蓝牙
        /// </summary>
        public MethodResult DisconnectPen()
        {
            J0NoteNetApi.RequestJ0DongleDisconectNote(_deviceHandle);
            BleDeviceDisconnect();
            _deviceId = null;
            return MethodResult.Ok();
        }

        /// <summary>
        ///     笔迹点: the points the pen has written since the last call (none when not connected)
        /// </summary>
        public J0NOTE_POINT[] GetPoints()
        {
            J0NOTE_POINT[] points;
            uint size = 256;
            if (!_bleConnected || !J0NoteNetApi.GetJ0NotePoints(_deviceHandle, out points, ref size) || points == null)
            {
                return new J0NOTE_POINT[0];
            }
            return points;
        }

        /// <summary>
        ///     是否可以获取电池电量
        /// </summary>
        public bool IsCanGetBatterStatus()
        {
            return _bleConnected && DateTime.Now.ToTimeStamp() - _lastGetBatteryTime >= PendoPenConstants.TimeIntervalOfGetBattery;
        }

        /// <summary>
        ///     是否可以搜索并连接蓝牙
        /// </summary>
        public bool IsCanSearchAndConnectBle()
        {
            return !_bleConnected && DateTime.Now.ToTimeStamp() - _lastSearchAndConnectBleTime >= PendoPenConstants.TimeIntervalOfSearchAndConnectBle;
        }

        /// <summary>
        ///     是否可以获取设备ID
        /// </summary>
        public bool IsCanGetDeviceId()
        {
            return string.IsNullOrEmpty(_deviceId) && DateTime.Now.ToTimeStamp() - _lastGetDeviceIdTime >= PendoPenConstants.TimeIntervalOfGetDeviceId;
        }

        /// <summary>
        ///     是否可以获取蓝牙连接状态
        /// </summary>
        public bool IsCanGetBleConnectStatus()
        {
            return DateTime.Now.ToTimeStamp() - _lastGetBleConnectStatusTime >= PendoPenConstants.TimeIntervalOfGetBleConnectStatus;
        }

        /// <summary>
        ///     确保设备ID有效
        /// </summary>
        private void EnsureDeviceIdIsValid()
        {
        }
    }
}
