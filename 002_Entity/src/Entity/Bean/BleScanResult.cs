/*
 * Holds one BLE scan hit: the pen device type, the device id, the signal strength (RSSI) and an
 * optional remark, all printed together by ToString.
 */
#region Using Directives


#endregion

namespace Entity.Bean
{
    public class BleScanResult
    {
        /// <summary>
        /// Delegates to the four-argument constructor with an empty remark, so Remark is null only
        /// if null is passed or set later.
        /// </summary>
        public BleScanResult(PenDeviceType penDeviceType, string deviceId, int rssi) : this(penDeviceType, deviceId, rssi, string.Empty)
        {
        }

        public BleScanResult(PenDeviceType penDeviceType, string deviceId, int rssi, string remark)
        {
            PenDeviceType = penDeviceType;
            DeviceId = deviceId;
            Rssi = rssi;
            Remark = remark;
        }

        public PenDeviceType PenDeviceType { get; set; }

        public string DeviceId { get; set; }

        public int Rssi { get; set; }

        public string Remark { get; set; }

        public override string ToString()
        {
            return string.Format("PenDeviceType = {0}, DeviceId = {1}, Rssi = {2}, Remark = {3}", PenDeviceType, DeviceId, Rssi, Remark);
        }
    }
}
