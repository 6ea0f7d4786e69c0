/*
 * Tracks the state of one pen that reaches the program over a USB serial port and over Bluetooth
 * LE. The USB methods store or clear the port, stream, handler, name and status, and both clear
 * the pen identity; the BLE methods flip BleConnected and zero the search stamp. The IsCan checks
 * gate recurring work by comparing DateTime.Now.ToTimeStamp() with the Last*Time stamps and the
 * PendoPenConstants intervals. SetDeviceId turns a read ID into colon form through
 * WacomDeviceFactory and then matches it, so the factory's data must be loaded first for any pen
 * to count as valid.
 */
using System;
using System.IO;
using System.IO.Ports;
using Entity.Bean;
using TelleNia.Common;
using RenleVia.ComSerialPort;
using RenleVia.Wacom.Pendo;

namespace RenleVia.Wacom {
    /// <summary>
    /// 数位笔设备
    /// </summary>
    public class WacomDevice {
        #region 串口信息

        /// <summary>
        /// Set together with the stream, handler and name by UsbDeviceConnect and cleared together
        /// by UsbDeviceDisconnect; the public setters change one field alone.
        /// </summary>
        private SerialPort _serialPort;
        public SerialPort SerialPort {
            get { return _serialPort; }
            set { _serialPort = value; }
        }

        private Stream _internalSerialStream;
        public Stream InternalSerialStream {
            get { return _internalSerialStream; }
            set { _internalSerialStream = value; }
        }

        private SerialDataReceivedEventHandler _serialDataReceivedHandler;
        public SerialDataReceivedEventHandler SerialDataReceivedHandler {
            get { return _serialDataReceivedHandler; }
            set { _serialDataReceivedHandler = value; }
        }

        private string _serialPortName;
        public string SerialPortName {
            get { return _serialPortName; }
            set { _serialPortName = value; }
        }

        #endregion

        #region usb 数次笔设备状态

        private ComSerialPortDeviceStatus _deviceStatus;
        public ComSerialPortDeviceStatus DeviceStatus {
            get { return _deviceStatus; }
            set { _deviceStatus = value; }
        }

        #endregion

        #region 数位笔设备类型与连接

        private PenDeviceType _penDeviceType;
        public PenDeviceType PenDeviceType {
            get { return _penDeviceType; }
            set { _penDeviceType = value; }
        }

        #endregion

        #region 蓝牙设备信息

        // 是否已连接蓝牙?
        private bool _bleConnected;
        public bool BleConnected {
            get { return _bleConnected; }
            set { _bleConnected = value; }
        }

        // 蓝牙连接地址
        private string _bleAddress;
        public string BleAddress {
            get { return _bleAddress; }
            set { _bleAddress = value; }
        }

        // 设备 ID
        private string _deviceId;
        public string DeviceId {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        // 匹配上的设备硬件 ID
        private WacomDeviceId _wacomDeviceId;
        public WacomDeviceId WacomDeviceId {
            get { return _wacomDeviceId; }
            set { _wacomDeviceId = value; }
        }

        // 剩余电池量
        private int _remainingBattery;
        public int RemainingBattery {
            get { return _remainingBattery; }
            set { _remainingBattery = value; }
        }

        // 是否正在充电?
        private bool _isCharging;
        public bool IsCharging {
            get { return _isCharging; }
            set { _isCharging = value; }
        }

        // 是否正在搜索?
        private bool _isSearching;
        public bool IsSearching {
            get { return _isSearching; }
            set { _isSearching = value; }
        }

        /// <summary>
        /// 上次获取电量的时间
        /// </summary>
        private long _lastGetBatteryTime;
        /// <summary>
        /// With a zero stamp the elapsed time equals the current timestamp, so the check passes at
        /// once; no method in this class writes this stamp.
        /// </summary>
        public long LastGetBatteryTime {
            get { return _lastGetBatteryTime; }
            set { _lastGetBatteryTime = value; }
        }

        /// <summary>
        /// 上次搜索和连接蓝牙的时间
        /// </summary>
        private long _lastSearchAndConnectBleTime;
        /// <summary>
        /// Zeroed by StartSearchPen, BleDeviceDisconnect and DisconnectPen so a search may start on
        /// the next check; nothing in this class sets it to the current time.
        /// </summary>
        public long LastSearchAndConnectBleTime {
            get { return _lastSearchAndConnectBleTime; }
            set { _lastSearchAndConnectBleTime = value; }
        }

        /// <summary>
        /// 上次获取设备 ID 的时间
        /// </summary>
        private long _lastGetDeviceIdTime;
        /// <summary>
        /// Stamped by SetDeviceId on every call, even when no ID was read, so a failed read waits
        /// TimeIntervalOfGetDeviceId before IsCanGetDeviceId allows another.
        /// </summary>
        public long LastGetDeviceIdTime {
            get { return _lastGetDeviceIdTime; }
            set { _lastGetDeviceIdTime = value; }
        }

        /// <summary>
        /// 是否为合法的设备?
        /// </summary>
        private bool _isValidDevice;
        /// <summary>
        /// True only when SetDeviceId matched the ID against the factory's known pens;
        /// UsbDeviceConnect and UsbDeviceDisconnect clear WacomDeviceId but leave this flag as it
        /// was.
        /// </summary>
        public bool IsValidDevice {
            get { return _isValidDevice; }
            set { _isValidDevice = value; }
        }

        #endregion

        /// <summary>
        /// Reconnected counts as connected; any status other than the four named in these two
        /// properties makes both return false.
        /// </summary>
        public bool IsUsbConnected {
            get { return DeviceStatus == ComSerialPortDeviceStatus.Connected || DeviceStatus == ComSerialPortDeviceStatus.Reconnected; }
        }

        public bool IsUsbDisconnected {
            get { return DeviceStatus == ComSerialPortDeviceStatus.Disconnected || DeviceStatus == ComSerialPortDeviceStatus.ErrorDisconnected; }
        }

        #region USB 主要接口

        /// <summary>
        /// 连接到 USB 串口设备上
        /// </summary>
        /// <param name="serialPort"></param>
        /// <param name="internalSerialStream"></param>
        /// <param name="serialPortName"></param>
        /// <param name="handler"></param>
        public void UsbDeviceConnect(SerialPort serialPort, Stream internalSerialStream, string serialPortName, SerialDataReceivedEventHandler handler) {
            SerialPort = serialPort;
            InternalSerialStream = internalSerialStream;
            SerialDataReceivedHandler = handler;
            SerialPortName = serialPortName;

            DeviceStatus = ComSerialPortDeviceStatus.Connected;

            _deviceId = string.Empty;
            _wacomDeviceId = null;
        }

        /// <summary>
        /// 从 USB 串口设备上断开
        /// </summary>
        public void UsbDeviceDisconnect() {

            _serialPort = null;
            _internalSerialStream = null;
            _serialDataReceivedHandler = null;
            _serialPortName = string.Empty;
            _deviceStatus = ComSerialPortDeviceStatus.Disconnected;
            _deviceId = string.Empty;
            _wacomDeviceId = null;
        }

        #endregion

        #region BLE 相关接口

        public void BleDeviceConnect() {
            BleConnected = true;
        }

        public void BleDeviceDisconnect() {
            BleConnected = false;
            LastSearchAndConnectBleTime = 0;
        }

        public void StartSearchPen() {
            _lastSearchAndConnectBleTime = 0;
            IsSearching = true;
        }

        public MethodResult ConnectPen() {
            BleDeviceConnect();
            // A null ID with BleConnected true makes IsCanGetDeviceId pass once the ID interval
            // has elapsed; WacomDeviceId and IsValidDevice keep their old values until SetDeviceId
            // runs.
            DeviceId = null;
            return MethodResult.Ok();
        }

        public MethodResult DisconnectPen() {
            BleDeviceDisconnect();
            LastSearchAndConnectBleTime = 0;
            DeviceId = null;
            return MethodResult.Ok();
        }

        #endregion

        #region 获取电量？

        public bool IsCanGetBatterStatus() {
            // Only while connected, and only when at least TimeIntervalOfGetBattery has passed
            // since LastGetBatteryTime, in the units ToTimeStamp returns.
            return BleConnected && DateTime.Now.ToTimeStamp() - LastGetBatteryTime >= PendoPenConstants.TimeIntervalOfGetBattery;
        }

        #endregion

        #region 各种检查手段

        /// <summary>
        /// 是否可以搜索并且连接设备?
        /// </summary>
        /// <returns></returns>
        public bool IsCanSearchAndConnectBle() {
            return !BleConnected && DateTime.Now.ToTimeStamp() - LastSearchAndConnectBleTime >= PendoPenConstants.TimeIntervalOfSearchAndConnectBle;
        }

        /// <summary>
        /// 是否可以从笔上获取设备 ID?
        /// </summary>
        /// <returns></returns>
        public bool IsCanGetDeviceId() {
            // Example: connected, DeviceId null and LastGetDeviceIdTime 0 gives true once the
            // current timestamp reaches the interval; after a successful SetDeviceId the non-empty
            // ID keeps it false until ConnectPen, DisconnectPen or a USB connect clears it.
            return BleConnected && string.IsNullOrEmpty(DeviceId) && DateTime.Now.ToTimeStamp() - LastGetDeviceIdTime >= PendoPenConstants.TimeIntervalOfGetDeviceId;
        }

        /// <summary>
        /// 从笔上读到的设备 ID: kept, and matched with the known pens (WacomDeviceFactory).
        /// </summary>
        public void SetDeviceId(string deviceId) {
            DeviceId = deviceId;
            // The stamp is taken before validation, so it records the attempt whether or not the
            // ID is recognised.
            LastGetDeviceIdTime = DateTime.Now.ToTimeStamp();
            EnsureDeviceIdIsValid();
            // The null check is needed because Dictionary.ContainsKey throws on a null key, and
            // EnsureDeviceIdIsValid may have set DeviceId to null.
            WacomDeviceId = string.IsNullOrEmpty(DeviceId) ? null : WacomDeviceFactory.Instance.FindByDeviceId(DeviceId);
            IsValidDevice = WacomDeviceId != null;
        }

        /// <summary>
        /// 确保 DeviceId 与 SerialNumber 00:13:43 这种格式，而不是 OCR20819。
        /// </summary>
        private void EnsureDeviceIdIsValid() {
            // a pen that gives its serial number instead: its id from the known pens
            if (!string.IsNullOrEmpty(DeviceId) && !DeviceId.Contains(":")) {
                // Example: an ID with no colon is taken as a serial number; if the factory knows
                // it, DeviceId becomes that record's colon-form ID.
                WacomDeviceId wacomDeviceId = WacomDeviceFactory.Instance.FindBySerialNumber(DeviceId);
                // An unknown serial number leaves DeviceId null, which makes IsValidDevice false
                // and lets IsCanGetDeviceId ask again after the interval.
                DeviceId = wacomDeviceId != null ? wacomDeviceId.DeviceId : null;
            }
        }

        #endregion
    }
}
