using System;
using System.Net.Sockets;
using System.Text;
using RenleVia.Properties;

namespace J0NetLib
{
    /// <summary>
    /// The program's one TCP client: sends to the host and port of the settings (SocketClientHost,
    /// SocketClientPort), connecting on the first send and again after the address changes or the
    /// connection drops.
    /// </summary>
    public class SocketClient
    {
        private static readonly SocketClient _instance = new SocketClient();
        private readonly object _locker = new object();
        private TcpClient _client;
        private string _address;

        private SocketClient()
        {
        }

        public static SocketClient GetInstance()
        {
            return _instance;
        }

        public void SendData(byte[] data)
        {
            lock (_locker)
            {
                string host = Settings.Default.SocketClientHost;
                int port = Settings.Default.SocketClientPort;
                string address = host + ":" + port;
                if (_client == null || !_client.Connected || _address != address)
                {
                    if (_client != null)
                        _client.Close();
                    _client = new TcpClient(host, port);
                    _address = address;
                }
                _client.GetStream().Write(data, 0, data.Length);
            }
        }

        public void Close()
        {
            lock (_locker)
            {
                if (_client != null)
                    _client.Close();
                _client = null;
            }
        }

        public void SendString(string text)
        {
            SendData(Encoding.UTF8.GetBytes(text));
        }
    }
}
