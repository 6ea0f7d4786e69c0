// Stand-in for the web side's WebSocket server (a server that commands this program). A plain
// WebSocket server (RFC 6455) on 127.0.0.1 for one client at a time: the opening handshake, text
// messages both ways, ping and pong, close. It sends what it is given and keeps what it gets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace WebSocketServer
{
    public class WebSocketServer : IDisposable
    {
        readonly TcpListener listener;
        readonly Thread acceptor;
        Stream stream;
        volatile bool closed;

        public int Port { get; private set; }

        public event Action<string> MessageReceived;
        public event Action Connected;
        public event Action<byte[]> PongReceived;

        /// <summary>Listens on 127.0.0.1; port 0 takes a free one (see Port).</summary>
        public WebSocketServer(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            acceptor = new Thread(Accept) { IsBackground = true, Name = "WebSocketServer" };
            acceptor.Start();
        }

        public string Url
        {
            get { return "ws://127.0.0.1:" + Port + "/"; }
        }

        public void Dispose()
        {
            closed = true;
            listener.Stop();
            if (stream != null) stream.Close();
        }

        void Accept()
        {
            while (!closed)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                try
                {
                    Serve(client.GetStream());
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
                client.Close();
            }
        }

        void Serve(Stream s)
        {
            string key = null;
            foreach (string line in ReadHeaders(s))
                if (line.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                    key = line.Substring(18).Trim();
            if (key == null) return;
            string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            byte[] response = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
            s.Write(response, 0, response.Length);
            stream = s;
            Connected?.Invoke();
            while (!closed)
            {
                int opcode;
                byte[] payload = ReadFrame(s, out opcode);
                if (payload == null) return;
                switch (opcode)
                {
                    case 1: MessageReceived?.Invoke(Encoding.UTF8.GetString(payload)); break;
                    case 8: WriteFrame(8, payload); return;
                    case 9: WriteFrame(10, payload); break;
                    case 10: PongReceived?.Invoke(payload); break;
                }
            }
        }

        static List<string> ReadHeaders(Stream s)
        {
            List<string> lines = new List<string>();
            StringBuilder line = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0)
            {
                if (b == '\n')
                {
                    string text = line.ToString().TrimEnd('\r');
                    if (text.Length == 0) break;
                    lines.Add(text);
                    line.Clear();
                }
                else line.Append((char)b);
            }
            return lines;
        }

        static byte[] ReadExactly(Stream s, int count)
        {
            byte[] buf = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = s.Read(buf, read, count - read);
                if (n <= 0) return null;
                read += n;
            }
            return buf;
        }

        /// <summary>One frame from the client (masked); fragments are not joined.</summary>
        static byte[] ReadFrame(Stream s, out int opcode)
        {
            opcode = 0;
            byte[] head = ReadExactly(s, 2);
            if (head == null) return null;
            opcode = head[0] & 0x0f;
            long length = head[1] & 0x7f;
            if (length == 126) { byte[] l = ReadExactly(s, 2); length = l[0] << 8 | l[1]; }
            else if (length == 127) { byte[] l = ReadExactly(s, 8); length = 0; foreach (byte x in l) length = length << 8 | x; }
            byte[] mask = (head[1] & 0x80) != 0 ? ReadExactly(s, 4) : null;
            byte[] payload = ReadExactly(s, (int)length);
            if (payload != null && mask != null)
                for (int i = 0; i < payload.Length; i++) payload[i] ^= mask[i % 4];
            return payload;
        }

        void WriteFrame(int opcode, byte[] payload)
        {
            Stream s = stream;
            if (s == null) throw new InvalidOperationException("no client");
            MemoryStream frame = new MemoryStream();
            frame.WriteByte((byte)(0x80 | opcode));
            if (payload.Length < 126) frame.WriteByte((byte)payload.Length);
            else if (payload.Length < 65536) { frame.WriteByte(126); frame.WriteByte((byte)(payload.Length >> 8)); frame.WriteByte((byte)payload.Length); }
            else { frame.WriteByte(127); for (int i = 7; i >= 0; i--) frame.WriteByte((byte)((long)payload.Length >> (8 * i))); }
            frame.Write(payload, 0, payload.Length);
            lock (this) s.Write(frame.ToArray(), 0, (int)frame.Length);
        }

        public void Send(string message)
        {
            WriteFrame(1, Encoding.UTF8.GetBytes(message));
        }

        public void Ping(byte[] payload)
        {
            WriteFrame(9, payload);
        }
    }

    static class Program
    {
        /// <summary>
        /// Runs the server on the port given (default 8181): prints what the client sends, sends
        /// each line typed (a JSON message) to it.
        /// </summary>
        static void Main(string[] args)
        {
            using (WebSocketServer server = new WebSocketServer(args.Length > 0 ? int.Parse(args[0]) : 8181))
            {
                Console.WriteLine(server.Url);
                server.Connected += () => Console.WriteLine("connected");
                server.MessageReceived += m => Console.WriteLine("< " + m);
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    try { server.Send(line); }
                    catch (InvalidOperationException e) { Console.WriteLine(e.Message); }
                }
            }
        }
    }
}
