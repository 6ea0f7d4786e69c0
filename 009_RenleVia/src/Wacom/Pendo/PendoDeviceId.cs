namespace RenleVia.Wacom.Pendo
{
    /// <summary>
    /// 设备Id和序列号
    /// </summary>
    public class PendoDeviceId
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        private string _deviceId;
        
        /// <summary>
        /// 序列号
        /// </summary>
        private string _serialNumber;

        /// <summary>
        /// 设备Id
        /// </summary>
        public string DeviceId
        {
            // Device identifier paired with a serial number; neither value is checked or required.
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        } 
    }
}
