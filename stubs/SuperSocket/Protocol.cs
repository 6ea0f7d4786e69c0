// Stand-in for SuperSocket.SocketBase.Protocol, .Logging and .Config 1.6 (not served): requests,
// receive filters, the logger and the server settings. Only the members the project calls.
using System;
using System.Net;
using SuperSocket.SocketBase;

namespace SuperSocket.SocketBase.Protocol
{
    public interface IRequestInfo
    {
        string Key { get; }
    }

    /// <summary>
    /// A request: its command key and its bytes.
    /// </summary>
    public class BinaryRequestInfo : IRequestInfo
    {
        public BinaryRequestInfo(string key, byte[] body)
        {
            Key = key;
            Body = body;
        }

        public string Key { get; private set; }

        public byte[] Body { get; private set; }
    }

    public enum FilterState
    {
        Normal = 0,
        Error = 1
    }

    /// <summary>
    /// Cuts one session's received bytes into requests. Filter returns a request when one is
    /// complete, else null; rest is the count of bytes at the end of the input that it did not
    /// take and that are offered again. In state Error the session is closed.
    /// </summary>
    public interface IReceiveFilter<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        TRequestInfo Filter(byte[] readBuffer, int offset, int length, bool toBeCopied, out int rest);

        int LeftBufferSize { get; }

        IReceiveFilter<TRequestInfo> NextReceiveFilter { get; }

        FilterState State { get; }

        void Reset();
    }

    public interface IReceiveFilterFactory<TRequestInfo> where TRequestInfo : IRequestInfo
    {
        IReceiveFilter<TRequestInfo> CreateFilter(IAppServer appServer, IAppSession appSession, IPEndPoint remoteEndPoint);
    }
}

namespace SuperSocket.SocketBase.Logging
{
    public interface ILog
    {
        void Error(string message);
    }

    /// <summary>
    /// Writes to the standard error stream.
    /// </summary>
    internal class ConsoleLog : ILog
    {
        private readonly string _name;

        public ConsoleLog(string name)
        {
            _name = name;
        }

        public void Error(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " ERROR [" + _name + "] " + message);
        }
    }
}

namespace SuperSocket.SocketBase.Config
{
    /// <summary>
    /// Where a server listens: Ip is "Any" or an address, Port 0 takes a free port.
    /// </summary>
    public class ServerConfig
    {
        public string Name { get; set; }

        public string Ip { get; set; }

        public int Port { get; set; }
    }
}
