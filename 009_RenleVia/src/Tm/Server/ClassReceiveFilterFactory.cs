/*
 * Gives each SuperSocket session its own TmReceiveFilter, built with TmConstants.BEGIN_MARK as the
 * packet start. The filter keeps per-connection parse state, so filters are not shared between
 * sessions.
 */
using RenleVia.Tm.Common;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Protocol;
using System.Net;

namespace RenleVia.Tm.Server
{
    class ClassReceiveFilterFactory : IReceiveFilterFactory<BinaryRequestInfo>
    {
        public IReceiveFilter<BinaryRequestInfo> CreateFilter(IAppServer appServer, IAppSession appSession, IPEndPoint remoteEndPoint)
        {
            return new TmReceiveFilter(
                    appServer,
                    appSession,
                    remoteEndPoint,
                    TmConstants.BEGIN_MARK
                );
        }
    }
}
