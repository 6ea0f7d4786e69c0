using Entity.Bean;
using TelleNia;
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// Wacom的bamboo Pen 2nd Gen笔设备
    /// </summary>
    public class PendoDevice
    {
        /// <summary>
        /// 串口对象
        /// </summary>
        private SerialPort _serialPort = null;

        /// <summary>
        /// 内部串口流对象
        /// </summary>
        private Stream _internalSerialStream = null;

        /// <summary>
        /// 串口数据接收Handler
        /// </summary>
        private SerialDataReceivedEventHandler _serialDataReceivedHandler = null;


        /// <summary>
        /// 串口Name
        /// </summary>
        private string _serialPortName = null;

        /// <summary>
        /// 设备状态，Plug：插入设备，UnPlug：拔出设备
        /// </summary>
        private ComSerialPort.ComSerialPortDeviceStatus _deviceStatus = ComSerialPort.ComSerialPortDeviceStatus.Plug;

        /// <summary>
        /// 笔设备类型，PendeDevice
        /// </summary>
        private PenDeviceType _penDeviceType = PenDeviceType.PendeDevice;

        /// <summary>
        /// 笔是否蓝牙连接中
        /// </summary>
        private bool _bleConnected = false;

        /// <summary>
        /// 笔蓝牙地址
        /// </summary>
        private string _bleAddress = null;

        /// <summary>
        /// 从笔上获取到的DeviceId
        /// </summary>
        private string _deviceId = null;

        /// <summary>
        /// Pendo笔具体型号信息
        /// </summary>
        private PendoDeviceId _pendoDeviceId = null;

        /// <summary>
        /// 笔电量
        /// </summary>
        private int _remainingBattery = -1;

        /// <summary>
        /// 笔是否正在充电
        /// </summary>
        private bool _isCharging = false;

        /// <summary>
        /// 是否进入发现模式
        /// </summary>
        private bool _isSearching = false;

        /// <summary>
        /// 蓝牙固件信息
        /// </summary>
        private byte[] _bleFirmwareVersion = null;

        /// <summary>
        /// 最后一次获取电量时间戳
        /// </summary>
        private long _lastGetBatteryTime = 0L;

        /// <summary>
        /// 最后一次搜索并连接蓝牙时间戳
        /// </summary>
        private long _lastSearchAndConnectBleTime = 0L;

        /// <summary>
        /// 最好一次获取笔DeviceId的时间
        /// </summary>
        private long _lastGetDeviceIdTime = 0L;

        /// <summary>
        /// 最后一次获取设备蓝牙连接状态时间 
        /// </summary>
        private long _lastGetBleConnectStatusTime = 0L;

        /// <summary>
        /// 开始扫描时间
        /// </summary>
        private long _scanStartTime = 0L;

        /// <summary>
        /// 是否有效设备
        /// </summary>
        private bool _isValidDevice = false;

        /// <summary>
        /// 显示器序号
        /// </summary>
        private int _monitorNumber = 0;


        public SerialPort SerialPort { get { return _serialPort; } set { _serialPort = value; } }
        public Stream InternalSerialStream { get { return _internalSerialStream; } set { _internalSerialStream = value; } }
        public SerialDataReceivedEventHandler SerialDataReceivedHandler { get { return _serialDataReceivedHandler; } set { _serialDataReceivedHandler = value; } }
        public string SerialPortName { get { return _serialPortName; } set { _serialPortName = value; } }
        /// <summary>
        /// Starts as Plug from the field initializer, but the constructor sets UnPlug; within this
        /// class only UsbDeviceConnect and UsbDeviceDisconnect change it after construction.
        /// </summary>
        public ComSerialPort.ComSerialPortDeviceStatus DeviceStatus { get { return _deviceStatus; } set { _deviceStatus = value; } }
        /// <summary>
        /// IsUsbConnected and IsUsbDisconnected are read from this value, not from DeviceStatus, so
        /// the two can disagree if a caller sets them separately.
        /// </summary>
        public PenDeviceType PenDeviceType { get { return _penDeviceType; } set { _penDeviceType = value; } }
        public bool BleConnected { get { return _bleConnected; } set { _bleConnected = value; } }
        public string BleAddress { get { return _bleAddress; } set { _bleAddress = value; } }
        /// <summary>
        /// The id read from the pen when it connects (PendoBlePacketUtils.GetDeviceId).
        /// </summary>
        public string DeviceId { get { return _deviceId; } set { _deviceId = value; } }
        public PendoDeviceId PendoDeviceId { get { return _pendoDeviceId; } set { _pendoDeviceId = value; } }
        /// <summary>
        /// Stays -1 from construction until a caller assigns a reading.
        /// </summary>
        public int RemainingBattery { get { return _remainingBattery; } set { _remainingBattery = value; } }
        public bool IsCharging { get { return _isCharging; } set { _isCharging = value; } }
        public bool IsSearching { get { return _isSearching; } set { _isSearching = value; } }
        public byte[] BleFirmwareVersion { get { return _bleFirmwareVersion; } set { _bleFirmwareVersion = value; } }
        /// <summary>
        /// The four Last*Time values start at 0 and are not reset by the constructor or by any
        /// disconnect method; each IsCan* check subtracts one of them from the current timestamp.
        /// </summary>
        public long LastGetBatteryTime { get { return _lastGetBatteryTime; } set { _lastGetBatteryTime = value; } }
        public long LastSearchAndConnectBleTime { get { return _lastSearchAndConnectBleTime; } set { _lastSearchAndConnectBleTime = value; } }
        public long LastGetDeviceIdTime { get { return _lastGetDeviceIdTime; } set { _lastGetDeviceIdTime = value; } }
        public long LastGetBleConnectStatusTime { get { return _lastGetBleConnectStatusTime; } set { _lastGetBleConnectStatusTime = value; } }
        public long ScanStartTime { get { return _scanStartTime; } set { _scanStartTime = value; } }
        public bool IsValidDevice { get { return _isValidDevice; } set { _isValidDevice = value; } }
        public int MonitoryNumber { get { return _monitorNumber; } set { _monitorNumber = value; } }


        /// <summary>
        /// 处理USB设备连接逻辑
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="internalSerialStream"></param>
        /// <param name="serialPortName"></param>
        /// <param name="handler"></param>
        public void UsbDeviceConnect(SerialPort serialPort, Stream internalSerialStream, string serialPortName, SerialDataReceivedEventHandler handler)
        {
            // Marks the device as plugged and of type PendeDevice, which makes IsUsbConnected
            // true; the port, stream, name and handler passed in replace any earlier ones, and
            // this method does not close the old ones.
            this.DeviceStatus = ComSerialPort.ComSerialPortDeviceStatus.Plug;
            this.PenDeviceType = PenDeviceType.PendeDevice;
            this.SerialPort = serialPort;
            this.InternalSerialStream = internalSerialStream;
            this.SerialPortName = serialPortName;
            this.SerialDataReceivedHandler = handler;
        }

        /// <summary>
        /// 处理USB设备拔出逻辑
        /// </summary>
        public void UsbDeviceDisconnect()
        {
            // Only the stream reference is cleared here; SerialPort, SerialPortName and the
            // handler stay set, and Bluetooth fields such as BleConnected keep their values.
            this.DeviceStatus = ComSerialPort.ComSerialPortDeviceStatus.UnPlug;
            this.PenDeviceType = PenDeviceType.Null;
            this.InternalSerialStream = null;
        }


        /// <summary>
        /// 处理蓝牙设备连接逻辑
        /// </summary>
        public void BleDeviceConnect()
        {
            // Ending the search here means IsSearching is false whenever a link is up;
            // BleDeviceDisconnect does not set it back to true.
            this.BleConnected = true;
            this.IsSearching = false;
        }


        /// <summary>
        /// 处理蓝牙设备拔出逻辑
        /// </summary>
        public void BleDeviceDisconnect()
        {
            this.BleConnected = false;
        }

        /// <summary>
        /// 当前是否可以获取电量
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetBatterStatus()
        {
            // True only while a Bluetooth link is up and at least TimeIntervalOfGetBattery has
            // passed since LastGetBatteryTime; e.g. with an interval of 60 and a last time of
            // 1000, a current timestamp of 1059 gives 59 and fails, while 1060 passes.
            return this.BleConnected && DateTime.Now.ToTimeStamp() - this.LastGetBatteryTime >= PendoPenConstants.TimeIntervalOfGetBattery;
        }

        /// <summary>
        /// 当前是否可以搜索蓝牙设备
        /// </summary>
        /// <returns></returns>
        public bool IsCanSearchAndConnectBle()
        {
            // The mirror of the battery check: it needs the link to be down, so once BleConnected
            // is true no further search is allowed until BleDeviceDisconnect runs.
            return !this.BleConnected && (DateTime.Now.ToTimeStamp() - this.LastSearchAndConnectBleTime) >= PendoPenConstants.TimeIntervalOfSearchAndConnectBle;
        }

        /// <summary>
        /// 当前是否可以获取笔DeviceId
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetDeviceId()
        {
            // Once DeviceId holds any non-empty string this stays false, whatever the elapsed
            // time; the first check passes as soon as the current timestamp reaches the interval,
            // since LastGetDeviceIdTime starts at 0.
            return string.IsNullOrEmpty(this.DeviceId) && (DateTime.Now.ToTimeStamp() - this.LastGetDeviceIdTime) >= PendoPenConstants.TimeIntervalOfGetDeviceId;
        }

        /// <summary>
        /// 当前是否可以获取设备蓝牙连接状态
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetBleConnectStatus()
        {
            // Unlike the other checks, this one has no connection condition and depends on the
            // elapsed time alone.
            return (DateTime.Now.ToTimeStamp() - this.LastGetBleConnectStatusTime) >= PendoPenConstants.TimeIntervalOfGetBleConnectStatus;
        }

        private void EnsureDeviceIdIsValid()
        {
            if (string.IsNullOrEmpty(this.DeviceId)) throw new Exception("DeviceId不能为空.");
            if (this.DeviceId.Length != 16) throw new Exception(string.Format("无效的DeviceId，当前DeviceId为{0}", this.DeviceId));
        }

        /// <summary>
        /// 当有效笔设备接入时，是否下发笔绘制指定的颜色、宽度等信息
        /// true：下发笔绘制信息；false：不下发笔绘制信息
        /// </summary>
        public bool IsNeedSettingPenDrawState { get; set; }

        /// <summary>
        /// 橡皮擦时的笔宽度
        /// </summary>
        public int PenEraserWidth { get; set; }

        /// <summary>
        /// Overrides the field initializers for status and type, so a fresh device reports
        /// IsUsbDisconnected until UsbDeviceConnect is called; timestamps, SerialPort and the
        /// stream keep their defaults.
        /// </summary>
        public PendoDevice()
        {
            this.DeviceStatus = ComSerialPort.ComSerialPortDeviceStatus.UnPlug;
            this.PenDeviceType = PenDeviceType.Null;
            this.BleConnected = false;
            this.BleAddress = null;
            this._deviceId = null;
            this.PendoDeviceId = null;
            this.RemainingBattery = -1;
            this.IsCharging = false;
            this.IsSearching = false;
            this.BleFirmwareVersion = null;
            this._isValidDevice = false;
            this.MonitoryNumber = 0;
            this.IsNeedSettingPenDrawState = false;
            // The eraser width starts at the board-wide constant rather than at zero.
            this.PenEraserWidth = ConstantPara.DEFAULT_BOARD_PEN_EREASER_WIDTH;
        }



        public bool IsUsbConnected
        {
            get
            {
                // A PenDeviceType other than PendeDevice or Null makes both this and
                // IsUsbDisconnected false.
                return this.PenDeviceType == PenDeviceType.PendeDevice;
            }
        }


        public bool IsUsbDisconnected
        {
            get
            {
                return this.PenDeviceType == PenDeviceType.Null;
            }
        }


        public bool IsNeedUpgradeBleFirmware
        {
            // Compares only the first four bytes of the version with WIFI_FIRMWEARE_VERSION; a
            // null version gives false, and when Take yields a different number of bytes than the
            // constant holds, the lengths differ and the result is false.
            get { return this.BleFirmwareVersion != null && this.BleFirmwareVersion.Take(4).ToArray().SequenceEqual(ConstantPara.WIFI_FIRMWEARE_VERSION); }
        }
    }
}
