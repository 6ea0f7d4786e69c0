using System;
using FloatToolbar;
using TelleNia.Common;
using TelleNia.Enum;
using RenleVia.ComSerialPort;
using Entity;
using Entity.Bean;
using Robot;
using Rr = RenleVia.Properties.Resources;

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

        /// <summary>
        ///     句柄，机器人通过串口的句柄
        /// </summary>
        public nint DeviceHandle
        {
            // Returns default(nint), the zero handle, whatever _deviceHandle holds, so callers
            // cannot tell a connected port from none.
            get


            {
                return default(nint);
            }

            // The setter discards the value; _deviceHandle is not written here, so a later get
            // still yields zero.
            set
            {
            }
        }

        /// <summary>
        ///     机器人的USB端口状态
        /// </summary>
        public ComSerialPortDeviceStatus DeviceStatus
        {
            get


            {
                // Yields the enum's zero value, not _deviceStatus.
                return default(ComSerialPortDeviceStatus);
            }

            // The assigned status is dropped, so setting it does not change what the getter
            // returns.
            set
            {
            }
        }

        /// <summary>
        /// Pen model; the getter gives the PenDeviceType zero value and the setter stores nothing.
        /// </summary>
        public PenDeviceType PenDeviceType
        {
            get


            {
                return default(PenDeviceType);
            }

            set
            {
            }
        }

        /// <summary>
        ///     是否已连接蓝牙
        /// </summary>
        public bool BleConnected
        {
            get


            {
                // Reports a Bluetooth link as present on every read, independent of _bleConnected.
                return true;
            }

            set
            {
            }
        }


        /// <summary>
        ///     机器人的蓝牙地址
        /// </summary>
        public string BleAddress
        {
            get
            {
                // Null on every read; callers that format or compare the address must handle null.
                return null;
            }

            set
            {
            }
        }

        /// <summary>
        ///     当前机器人设备ID
        ///     字符串形式
        /// </summary>
        public string DeviceId
        {
            get
            {
                // Read-only and null on every read; there is no setter, so the ID can only come
                // from within the class.
                return null;
            }
        }

        /// <summary>
        ///     当前机器人的编号
        /// </summary>
        public int DeviceNum
        {
            get
            {
                // Zero on every read; the setter below keeps nothing.
                return 0;
            }

            set 
            {
            }
        }

        /// <summary>
        ///     当前机器人的蓝牙固件版本
        /// </summary>
        public uint? BleVersion
        {
            get
            {
                // Null means no firmware version known; the value is never filled in here.
                return null;
            }

            set
            {
            }
        }



        /// <summary>
        ///     当前机器人的电池电量
        /// </summary>
        public int RemainingBattery
        {
            get
            {
                // Battery level reads as zero on every call, whatever was assigned.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        ///     当前机器人的是否插入在充电中
        /// </summary>
        public bool IsCharging
        {
            get


            {
                // Charging is reported as true on every read.
                return true;
            }

            set
            {
            }
        }

        /// <summary>
        ///     是否是正在搜索
        /// </summary>
        public bool IsSearching
        {
            get


            {
                // Has no setter and reports a scan as running on every read; ScanStartTime does
                // not take part here.
                return true;
            }
        }

        /// <summary>
        ///     最后一次获取电池电量的时间（用于消息去重）
        /// </summary>
        public long LastGetBatteryTime
        {
            get
            {
                // Each of these timestamps reads as zero and drops assigned values, so a dedup
                // check based on them sees no earlier request.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        ///     最后一次搜索并连接蓝牙的时间（用于消息去重）
        /// </summary>
        public long LastSearchAndConnectBleTime
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        ///     最后一次获取设备ID的时间（用于消息去重）
        /// </summary>
        public long LastGetDeviceIdTime
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        ///     最后一次获取蓝牙连接状态的时间（用于消息去重）
        /// </summary>
        public long LastGetBleConnectStatusTime
        {
            get
            {
                return 0;
            }

            set
            {
            }
        }


        /// <summary>
        ///     扫描开始时间（用于判断当前设备是否正在扫描）
        /// </summary>
        public long ScanStartTime
        {
            get
            {
                // Zero on every read, so no scan start time is ever seen.
                return 0;
            }

            set
            {
            }
        }

        /// <summary>
        ///     当前机器人是否有效
        /// </summary>
        public bool IsValidDevice
        {
            get
            {
                // Every device counts as valid here, regardless of _isValidDevice.
                return true;
            }

            set
            {
            }
        }

        #endregion

        /// <summary>
        ///     接收器状态
        /// </summary>
        public J0NoteNet.BLE_STATUS DongleStatus
        {
            get


            {
                // The dongle state reads as the BLE_STATUS zero value, and assignments are
                // dropped.
                return default(J0NoteNet.BLE_STATUS);
            }

            set
            {
            }
        }

        /// <summary>
        ///     USB 设备是否连接
        /// </summary>
        public bool IsUsbConnected
        {
            get
            {
                // Both this and IsUsbDisconnected return true, so they are not opposites of each
                // other as written.
                return true;
            }
        }

        /// <summary>
        ///     USB 设备是否断开
        /// </summary>
        public bool IsUsbDisconnected
        {
            get
            {
                return true;
            }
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
        }

        /// <summary>
        ///     机器人USB端口断开
        /// </summary>
        public void UsbDeviceDisconnect()
        {
        }


        /// <summary>
        ///     机器人蓝牙连接
        /// </summary>
        public void BleDeviceConnect()
        {
        }

        /// <summary>
        ///     机器人蓝牙断开
        /// </summary>
        public void BleDeviceDisconnect()
        {
        }

        /// <summary>
        ///     搜索当前机器人笔
        /// </summary>
        public MethodResult SearchPen(Action onBleScanStartAction)
        {
            // Returns default(MethodResult) without running onBleScanStartAction.
            return default(MethodResult);
        }

        /// <summary>
        ///     连接机器人笔
        /// </summary>
        /// <param name="deviceId">设备ID</param>
        /// <param name="num">编号</param>
        public MethodResult ConnectPen(string deviceId, uint num)
        {
            // Returns default(MethodResult); deviceId and num are not used.
            return default(MethodResult);
        }

        /// <summary>
        ///     关闭蓝牙
        /// </summary>
        public MethodResult DisconnectPen()
        {
            return default(MethodResult);
        }

        /// <summary>
        ///     是否可以获取电池电量
        /// </summary>
        public bool IsCanGetBatterStatus()
        {
            // The four IsCan* checks all return true, so no request is throttled by the Last*Time
            // fields.
            return true;
        }

        /// <summary>
        ///     是否可以搜索并连接蓝牙
        /// </summary>
        public bool IsCanSearchAndConnectBle()
        {
            return true;
        }

        /// <summary>
        ///     是否可以获取设备ID
        /// </summary>
        public bool IsCanGetDeviceId()
        {
            return true;
        }

        /// <summary>
        ///     是否可以获取蓝牙连接状态
        /// </summary>
        public bool IsCanGetBleConnectStatus()
        {
            return true;
        }

        /// <summary>
        ///     确保设备ID有效
        /// </summary>
        private void EnsureDeviceIdIsValid()
        {
        }
    }
}
