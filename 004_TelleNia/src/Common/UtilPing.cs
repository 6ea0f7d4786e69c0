using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace TelleNia.Common
{
    /// <summary>
    /// Network look-ups behind Utils.GetLocalConnectionMacAddress.
    /// </summary>
    public static class UtilPing
    {
        /// <summary>
        /// MAC address (12 hex digits) of the local interface that reaches target; a null target
        /// means the local connection, the first interface that is up and not loopback. Returns an
        /// empty string when no interface qualifies.
        /// </summary>
        public static string GetTargetConnectionMacAddress(string target)
        {
            IPAddress source = null;
            if (!string.IsNullOrEmpty(target))
            {
                // Connecting a UDP socket sends nothing; it only picks the route and its source address.
                using (var socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    socket.Connect(target, 9);
                    source = ((IPEndPoint)socket.LocalEndPoint).Address;
                }
            }

            var ni = NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n =>
                n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback &&
                (source == null || n.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(source))));

            return ni == null ? string.Empty : ni.GetPhysicalAddress().ToString();
        }
    }
}
