using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace Tests.CnJ0
{
    /// <summary>
    /// Each test opens a pseudo-terminal pair: cn.j0.SerialPort opens the far end as COM201
    /// (the PComm stand-in takes the device from the variable COM201), the test talks through
    /// the near end.
    /// </summary>
    public class SerialPortTests : IDisposable
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);

        readonly int master;
        readonly cn.j0.SerialPort port;

        public SerialPortTests()
        {
            master = posix_openpt(2 | 0x100); // O_RDWR | O_NOCTTY
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            Environment.SetEnvironmentVariable("COM201", Marshal.PtrToStringAnsi(ptsname(master)));
            port = new cn.j0.SerialPort("COM201");
        }

        public void Dispose()
        {
            port.Close();
            close(master);
        }

        void Send(string text)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(text);
            write(master, bytes, (IntPtr)bytes.Length);
        }

        [Fact]
        public void BytesArriveThroughDataReceivedAndRead()
        {
            var received = new List<byte>();
            var done = new ManualResetEvent(false);
            port.BaudRate = 115200;
            port.Parity = cn.j0.Parity.Even;
            port.DataReceived += (sender, e) =>
            {
                byte[] buf = new byte[64];
                int n = port.Read(buf, 0, buf.Length);
                lock (received) { for (int i = 0; i < n; i++) received.Add(buf[i]); if (received.Count >= 5) done.Set(); }
            };
            Assert.Equal(0, port.Open());
            Assert.Equal(cn.j0.Parity.Even, port.Parity);

            Send("hello");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("hello", System.Text.Encoding.ASCII.GetString(received.ToArray()));

            byte[] reply = System.Text.Encoding.ASCII.GetBytes("ok!");
            Assert.Equal(3, port.Write(reply, 0, 3));
            byte[] got = new byte[16];
            Thread.Sleep(100);
            Assert.Equal((IntPtr)3, read(master, got, (IntPtr)got.Length));
        }

        [Fact]
        public void DiscardInBufferDropsWaitingBytes()
        {
            Assert.Equal(0, port.Open());
            Send("stale");
            Thread.Sleep(300);
            Assert.Equal(5, port.BytesToRead);
            port.DiscardInBuffer();
            Assert.Equal(0, port.Read(new byte[16], 0, 16));
            Send("x");
            int n = 0;
            for (int i = 0; i < 100 && n == 0; i++) { Thread.Sleep(50); n = port.Read(new byte[16], 0, 16); }
            Assert.Equal(1, n);
        }

        [Fact]
        public void SoftwareFlowControlTurnsOnAndOff()
        {
            const int IXON = 0x400, IXOFF = 0x1000;
            byte[] termios = new byte[64];
            Assert.Equal(0, port.Open());
            port.SoftwareFlowControl = true;
            tcgetattr(master, termios);
            Assert.Equal(IXON | IXOFF, BitConverter.ToInt32(termios, 0) & (IXON | IXOFF));
            port.SoftwareFlowControl = false;
            tcgetattr(master, termios);
            Assert.Equal(0, BitConverter.ToInt32(termios, 0) & (IXON | IXOFF));
        }
    }
}
