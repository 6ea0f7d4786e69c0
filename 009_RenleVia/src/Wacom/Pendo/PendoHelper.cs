/*
 * Shifts a raw rssi reading by a fixed offset of 204, so -60 becomes 144.
 */
using TelleNia;

namespace RenleVia.Wacom.Pendo
{
    internal class PendoHelper
    {
        /// <summary>
        /// 获取转换后的Rssi
        /// </summary>
        /// <param name="rssi"></param>
        /// <returns></returns>
        public static int GetFixedRssi(int rssi)
        {
            return rssi + 204;
        }
    }
}
