using BlackBoardControl.Model;
using RenleVia;
using RenleVia.Ixnetec.PendoBtap;
using RenleVia.Wacom.PendoBtap;
using System.Collections.Generic;

namespace WacomDeviceHelper
{
    /// <summary>
    /// 客户端设备(笔套)管理: 绑定用户、作答模式、监听人数
    /// </summary>
    public class ClientDeviceHelper
    {
        private static readonly ClientDeviceHelper _instance = new ClientDeviceHelper();

        public static ClientDeviceHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 监听人数
        /// </summary>
        public int MonitorNum { get; private set; }

        private PendoAp PendoAp
        {
            get { return BtapDeviceHelper.Instance.PendoAp; }
        }

        public PendoClientDevice GetClientDevice(string mac)
        {
            return PendoAp.FindClientDeviceByDeviceId(mac);
        }

        /// <summary>
        /// 绑定笔套与用户: 新设备有自己的作答板, 以接收器模式授权给接收器并获取其状态; 应答所有设备
        /// </summary>
        public void BindMacAddr(int deviceNo, string mac, string userId, string userName)
        {
            PendoClientDevice old = GetClientDevice(mac);
            if (old != null)
            {
                PendoAp.ClientDevices.Remove(old);
                PendoAp.ClientDeviceModeMapping[old.AuthorMacMode].Remove(mac);
            }
            PendoClientDevice clientDevice = new PendoClientDevice(deviceNo, mac, userId, userName);
            clientDevice.AuthorMacMode = AuthorMacMode.ApMode;
            clientDevice.BoardAuthor = new BoardAuthor((Paper)Document.CreateDocument(PendoAp.ExportImageSize).Papers[0]);
            PendoAp.ClientDevices.Add(clientDevice);
            PendoAp.ClientDeviceIdMapping[mac] = clientDevice;
            PendoAp.ClientDeviceModeMapping[clientDevice.AuthorMacMode][mac] = clientDevice;
            PendoAp.IsBindMacAddr = true;

            BtapDeviceHelper.Instance.SendToAll(PendoBtapPacketUtils.GetBtapUpdataAuthorMacAddrCommand(PendoBtapPacketUtils.GetMacAddrData(mac), clientDevice.AuthorMacMode), "bind " + mac);
            // 连接笔套即获取一次A4状态
            BtapDeviceHelper.Instance.GetAllA4State();
            WebSocketHelper.Instance.ResponseOnMacAddrSummary(0, "", PendoAp.ClientDevices);
        }

        /// <summary>
        /// 切换笔套作答模式并告知接收器
        /// </summary>
        public void SetMacAddrMode(string mac, AuthorMacMode mode)
        {
            PendoClientDevice clientDevice = GetClientDevice(mac);
            if (clientDevice == null)
            {
                WebSocketHelper.Instance.ResponseSetMacAddrModeResult(1, "unknown mac " + mac, new Dictionary<string, AuthorMacMode>());
                return;
            }
            PendoAp.ClientDeviceModeMapping[clientDevice.AuthorMacMode].Remove(mac);
            clientDevice.AuthorMacMode = mode;
            PendoAp.ClientDeviceModeMapping[mode][mac] = clientDevice;
            BtapDeviceHelper.Instance.SendToAll(PendoBtapPacketUtils.GetBtapUpdataAuthorMacAddrCommand(PendoBtapPacketUtils.GetMacAddrData(mac), mode), "mode " + mac);
            WebSocketHelper.Instance.ResponseSetMacAddrModeResult(0, "", new Dictionary<string, AuthorMacMode> { { mac, mode } });
        }

        public void BeginMonitorAdmin(int num)
        {
            MonitorNum = num;
        }
    }
}
