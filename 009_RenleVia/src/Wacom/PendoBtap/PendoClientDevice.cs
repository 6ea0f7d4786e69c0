using BlackBoardControl;
using RenleVia.Wacom.Pendo;
using System.Collections.Generic;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 允许连接的设备
    /// </summary>
    public class PendoClientDevice
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        private readonly string _deviceId;


        /// <summary>
        /// Pendo设备Id
        /// </summary>
        private PendoDeviceId _pendoDeviceId;

        /// <summary>
        /// 总点数
        /// </summary>
        private int _effectivePointTotal;

        /// <summary>
        /// 总时间
        /// </summary>
        private long _timeTotal;


        /// <summary>
        /// 当前开始时间（毫秒）
        /// </summary>
        private long _currentStartMs;


        /// <summary>
        /// 当前结束时间（毫秒）
        /// </summary>
        private long _currentEndMs;

        /// <summary>
        /// 当连接的时候为0
        /// </summary>
        private int _currentTotal;


        /// <summary>
        /// Field for the ClientDeviceState property.
        /// </summary>
        private ClientDeviceState _clientDeviceState;

        /// <summary>
        /// 画笔模式
        /// </summary> 
        private AuthorMacMode _authorMacMode;

        /// <summary>
        /// 自检通过
        /// </summary>
        private bool _isStatusOk;

        /// <summary>
        /// 信号强度
        /// </summary>
        private int _rssi;

        /// <summary>
        /// byte数据缓存
        /// </summary>
        private byte[] _residualData;

        /// <summary>
        /// 剩余字节数
        /// </summary>
        private int _residulNum;

        /// <summary>
        /// 笔迹点数据
        /// </summary>
        private List<PressurePoint> _points;

        /// <summary>
        /// 已经发送到4003的点位置
        /// </summary>
        private int _sentPointIndex;

        /// <summary>
        /// 上次压监收到数据的时间
        /// </summary>
        private long _lastSendPenDataTime;

        /// <summary>
        /// 不允许的一个方法
        /// </summary>
        private PendoClientDevice()
        { 
        }

        /// <summary>
        /// 设置设备ID
        /// </summary>
        /// <param name="deviceId"></param>
        public PendoClientDevice(string deviceId)
        {
            // The device Id is readonly and set only here; the parameterless constructor is
            // private, so every instance built from outside has one.
            _deviceId = deviceId;
        }

        /// <summary>
        /// 设备Id
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
        }

        /// <summary>
        /// Pendo设备Id
        /// </summary>
        public PendoDeviceId PendoDeviceId
        {
            get { return _pendoDeviceId; }
            set { _pendoDeviceId = value; }
        }

        /// <summary>
        /// 总点数
        /// </summary>
        public int EffectivePointTotal
        {
            get { return _effectivePointTotal; }
            set { _effectivePointTotal = value; }
        }

        /// <summary>
        /// 总时间
        /// </summary>
        public long TimeTotal
        {
            get { return _timeTotal; }
            set { _timeTotal = value; }
        }


        /// <summary>
        /// 当前开始时间（毫秒）
        /// </summary>
        public long CurrentStartMs
        {
            get { return _currentStartMs; }
            set { _currentStartMs = value; }
        }

        /// <summary>
        /// 当前结束时间（毫秒）
        /// </summary>
        public long CurrentEndMs
        {
            get { return _currentEndMs; }
            set { _currentEndMs = value; }
        }

        /// <summary>
        /// 当连接的时候为0
        /// </summary>
        public int CurrentTotal
        {
            get { return _currentTotal; }
            set { _currentTotal = value; }
        }

        /// <summary>
        /// 编码状态
        /// </summary>
        public ClientDeviceState ClientDeviceState
        {
            get { return _clientDeviceState; }
            set { _clientDeviceState = value; }
        }

        /// <summary>
        /// 画笔模式
        /// </summary>
        public AuthorMacMode AuthorMacMode
        {
            get { return _authorMacMode; }
            set { _authorMacMode = value; }
        }

        /// <summary>
        /// 自检通过
        /// </summary>
        public bool IsStatusOk
        {
            get { return _isStatusOk; }
            set { _isStatusOk = value; }
        }

        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi
        {
            get { return _rssi; }
            set { _rssi = value; }
        }

        /// <summary>
        /// byte数据缓存
        /// </summary>
        public byte[] ResidualData
        {
            get { return _residualData; }
            set { _residualData = value; }
        }

        /// <summary>
        /// 剩余字节数
        /// </summary>
        public int ResidulNum
        {
            get { return _residulNum; }
            set { _residulNum = value; }
        }

        /// <summary>
        /// 笔迹点数据
        /// </summary>
        public List<PressurePoint> Points
        {
            get { return _points; }
            set { _points = value; }
        }

        /// <summary>
        /// 点数
        /// </summary>
        public int PointCount
        {
            // Throws NullReferenceException while Points is unset, because nothing here creates
            // the list.
            get { return _points.Count; }
        }

        /// <summary>
        /// 已经发送到4003的点位置
        /// </summary>
        public int SentPointIndex
        {
            // Index into Points; points before it count as sent, so it should stay between 0 and
            // PointCount.
            get { return _sentPointIndex; }
            set { _sentPointIndex = value; }
        }

        /// <summary>
        /// 上次压监收到数据的时间
        /// </summary>
        public long LastSendPenDataTime
        {
            get { return _lastSendPenDataTime; }
            set { _lastSendPenDataTime = value; }
        } 


        /// <summary>
        /// 把压感数据添加到缓存
        /// </summary>
        /// <param name="pData"></param>
        /// <param name="index"></param>
        /// <param name="dwLength"></param>
        /// <param name="dwTimeMs"></param>
        /// <returns></returns>
        public List<PressurePoint> AddDataToDevicebuff(byte[] pData, int index, int dwLength, long dwTimeMs)
        {
            // Always returns null, so callers must handle a null list.
            return null;
        }


        /// <summary>
        /// 是否可以发送笔迹数据
        /// </summary>
        /// <returns></returns>
        public bool IsCanSendPenData(int elapsedMs)
        {
            // Always returns true whatever elapsedMs is.
            return true;
        }
        

        /// <summary>
        /// 清空点数据
        /// </summary>
        public void ClearPoints()
        {

        }


        /// <summary>
        /// 相等比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Always returns true, so any two devices, or a device and any object, compare equal,
            // while GetHashCode stays per instance.
            return true;
        }

        /// <summary>
        /// 哈希码
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        } 
    }
}
