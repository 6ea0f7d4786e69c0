// Stand-in for SuperSocket.SocketBase 1.6 (not served): a TCP server that makes a session per
// connection, runs the received bytes through the session's receive filter and hands each request
// to the server. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SuperSocket.SocketBase.Config;
using SuperSocket.SocketBase.Logging;
using SuperSocket.SocketBase.Protocol;

namespace SuperSocket.SocketBase
{
    public interface IAppServer
    {
    }

    public interface IAppSession
    {
    }

    public abstract class AppSession<TAppSession, TRequestInfo> : IAppSession
        where TAppSession : AppSession<TAppSession, TRequestInfo>, new()
        where TRequestInfo : class, IRequestInfo
    {
        private Socket _socket;
        private IReceiveFilter<TRequestInfo> _filter;
        private bool _connected;

        public AppServer<TAppSession, TRequestInfo> AppServer { get; private set; }

        public string SessionID { get; private set; }

        public IPEndPoint RemoteEndPoint { get; private set; }

        public ILog Logger
        {
            get { return AppServer.Logger; }
        }

        public void Send(byte[] data, int offset, int length)
        {
            _socket.Send(data, offset, length, SocketFlags.None);
        }

        public void Close()
        {
            if (!_connected)
                return;
            _connected = false;
            try { _socket.Shutdown(SocketShutdown.Both); } catch (SocketException) { }
            _socket.Close();
            AppServer.RemoveSession((TAppSession)this);
        }

        protected virtual void OnSessionStarted()
        {
        }

        protected virtual void HandleException(Exception e)
        {
            Logger.Error("Session[Id=" + SessionID + "] " + e);
            Close();
        }

        protected virtual void HandleUnknownRequest(TRequestInfo requestInfo)
        {
        }

        internal void Start(AppServer<TAppSession, TRequestInfo> appServer, Socket socket, IReceiveFilterFactory<TRequestInfo> filterFactory)
        {
            AppServer = appServer;
            _socket = socket;
            SessionID = Guid.NewGuid().ToString();
            RemoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
            _connected = true;
            _filter = filterFactory.CreateFilter(appServer, this, RemoteEndPoint);
            OnSessionStarted();
            new Thread(ReceiveLoop) { IsBackground = true, Name = "Session " + RemoteEndPoint }.Start();
        }

        internal void InternalHandleUnknownRequest(TRequestInfo requestInfo)
        {
            HandleUnknownRequest(requestInfo);
        }

        private void ReceiveLoop()
        {
            var buffer = new byte[4096];
            while (_connected)
            {
                int read;
                try
                {
                    read = _socket.Receive(buffer);
                }
                catch (Exception)
                {
                    read = 0;
                }
                if (read == 0)
                {
                    Close();
                    return;
                }
                int offset = 0;
                int length = read;
                while (length > 0 && _connected)
                {
                    int rest;
                    var request = _filter.Filter(buffer, offset, length, true, out rest);
                    if (_filter.State == FilterState.Error)
                    {
                        Close();
                        return;
                    }
                    if (_filter.NextReceiveFilter != null)
                        _filter = _filter.NextReceiveFilter;
                    if (request != null)
                    {
                        try
                        {
                            AppServer.ExecuteRequest((TAppSession)this, request);
                        }
                        catch (Exception e)
                        {
                            HandleException(e);
                        }
                    }
                    offset += length - rest;
                    length = rest;
                }
            }
        }
    }

    public abstract class AppServer<TAppSession, TRequestInfo> : IAppServer
        where TAppSession : AppSession<TAppSession, TRequestInfo>, new()
        where TRequestInfo : class, IRequestInfo
    {
        private readonly IReceiveFilterFactory<TRequestInfo> _receiveFilterFactory;
        private readonly List<TAppSession> _sessions = new List<TAppSession>();
        private TcpListener _listener;

        protected AppServer(IReceiveFilterFactory<TRequestInfo> receiveFilterFactory)
        {
            _receiveFilterFactory = receiveFilterFactory;
        }

        public ServerConfig Config { get; private set; }

        public string Name
        {
            get { return Config != null && Config.Name != null ? Config.Name : GetType().Name; }
        }

        public ILog Logger { get; private set; }

        public bool IsRunning { get; private set; }

        public bool Setup(ServerConfig config)
        {
            Config = config;
            Logger = new ConsoleLog(Name);
            return true;
        }

        /// <summary>
        /// Listens on the configured address and port; false (and a logged error) when it cannot.
        /// </summary>
        public bool Start()
        {
            var ip = string.IsNullOrEmpty(Config.Ip) || Config.Ip == "Any" ? IPAddress.Any : IPAddress.Parse(Config.Ip);
            try
            {
                _listener = new TcpListener(ip, Config.Port);
                _listener.Start();
            }
            catch (SocketException e)
            {
                _listener = null;
                Logger.Error("Cannot listen on " + ip + ":" + Config.Port + ": " + e.Message);
                return false;
            }
            IsRunning = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = Name + " accept" }.Start();
            return true;
        }

        public void Stop()
        {
            if (!IsRunning)
                return;
            IsRunning = false;
            _listener.Stop();
            TAppSession[] sessions;
            lock (_sessions)
                sessions = _sessions.ToArray();
            foreach (var session in sessions)
                session.Close();
        }

        /// <summary>
        /// Handles one request; here it goes to the session's unknown-request handler.
        /// </summary>
        protected virtual void ExecuteCommand(TAppSession session, TRequestInfo requestInfo)
        {
            session.InternalHandleUnknownRequest(requestInfo);
        }

        internal void ExecuteRequest(TAppSession session, TRequestInfo requestInfo)
        {
            ExecuteCommand(session, requestInfo);
        }

        internal void RemoveSession(TAppSession session)
        {
            lock (_sessions)
                _sessions.Remove(session);
        }

        private void AcceptLoop()
        {
            while (IsRunning)
            {
                Socket socket;
                try
                {
                    socket = _listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                var session = new TAppSession();
                lock (_sessions)
                    _sessions.Add(session);
                session.Start(this, socket, _receiveFilterFactory);
            }
        }
    }
}
