/*
 * Holds one client connection of the Tm socket server, which receives BinaryRequestInfo packets
 * built by TmReceiveFilter. It stores the client's device ID and gives typed access to TmServer.
 * Exceptions and unknown requests are only noted on the console.
 */
using System;
using SuperSocket.SocketBase;
using SuperSocket.SocketBase.Protocol;

namespace RenleVia.Tm.Server
{
    public class TmSession : AppSession<TmSession, BinaryRequestInfo>
    {
        public const string WelcomeMessageFormat = "Welcome to {0}";

        public const string UnknownCommandMessageFormat = "Unknown command: {0}";

        private int _requestSequence;

        /// <summary>
        /// Gets the request sequence in this connection
        /// </summary>
        public int RequestSequence
        {
            get { return _requestSequence; }
            private set { _requestSequence = value; }
        }

        /// <summary>
        ///  客户端设备唯一ID，客户端测试服务端时记下
        /// </summary>
        public string TmDeviceId { get; set; }

        /// <summary>
        /// Gets the Tm server instance
        /// </summary>
        public new TmServer AppServer
        {
            // The cast throws InvalidCastException if the session runs under a server that is not
            // a TmServer.
            get { return (TmServer)base.AppServer; }
        }

        protected override void OnSessionStarted()
        {
        }

        protected override void HandleException(Exception e)
        {
            // Only a fixed word is printed; the exception's message and stack are not written
            // anywhere.
            Console.WriteLine(@"HandleException");
        }

        protected override void HandleUnknownRequest(BinaryRequestInfo requestInfo)
        {
            // The request key is not printed, so the output does not show which command went
            // unhandled.
            Console.WriteLine(@"HandleUnknownRequest");
        }
    }
}
