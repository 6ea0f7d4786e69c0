/*
 * Holds one known pen's two identifiers, paired so WacomDeviceFactory can look a pen up by either
 * the colon-form ID or its serial number.
 */
namespace RenleVia.Wacom {
    /// <summary>
    /// 数位笔 ID
    /// </summary>
    public class WacomDeviceId {
        // 00:13:43 之类的东西
        private string _deviceId;

        // CVYK53F729G106A
        private string _serialNumber;

        public string DeviceId {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        public string SerialNumber {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
    }
}
