// Stand-in for Microsoft.WindowsAPICodePack.Net, the wrapper of the Windows COM network list
// that Utils.GetLocalNetworkList calls. Here each network interface of this machine that is up
// counts as a connected network; its id is a GUID derived from the interface id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.WindowsAPICodePack.Net
{
    [Flags]
    public enum NetworkConnectivityLevels
    {
        Connected = 1,
        Disconnected = 2,
        All = 3
    }

    public class Network
    {
        public Guid NetworkId { get; internal set; }

        public string Name { get; internal set; }

        public bool IsConnected { get; internal set; }
    }

    public static class NetworkListManager
    {
        public static IEnumerable<Network> GetNetworks(NetworkConnectivityLevels level)
        {
            using (var md5 = MD5.Create())
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Select(ni => new Network
                    {
                        NetworkId = new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(ni.Id))),
                        Name = ni.Name,
                        IsConnected = ni.OperationalStatus == OperationalStatus.Up
                    })
                    .Where(n => (level & (n.IsConnected ? NetworkConnectivityLevels.Connected : NetworkConnectivityLevels.Disconnected)) != 0)
                    .ToList();
            }
        }
    }
}
