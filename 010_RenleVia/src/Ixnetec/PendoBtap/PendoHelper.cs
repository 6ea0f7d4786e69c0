using System;
using System.Linq;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Ixnetec.PendoBtap
{
    /// <summary>
    /// 接收器软件版本应答的内容: 设备类型码、系统版本、设备ID
    /// </summary>
    public class PendoHelper
    {
        private static readonly PendoHelper _instance = new PendoHelper();

        public static PendoHelper Instance
        {
            get { return _instance; }
        }

        public string GetDeivceTypeId(byte[] mcBytes)
        {
            return mcBytes == null ? null : BitConverter.ToString(mcBytes).Replace("-", "");
        }

        /// <summary>
        /// 每个字节一段, 如{2,3,4}为"2.3.4"
        /// </summary>
        public string GetOSVersion(byte[] versionBytes)
        {
            return versionBytes == null ? null : string.Join(".", versionBytes.Select(b => b.ToString()));
        }

        public string GetDeviceId(byte[] deviceIdBytes)
        {
            return deviceIdBytes == null || deviceIdBytes.Length == 0 ? null : PendoBtapPacketUtils.GetMacAddrString(deviceIdBytes);
        }
    }
}
