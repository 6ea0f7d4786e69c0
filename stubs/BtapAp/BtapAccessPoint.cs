// Stand-in for the Pendo BTAP answer access point, a device that WeiKe reaches over a serial port.
// It opens a pseudo-terminal pair: WeiKe opens the far end as its serial port (cn.j0 over the PComm
// stand-in: the variable COMn names the device), this end speaks the BTAP frames that WeiKe builds
// and parses: FD EF | FF FF FF 00 00 00 | direction | command | content length (LE) | content |
// 16-bit sum of the bytes before it (LE). It answers the test command, tells its software version,
// keeps the authorised pen-sleeve MACs and the routing switch, answers the A4 state of the sleeves,
// and sends a sleeve's stroke after asking leave to send (command 09) and getting it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace BtapAp
{
    public class BtapAccessPoint : IDisposable
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int poll(int[] fds, uint nfds, int timeout);

        public static readonly byte[] TestReply = { 0x00, 0xff, 0xff, 0x00, 0x00, 0xff, 0xff };
        public static readonly byte[] ModuleMac = { 0x10, 0x20, 0x30, 0x40, 0x50, 0x60 };

        readonly int master;
        readonly Thread reader;
        volatile bool closed;
        readonly List<byte> input = new List<byte>();
        readonly AutoResetEvent sendDataReply = new AutoResetEvent(false);
        bool sendDataAllowed;

        /// <summary>The device WeiKe opens as the access point's serial port.</summary>
        public string PortPath { get; private set; }

        /// <summary>Authorised sleeves ("01:02:03:04:05:06") and their mode byte.</summary>
        public Dictionary<string, byte> AuthorMacs { get; } = new Dictionary<string, byte>();

        public bool IsRouting { get; private set; }

        /// <summary>Command bytes of the frames received, in order (0xff for the test command).</summary>
        public List<byte> Commands { get; } = new List<byte>();

        public event Action<byte> CommandReceived;

        public BtapAccessPoint()
        {
            master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new InvalidOperationException("no pseudo-terminal");
            PortPath = Marshal.PtrToStringAnsi(ptsname(master));
            reader = new Thread(Read) { IsBackground = true, Name = "BtapAp" };
            reader.Start();
        }

        public void Dispose()
        {
            closed = true;
            reader.Join(1000);
            close(master);
        }

        void Read()
        {
            byte[] buf = new byte[1024];
            int[] fds = { master, 1 }; // struct pollfd { int fd; short events = POLLIN; short revents; }
            while (!closed)
            {
                fds[1] = 1;
                if (poll(fds, 1, 100) <= 0)
                    continue;
                if ((fds[1] >> 16 & 1) == 0) // no data (the far end not open yet)
                {
                    Thread.Sleep(50);
                    continue;
                }
                int n = (int)read(master, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    Thread.Sleep(50);
                    continue;
                }
                lock (input)
                {
                    input.AddRange(buf.Take(n));
                    Parse();
                }
            }
        }

        void Parse()
        {
            while (input.Count >= 2)
            {
                int head = input.FindIndex(b => b == 0xfd);
                if (head < 0) { input.Clear(); return; }
                input.RemoveRange(0, head);
                if (input.Count < 2) return;
                if (input[1] == 0xff) // the test command: 15 bytes, no checksum
                {
                    if (input.Count < 15) return;
                    input.RemoveRange(0, 15);
                    Write(TestReply);
                    Received(0xff);
                    continue;
                }
                if (input[1] != 0xef) { input.RemoveAt(0); continue; }
                if (input.Count < 12) return;
                int length = input[10] | input[11] << 8;
                if (input[9] == 0x06) length = 0; // the version request carries no checksum: 14 bytes
                int frameLength = 12 + length + 2;
                if (input.Count < frameLength) return;
                byte[] frame = input.Take(frameLength).ToArray();
                input.RemoveRange(0, frameLength);
                if (frame[9] != 0x06 && !ChecksumOk(frame))
                    continue;
                Handle(frame[9], frame.Skip(12).Take(length).ToArray());
            }
        }

        static bool ChecksumOk(byte[] frame)
        {
            int sum = 0;
            for (int i = 0; i < frame.Length - 2; i++) sum += frame[i];
            return frame[frame.Length - 2] == (byte)sum && frame[frame.Length - 1] == (byte)(sum >> 8);
        }

        void Handle(byte command, byte[] content)
        {
            switch (command)
            {
                case 0x06: // software version: type code (2), version (3), device id (6)
                    Write(Frame(0x06, new byte[] { 0x20, 0x01, 2, 3, 4 }.Concat(ModuleMac).ToArray()));
                    break;
                case 0x01: // authorised MACs: six FF delete all; else mode (0 deletes) and the MAC
                    if (content.Length == 6 && content.All(b => b == 0xff))
                        AuthorMacs.Clear();
                    else if (content.Length == 7 && content[0] == 0)
                        AuthorMacs.Remove(MacText(content, 1));
                    else if (content.Length == 7)
                        AuthorMacs[MacText(content, 1)] = content[0];
                    break;
                case 0x02: // A4 state: each sleeve as MAC, state (1 online), signal strength
                    List<byte> states = new List<byte>();
                    foreach (string mac in AuthorMacs.Keys)
                        if (content[0] == 0xff || MacBytes(mac)[0] == content[0])
                            states.AddRange(MacBytes(mac).Concat(new byte[] { 1, unchecked((byte)-60) }));
                    Write(Frame(0x02, states.ToArray()));
                    break;
                case 0x0d:
                    IsRouting = content[0] == 1;
                    break;
                case 0x09: // the answer to our leave-to-send request: result 0 allows
                    sendDataAllowed = content.Length == 13 && content[12] == 0;
                    sendDataReply.Set();
                    break;
            }
            Received(command);
        }

        void Received(byte command)
        {
            lock (Commands) Commands.Add(command);
            CommandReceived?.Invoke(command);
        }

        /// <summary>
        /// Asks leave to send for the sleeve, then sends its stroke (points with pressure) and a pen-up.
        /// Returns false when routing is off or leave is refused.
        /// </summary>
        public bool SendStroke(string mac, Point[] points, byte pressure)
        {
            if (!IsRouting) return false;
            Write(Frame(0x09, MacBytes(mac).Concat(ModuleMac).ToArray()));
            if (!sendDataReply.WaitOne(3000) || !sendDataAllowed) return false;
            List<byte> content = new List<byte>(MacBytes(mac));
            foreach (Point p in points)
                content.AddRange(new byte[] { (byte)p.X, (byte)(p.X >> 8), (byte)(p.X >> 16), (byte)p.Y, (byte)(p.Y >> 8), (byte)(p.Y >> 16), pressure });
            content.AddRange(new byte[7]); // no point: pen up
            Write(Frame(0x03, content.ToArray()));
            return true;
        }

        /// <summary>A frame from the access point (direction 01) with its checksum.</summary>
        public static byte[] Frame(byte command, byte[] content)
        {
            byte[] frame = new byte[12 + content.Length + 2];
            new byte[] { 0xfd, 0xef, 0xff, 0xff, 0xff, 0, 0, 0, 0x01, command, (byte)content.Length, (byte)(content.Length >> 8) }.CopyTo(frame, 0);
            content.CopyTo(frame, 12);
            int sum = 0;
            for (int i = 0; i < frame.Length - 2; i++) sum += frame[i];
            frame[frame.Length - 2] = (byte)sum;
            frame[frame.Length - 1] = (byte)(sum >> 8);
            return frame;
        }

        void Write(byte[] bytes)
        {
            lock (this) write(master, bytes, (IntPtr)bytes.Length);
        }

        /// <summary>MAC bytes as on the wire: last byte first ("01:..:06" gives 06..01).</summary>
        static byte[] MacBytes(string mac)
        {
            return mac.Split(':').Select(s => Convert.ToByte(s, 16)).Reverse().ToArray();
        }

        static string MacText(byte[] data, int index)
        {
            return string.Join(":", data.Skip(index).Take(6).Reverse().Select(b => b.ToString("X2")));
        }
    }

    static class Program
    {
        /// <summary>
        /// Runs the access point: prints its device, then every few seconds sends a short stroke
        /// from each authorised sleeve while routing is on. Ends at the end of input.
        /// </summary>
        static void Main()
        {
            using (BtapAccessPoint ap = new BtapAccessPoint())
            {
                Console.WriteLine(ap.PortPath);
                ap.CommandReceived += c => Console.WriteLine("command {0:X2}", c);
                Timer timer = new Timer(_ =>
                {
                    foreach (string mac in ap.AuthorMacs.Keys.ToList())
                        Console.WriteLine("stroke {0}: {1}", mac, ap.SendStroke(mac, new[] { new Point(100, 100), new Point(200, 150), new Point(300, 120) }, 80));
                }, null, 3000, 3000);
                while (Console.ReadLine() != null) { }
                timer.Dispose();
            }
        }
    }
}
