/*
 * Turns each complete packet that FixedBeginMarkReceiveFilter cuts from the stream, starting at
 * its first mark byte, into a BinaryRequestInfo. The packet is keyed by the command bytes that
 * follow the mark.
 */
using SuperSocket.Common;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Protocol;
using System.Linq;
using System.Net;

namespace RenleVia.Tm.Server
{
    class TmReceiveFilter : FixedBeginMarkReceiveFilter<BinaryRequestInfo>
    {
        public TmReceiveFilter(IAppServer appServer, IAppSession appSession, IPEndPoint remoteEndPoint, byte[] beginMark)
            : base(appServer, appSession, remoteEndPoint, beginMark)
        {
        }

        /// <summary>
        /// 处理已经匹配的请求
        /// </summary>
        /// <param name="readBuffer">The read buffer.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <returns></returns>
        protected override BinaryRequestInfo ProcessMatchedRequest(byte[] readBuffer, int offset, int length)
        {
            // Packets under 10 bytes get key "Error" plus their length, for example "Error6", with
            // null data.
            if (length < 10)
                return new BinaryRequestInfo("Error" + length , null);

            var data = readBuffer.Skip(offset).Take(length).ToArray();

            // Bytes 4 and 5 come right after the four-byte mark and are written as hex, so
            // 0x01,0x0A gives the key "010A".
            string key = "" + data[4].ToString("X2") + data[5].ToString("X2");
            return new BinaryRequestInfo(key, data);
        }
    }
}
