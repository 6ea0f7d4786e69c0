using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Common;
using RenleVia.Tm.Server;
using SuperSocket.SocketBase.Protocol;

namespace RenleVia.Tm.Command
{
    /// <summary>
    ///  客户端测试（扫描）服务端：{"deviceId":..., "deviceName":...}。记下会话的设备ID和
    ///  测试过的设备，回复服务端的设备ID、类型和名称。
    ///  No key list of the phone app is in this code; "0001" is this program's.
    /// </summary>
    public class DeviceTestCommand : ProcessRequestCommand
    {
        public override string Key
        {
            get { return "0001"; }
        }

        public override void ExecuteCommand(TmSession session, BinaryRequestInfo requestInfo)
        {
            TmRequestInfo request = ParseRequestInfo(requestInfo);
            JObject json = JObject.Parse(request.JsonString);
            TmDevice device = new TmDevice { DeviceId = (string)json["deviceId"], DeviceName = (string)json["deviceName"] };
            session.TmDeviceId = device.DeviceId;

            TmContext context = session.AppServer.TmContext;
            lock (context)
            {
                if (context.TestedTmDevices == null)
                    context.TestedTmDevices = new Dictionary<string, TmDevice>();
                context.TestedTmDevices[device.DeviceId] = device;
            }

            JObject response = new JObject
            {
                ["serverDeviceId"] = context.ServerDeviceId,
                ["serverType"] = TmConstants.SERVER_TYPE,
                ["serverName"] = TmConstants.SOCKET_DISPLAY_NAME
            };
            SendResponse(session, new TmRequestInfo(request.Version, 1, response.ToString(Newtonsoft.Json.Formatting.None)));
        }
    }
}
