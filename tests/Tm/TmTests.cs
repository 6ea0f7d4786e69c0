using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using RenleVia.Properties;
using RenleVia.Test;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Common;
using RenleVia.Tm.Server;
using SuperSocket.Common;
using SuperSocket.SocketBase.Protocol;
using Xunit;

namespace Tests.Tm
{
    /// <summary>
    /// The Tm phone link as FrmMain starts it, on free loopback ports.
    /// </summary>
    public class TmServerTests : IDisposable
    {
        private readonly TmContext _context = new TmContext();

        public TmServerTests()
        {
            var listeners = new[] { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
            foreach (var listener in listeners)
                listener.Start();
            _context.ServerPort = ((IPEndPoint)listeners[0].LocalEndpoint).Port;
            _context.WebServerPort = ((IPEndPoint)listeners[1].LocalEndpoint).Port;
            foreach (var listener in listeners)
                listener.Stop();
            _context.StartServers();
        }

        public void Dispose()
        {
            _context.StopServers();
        }

        /// <summary>
        /// A device-test frame: mark, key 00 01, size (whole frame, little-endian), version, one block, JSON.
        /// </summary>
        private static byte[] Frame(string key, string deviceId)
        {
            var json = Encoding.UTF8.GetBytes(new JObject { ["deviceId"] = deviceId, ["deviceName"] = "phone" }.ToString());
            var frame = new List<byte> { 0x8E, 0xEE, 0xEE, 0xEE, Convert.ToByte(key.Substring(0, 2), 16), Convert.ToByte(key.Substring(2), 16) };
            frame.AddRange(BitConverter.GetBytes((ushort)(10 + json.Length)));
            frame.Add(1);
            frame.Add(1);
            frame.AddRange(json);
            return frame.ToArray();
        }

        /// <summary>
        /// Sends each packet apart, then reads the given number of answer frames.
        /// </summary>
        private List<JObject> Exchange(int answers, params byte[][] packets)
        {
            using (var client = new TcpClient("127.0.0.1", _context.ServerPort))
            {
                client.NoDelay = true;
                client.ReceiveTimeout = 5000;
                var stream = client.GetStream();
                foreach (var packet in packets)
                {
                    stream.Write(packet, 0, packet.Length);
                    Thread.Sleep(100);
                }
                var result = new List<JObject>();
                var reader = new BinaryReader(stream);
                while (result.Count < answers)
                {
                    var header = reader.ReadBytes(10);
                    Assert.Equal(new byte[] { 0x8E, 0xEE, 0xEE, 0xEE, 0x00, 0x01 }, header.Take(6).ToArray());
                    var json = reader.ReadBytes(BitConverter.ToUInt16(header, 6) - 10);
                    result.Add(JObject.Parse(Encoding.UTF8.GetString(json)));
                }
                return result;
            }
        }

        [Fact]
        public void DeviceTestFrameReachesItsCommandAndIsAnswered()
        {
            var garbage = new byte[] { 0x01, 0x8E, 0x02 };
            var answer = Exchange(1, garbage.Concat(Frame("0001", "phone-a")).ToArray()).Single();

            Assert.Equal("tmserver", (string)answer["serverType"]);
            Assert.Equal("phone-a", _context.TestedTmDevices["phone-a"].DeviceId);
        }

        [Fact]
        public void TwoFramesInOnePacketBothParse()
        {
            Exchange(2, Frame("0001", "phone-a").Concat(Frame("0001", "phone-b")).ToArray());

            Assert.Equal(new[] { "phone-a", "phone-b" }, _context.TestedTmDevices.Keys.OrderBy(k => k).ToArray());
        }

        [Fact]
        public void FrameSplitInsideTheMarkAndTheHeaderParses()
        {
            var frame = Frame("0001", "phone-a");
            Exchange(1, frame.Take(2).ToArray(), frame.Skip(2).Take(5).ToArray(), frame.Skip(7).ToArray());

            Assert.True(_context.TestedTmDevices.ContainsKey("phone-a"));
        }

        [Fact]
        public void BytesWithoutTheMarkAreNotKept()
        {
            var filter = new TmReceiveFilter(null, null, null, TmConstants.BEGIN_MARK);
            var buffered = (ArraySegmentList)typeof(FixedBeginMarkReceiveFilter<BinaryRequestInfo>).GetField("m_BufferSegments", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(filter);
            int rest;
            filter.Filter(new byte[4096], 0, 4096, true, out rest);
            filter.Filter(new byte[4096], 0, 4096, true, out rest);

            Assert.Equal(0, buffered.Count);
        }

        [Fact]
        public void UnknownKeyIsLeftUnansweredAndTheNextFrameStillParses()
        {
            Exchange(1, Frame("0203", "phone-x").Concat(Frame("0001", "phone-a")).ToArray());

            Assert.Equal(new[] { "phone-a" }, _context.TestedTmDevices.Keys.ToArray());
        }

        private string Get(string path, out HttpStatusCode status)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + _context.WebServerPort + path);
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException e)
            {
                response = (HttpWebResponse)e.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                status = response.StatusCode;
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void WebRouteAnswersWithItsParameters()
        {
            HttpStatusCode status;
            Assert.Equal("Seat '7' say 'Hello' to 'ann'.", Get("/seat/7/hello/ann", out status));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Seat '7' say 'Hello' to '&lt;b&gt;ann'.", Get("/seat/7/hello/%3Cb%3Eann", out status));
        }

        [Fact]
        public void PanelFolderServesItsPageAndOtherPathsAreNotFound()
        {
            HttpStatusCode status;
            Assert.Contains("<title>Tm Panel</title>", Get("/Panel/", out status));
            Assert.Equal(HttpStatusCode.OK, status);
            Get("/seat/7/hello", out status);
            Assert.Equal(HttpStatusCode.NotFound, status);
        }

        [Fact]
        public void PostWithoutABodyIsAnsweredAndTheServerGoesOn()
        {
            using (var client = new TcpClient("127.0.0.1", _context.WebServerPort))
            {
                var request = Encoding.ASCII.GetBytes("POST /seat/7/hello/ann HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                client.GetStream().Write(request, 0, request.Length);
                Assert.StartsWith("HTTP/1.1 411", new StreamReader(client.GetStream()).ReadLine());
            }
            Thread.Sleep(500);
            HttpStatusCode status;
            Get("/seat/7/hello/ann", out status);
            Assert.Equal(HttpStatusCode.OK, status);
        }
    }

    /// <summary>
    /// NetworkTest against this machine, through its settings.
    /// </summary>
    public class NetworkTestTests
    {
        [Fact]
        public void TcpAndTelnetTestsReachTheSettingsPortOnlyWhileItListens()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Settings.Default.NetworkTestTcpPort = port;
            try
            {
                Assert.Equal("127.0.0.1", Settings.Default.NetworkTestHost);
                Assert.True(NetworkTest.TcpSocketTest(Settings.Default.NetworkTestHost, 3000));
                Assert.Equal("端口状态：敞开", NetworkTest.cmdTelnet("127.0.0.1", port));
            }
            finally
            {
                listener.Stop();
            }
            Assert.Equal("端口状态：不敞", NetworkTest.cmdTelnet("127.0.0.1", port));
            Assert.Throws<AggregateException>(() => NetworkTest.TcpSocketTest("127.0.0.1", 3000));
        }
    }
}
