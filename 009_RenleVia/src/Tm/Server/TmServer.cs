using System;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Command;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Protocol;

namespace RenleVia.Tm.Server
{
    /// <summary>
    ///  议政宝服务端设备的协议服务器：每个连接一个TmSession，TmReceiveFilter按包头标识切出请求，
    ///  请求按命令字交给上下文中登记的命令处理
    /// </summary>
    public class TmServer : AppServer<TmSession, BinaryRequestInfo>
    {
        private readonly TmContext _tmContext;

        public TmServer(TmContext tmContext)
            : base(new ClassReceiveFilterFactory())
        {
            _tmContext = tmContext;
        }

        public TmContext TmContext
        {
            get { return _tmContext; }
        }

        /// <summary>
        /// A key with no registered command goes to the session's HandleUnknownRequest.
        /// </summary>
        protected override void ExecuteCommand(TmSession session, BinaryRequestInfo requestInfo)
        {
            Console.WriteLine(@"Tm request " + requestInfo.Key + " from " + session.RemoteEndPoint);
            ProcessRequestCommand command;
            if (_tmContext.ProcessRequestCommands != null && _tmContext.ProcessRequestCommands.TryGetValue(requestInfo.Key, out command))
                command.ExecuteCommand(session, requestInfo);
            else
                base.ExecuteCommand(session, requestInfo);
        }
    }
}
