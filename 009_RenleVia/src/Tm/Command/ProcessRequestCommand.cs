using System;
using System.Text;
using RenleVia.Tm.Common;
using RenleVia.Tm.Server;
using SuperSocket.SocketBase.Protocol;

namespace RenleVia.Tm.Command
{
    /// <summary>
    ///  处理一个命令字的请求。TmServer按请求的命令字（包的第4、5字节的十六进制）在
    ///  TmContext.ProcessRequestCommands中查找命令。
    ///  包：包头标识(4) 命令字(2) 包长度(2，含包头) 版本(1) 块数(1) JSON(UTF-8)
    /// </summary>
    public abstract class ProcessRequestCommand
    {
        /// <summary>
        /// The command key, e.g. "0001" for bytes 0x00, 0x01.
        /// </summary>
        public abstract string Key { get; }

        public abstract void ExecuteCommand(TmSession session, BinaryRequestInfo requestInfo);

        protected static TmRequestInfo ParseRequestInfo(BinaryRequestInfo requestInfo)
        {
            byte[] data = requestInfo.Body;
            int headerLength = TmConstants.BEGIN_MARK.Length + 6;
            string json = Encoding.UTF8.GetString(data, headerLength, data.Length - headerLength);
            return new TmRequestInfo(data[headerLength - 2], data[headerLength - 1], json);
        }

        /// <summary>
        /// Sends one packet with this command's key, laid out as the requests are.
        /// </summary>
        protected void SendResponse(TmSession session, TmRequestInfo responseInfo)
        {
            byte[] json = Encoding.UTF8.GetBytes(responseInfo.JsonString);
            int markLength = TmConstants.BEGIN_MARK.Length;
            byte[] packet = new byte[markLength + 6 + json.Length];
            Array.Copy(TmConstants.BEGIN_MARK, packet, markLength);
            packet[markLength] = Convert.ToByte(Key.Substring(0, 2), 16);
            packet[markLength + 1] = Convert.ToByte(Key.Substring(2, 2), 16);
            Array.Copy(BitConverter.GetBytes((ushort)packet.Length), 0, packet, markLength + 2, 2);
            packet[markLength + 4] = (byte)responseInfo.Version;
            packet[markLength + 5] = (byte)responseInfo.BlockCount;
            Array.Copy(json, 0, packet, markLength + 6, json.Length);
            session.Send(packet, 0, packet.Length);
        }
    }
}
