using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using BtapAp;
using Newtonsoft.Json.Linq;
using RenleVia;
using RenleVia.Bean;
using RenleVia.Wacom.PendoBtap;
using WacomDeviceHelper;
using Xunit;

namespace Tests.AnswerDevices
{
    static class Wait
    {
        public static bool Until(Func<bool> condition, int ms = 5000)
        {
            for (int i = 0; i < ms / 20; i++)
            {
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return condition();
        }
    }

    public class BtapFrameTests
    {
        static byte[] Content(byte[] frame)
        {
            return frame.Skip(BtapPacketConstants.CONTENT_BEGIN_INDEX).Take(PendoBtapPacketUtils.GetContentLength(frame, 0)).ToArray();
        }

        [Fact]
        public void BuildersMakeFramesWhoseChecksumVerifiesAndContentIsIntact()
        {
            byte[] mac = PendoBtapPacketUtils.GetMacAddrData("01:02:03:04:05:06");
            byte[] module = PendoBtapPacketUtils.GetMacAddrData("10:20:30:40:50:60");
            byte[][] frames =
            {
                PendoBtapPacketUtils.GetBtapDeleteAllAuthorMacAddrCommand(),
                PendoBtapPacketUtils.GetBtapDeleteAuthorMacAddrCommand(mac),
                PendoBtapPacketUtils.GetBtapUpdataAuthorMacAddrCommand(mac, AuthorMacMode.RealTime),
                PendoBtapPacketUtils.GetBtapGetAllA4StateCommand(),
                PendoBtapPacketUtils.GetBtapGetA4StateCommand(mac),
                PendoBtapPacketUtils.GetBtapRequestSendDataCommand(mac, module, false),
                PendoBtapPacketUtils.GetBtapStartRoutingCommand(),
                PendoBtapPacketUtils.GetBtapStopRoutingCommand(),
            };
            foreach (byte[] frame in frames)
                Assert.True(PendoBtapPacketUtils.IsValidWacomData(frame), PendoBtapPacketUtils.FormatPacketContent(frame));

            Assert.Equal(Enumerable.Repeat((byte)0xff, 6), Content(frames[0]));
            Assert.Equal(new byte[] { 0, 6, 5, 4, 3, 2, 1 }, Content(frames[1]));
            Assert.Equal(new byte[] { 2, 6, 5, 4, 3, 2, 1 }, Content(frames[2]));
            Assert.Equal(new byte[] { 0xff }, Content(frames[3]));
            Assert.Equal(new byte[] { 6 }, Content(frames[4]));
            Assert.Equal(mac.Concat(module).Concat(new byte[] { 1 }), Content(frames[5]));
            Assert.Equal(new byte[] { 1 }, Content(frames[6]));
            Assert.Equal(new byte[] { 0 }, Content(frames[7]));
        }

        [Fact]
        public void ReceivedFramesAreFoundPastNoiseAndRejectedWhenBrokenOrIncomplete()
        {
            byte[] frame = BtapAccessPoint.Frame(BtapPacketConstants.COMMAND_A4_STATE, new byte[] { 6, 5, 4, 3, 2, 1, 1, 0xc4 });
            byte[] data = new byte[] { 0x00, 0xfd, 0x13 }.Concat(frame).ToArray();
            int len;
            Assert.Equal(3, PendoBtapPacketUtils.FindPacket(data, 0, data.Length, out len));
            Assert.Equal(frame.Length, len);

            Assert.Equal(-1, PendoBtapPacketUtils.FindPacket(data, 0, data.Length - 1, out len));
            Assert.Equal(0, len);

            byte[] broken = (byte[])frame.Clone();
            broken[BtapPacketConstants.CONTENT_BEGIN_INDEX] ^= 0x01;
            Assert.False(PendoBtapPacketUtils.IsValidWacomData(broken));
            Assert.Equal(-1, PendoBtapPacketUtils.FindPacket(broken, 0, broken.Length, out len));

            Assert.Null(PendoBtapPacketUtils.GetPointData(new byte[6], 0));
            BlackBoardControl.PressurePoint point = PendoBtapPacketUtils.GetPointData(new byte[] { 0x10, 0x27, 0x00, 0x01, 0x00, 0x01 }, 0);
            Assert.Equal(10000, point.X);
            Assert.Equal(65537, point.Y);
        }
    }

    public class PendoApV2AndBrarezaTests
    {
        [Fact]
        public void PendoApV2ButtonsAndReceiverCount()
        {
            Assert.Equal(RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.BUTTON_VALUE_FALSE | RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.BUTTON_VALUE_A | RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.BUTTON_VALUE_OK,
                RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.GetButtonValues("False,A,OK"));
            Assert.Equal("√", RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.GetButtonText(RenleVia.Ixnetec.PendoApV2.PendoApV2Utils.BUTTON_VALUE_TRUE).AnswerButtonText);

            var device = new RenleVia.Ixnetec.PendoApV2.PendoApV2Device(new RenleVia.Ixnetec.PendoBtap.PendoAp()) { NeedApDeviceCount = 2 };
            device.UsbDeviceConnect(1);
            Assert.True(device.IsUsbDisconnected);
            device.UsbDeviceConnect(1);
            Assert.True(device.IsUsbConnected);
            device.UsbDeviceDisconnect();
            Assert.Equal(0, device.ApDeviceCount);
        }

        [Fact]
        public void BrarezaIdsAnswersModesAndConnections()
        {
            Assert.Equal("0A0B0C0D", RenleVia.Brareza.BrarezaApUtils.GetDeviceIdString(RenleVia.Brareza.BrarezaApUtils.GetDeviceId("0A:0B:0C:0D")));
            Assert.Equal("AC√", RenleVia.Brareza.BrarezaApUtils.GetAnswerString(RenleVia.Core.Answer.A | RenleVia.Core.Answer.C | RenleVia.Core.Answer.True));
            Assert.False(RenleVia.Brareza.BrarezaApUtils.IsQuestionMode(RenleVia.Brareza.BrarezaClientDeviceMode.Write));
            Assert.True(RenleVia.Brareza.BrarezaApUtils.IsQuestionMode(RenleVia.Brareza.BrarezaClientDeviceMode.MultiQuestion));
            BlackBoardControl.PressurePoint point = RenleVia.Brareza.BrarezaApUtils.ToPressurePoint(new RenleVia.Core.Point(3, 4, 5));
            Assert.Equal(new[] { 3, 4, 5 }, new[] { point.X, point.Y, point.Pressure });

            var device = new RenleVia.Brareza.BrarezaApDevice(new RenleVia.Ixnetec.PendoBtap.PendoAp());
            device.UsbDeviceConnect();
            Assert.True(device.IsUsbConnected);
            Assert.True(device.IsWifiQaDisconnected);
            device.UsbDeviceDisconnect();
            Assert.False(device.IsUsbConnected);
        }
    }

    public class ExamTests
    {
        [Fact]
        public void TemplatesFromTheWebSideMakeAnExamOfTheGroupsWithStudents()
        {
            var session = new RenleVia.Ixnetec.PendoBtap.PendoAp();
            session.Initialize();
            JToken data = JToken.Parse("{\"Data\":{\"template_list\":["
                + "{\"template_type\":2,\"template_id\":\"t2\",\"student_list\":[{\"student_id\":\"a\"},{\"student_id\":\"b\"}]},"
                + "{\"template_type\":9,\"template_id\":\"t9\",\"student_list\":[]}],"
                + "\"student_list\":[{\"student_id\":\"a\",\"type\":\"1\"},{\"student_id\":\"b\",\"type\":\"0\"}]}}");

            List<ExamTemplate> templates = session.GeExamTemplates(data);
            Assert.Equal(new[] { "B组", "A组" }, templates.Select(t => t.TemplateName));
            ExamSubjective exam = session.NewExam("e1", templates, "p1");

            Assert.Same(exam, session.ExamIdMapping["e1"]);
            global::TelleNia.XBjData.ExamStudent group = Assert.Single(exam.ExamStudents);
            Assert.Equal(new[] { "a", "b" }, group.StudentIds);
            JToken encoded = JToken.Parse(System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Assert.Single(exam.ExamEncrypts))));
            Assert.Equal(new[] { "t2", "p1" }, new[] { (string)encoded["TemplateId"], (string)encoded["Context"] });
            Assert.Equal(1, session.GetStudentsCallCount(data));

            session.StopAnswer(exam);
            Assert.Equal(ExamStatus.NoExam, Assert.Single(exam.ExamStatuses));
            Assert.True(session.IsEndAnswer);
        }
    }

    public class AnswerSessionTests : IDisposable
    {
        readonly BtapAccessPoint ap = new BtapAccessPoint();

        public AnswerSessionTests()
        {
            Environment.SetEnvironmentVariable("COM211", ap.PortPath);
        }

        public void Dispose()
        {
            BtapDeviceHelper.Instance.Close();
            ap.Dispose();
        }

        [Fact]
        public void AStrokeFromTheAccessPointBecomesInkAndAnAnswer()
        {
            string message;
            BtapDeviceHelper helper = BtapDeviceHelper.Instance;
            Assert.True(helper.Open("COM211", out message), message);
            Assert.True(Wait.Until(() => ap.IsRouting && helper.IsTestSuccess));
            Assert.True(Wait.Until(() => helper.PendoAp.PendoApDevices["COM211"].DeviceIdBytes != null));

            const string mac = "0A:0B:0C:0D:0E:0F";
            RenleVia.Event.PendoClientDeviceStatusChangedEventArgs status = null;
            helper.ClientDeviceStatusChanged += (s, e) => status = e;
            ClientDeviceHelper.Instance.BindMacAddr(7, mac, "s7", "Student 7");
            Assert.True(Wait.Until(() => ap.AuthorMacs.ContainsKey(mac)));
            Assert.Equal((byte)AuthorMacMode.ApMode, ap.AuthorMacs[mac]);
            Assert.True(Wait.Until(() => status != null), "A4 state");
            Assert.Equal(mac, status.MacAddr);
            Assert.Equal(ClientDeviceState.Online, status.ClientDeviceState);
            Assert.Equal(-60, status.Rssi);

            ExamSubjective exam = helper.StartAnswer("exam-1", new List<ExamTemplate>(), "paper-1");
            Assert.True(ap.SendStroke(mac, new[] { new Point(50, 60), new Point(80, 90), new Point(120, 100) }, 80));

            PendoClientDevice device = ClientDeviceHelper.Instance.GetClientDevice(mac);
            Assert.True(Wait.Until(() => device.BoardAuthor.Paper.ObjectCount == 1), "live ink");
            Assert.Equal(4, device.PointCount);
            Assert.True(device.IsKeepAnswer(0, device.PointCount));

            SaveDataResult result = helper.StopAnswer();
            Assert.False(result.IsError, result.MessageText);
            Assert.True(result.IsSuccess);
            Assert.Equal("s7", exam.GetAnswerInfo(mac).ObjectId);
            Assert.Equal(1, ((BlackBoardControl.Model.IPaper)exam.GetFirstPaper(mac)).ObjectCount);
            Assert.True(helper.PendoAp.IsEndAnswer);
        }

        [Fact]
        public void WithAnswerSegmentsOnlyAFirmStrokeIsAnAnswer()
        {
            string message;
            BtapDeviceHelper helper = BtapDeviceHelper.Instance;
            Assert.True(helper.Open("COM211", out message), message);
            Assert.True(Wait.Until(() => ap.IsRouting));
            ClientDeviceHelper.Instance.BindMacAddr(8, "08:08:08:08:08:01", "s81", "Firm");
            ClientDeviceHelper.Instance.BindMacAddr(9, "08:08:08:08:08:02", "s82", "Faint");
            Parameters.ParamHelper.IsEnableTaTao = true;
            try
            {
                ExamSubjective exam = helper.StartAnswer("exam-2", new List<ExamTemplate>(), "paper-2");
                Point[] stroke = { new Point(10, 10), new Point(40, 40), new Point(70, 30) };
                Assert.True(ap.SendStroke("08:08:08:08:08:01", stroke, 80));
                Assert.True(ap.SendStroke("08:08:08:08:08:02", stroke, 60));
                Assert.True(Wait.Until(() => ClientDeviceHelper.Instance.GetClientDevice("08:08:08:08:08:01").PointCount == 4
                    && ClientDeviceHelper.Instance.GetClientDevice("08:08:08:08:08:02").PointCount == 4));

                Assert.True(helper.StopAnswer().IsSuccess);
                Assert.Equal(4, exam.PointSegments["08:08:08:08:08:01"].EndPointIndex);
                Assert.NotNull(exam.GetAnswerInfo("08:08:08:08:08:01"));
                Assert.Null(exam.GetAnswerInfo("08:08:08:08:08:02"));
            }
            finally
            {
                Parameters.ParamHelper.IsEnableTaTao = false;
            }
        }

        [Fact]
        public void ASleeveThatIsNotBoundMayNotSend()
        {
            string message;
            Assert.True(BtapDeviceHelper.Instance.Open("COM211", out message), message);
            Assert.True(Wait.Until(() => ap.IsRouting));
            Assert.False(ap.SendStroke("01:01:01:01:01:01", new[] { new Point(1, 1) }, 80));
        }

        [Fact]
        public void APortWithNoAccessPointDoesNotOpen()
        {
            using (Tests.Devices.StandInDevice dongle = new Tests.Devices.StandInDevice("dongle"))
            {
                Environment.SetEnvironmentVariable("COM213", dongle.PortName);
                string message;
                Assert.False(BtapDeviceHelper.Instance.Open("COM213", out message));
                Assert.Empty(BtapDeviceHelper.Instance.PendoAp.PendoApDevices);
            }
        }
    }

    public class WebSocketLinkTests : IDisposable
    {
        readonly BtapAccessPoint ap = new BtapAccessPoint();
        readonly WebSocketServer.WebSocketServer server = new WebSocketServer.WebSocketServer(0);
        readonly List<JObject> received = new List<JObject>();

        public WebSocketLinkTests()
        {
            Environment.SetEnvironmentVariable("COM212", ap.PortPath);
            BtapDeviceHelper.Instance.PortName = "COM212";
            server.MessageReceived += m => { lock (received) received.Add(JObject.Parse(m)); };
        }

        public void Dispose()
        {
            WebSocketHelper.Instance.CloseWebSocket();
            BtapDeviceHelper.Instance.Close();
            server.Dispose();
            ap.Dispose();
        }

        JObject Find(string action)
        {
            lock (received) return received.FirstOrDefault(m => (string)m["action"] == action);
        }

        [Fact]
        public void TheWebSideSwitchesModeBindsASleeveAndPings()
        {
            WebSocketHelper.Instance.OpenWebSocket(server.Url);
            Assert.True(Wait.Until(() => Find("registerWebSocketReq") != null), "registered");
            Assert.Equal("dtt", (string)Find("registerWebSocketReq")["from"]);

            server.Send("{\"type\":\"request\",\"action\":\"switchModeReq\",\"from\":\"dtb\",\"data\":{\"mode\":4,\"deviceId\":\"D-1\"}}");
            Assert.True(Wait.Until(() => Find("switchModeRsp") != null), "switchModeRsp");
            JToken switched = Find("switchModeRsp")["data"];
            Assert.Equal(0, (int)switched["status"]);
            Assert.Equal("D-1", (string)switched["deviceId"]);
            Assert.True(Wait.Until(() => ap.IsRouting), "the access point was opened");

            server.Send("{\"type\":\"request\",\"action\":\"bindMacAddrReq\",\"data\":{\"deviceNo\":3,\"mac\":\"01:02:03:04:05:06\",\"userId\":\"u3\",\"userName\":\"Three\"}}");
            Assert.True(Wait.Until(() => Find("macAddrSummary") != null), "macAddrSummary");
            JArray devices = (JArray)Find("macAddrSummary")["data"]["clientDevices"];
            Assert.Contains(devices, d => (string)d["DeviceId"] == "01:02:03:04:05:06" && (string)d["UserId"] == "u3");
            Assert.True(Wait.Until(() => ap.AuthorMacs.ContainsKey("01:02:03:04:05:06")));

            byte[] pong = null;
            server.PongReceived += p => pong = p;
            server.Ping(new byte[] { 1, 2, 3 });
            Assert.True(Wait.Until(() => pong != null), "pong");
            Assert.Equal(new byte[] { 1, 2, 3 }, pong);
        }

        [Fact]
        public void AMessageThatCannotBeHandledIsDroppedAndTheLinkGoesOn()
        {
            WebSocketHelper.Instance.OpenWebSocket(server.Url);
            Assert.True(Wait.Until(() => Find("registerWebSocketReq") != null));
            server.Send("not json");
            server.Send("{\"type\":\"request\",\"action\":\"bindMacAddrReq\",\"data\":{\"deviceNo\":\"x\"}}");
            server.Send("{\"type\":\"response\",\"action\":\"ping\"}");
            server.Send("{\"type\":\"request\",\"action\":\"setMacAddrModeReq\",\"data\":{\"mac\":\"0F:0F:0F:0F:0F:0F\",\"mode\":2}}");
            Assert.True(Wait.Until(() => Find("setMacAddrModeRsp") != null));
            Assert.Equal(1, (int)Find("setMacAddrModeRsp")["data"]["status"]);
        }

        [Fact]
        public void AClosedLinkNoLongerSends()
        {
            server.MessageReceived += m => { if (m.Contains("deregisterWebSocketReq")) new Thread(() => server.Dispose()).Start(); };
            WebSocketHelper.Instance.OpenWebSocket(server.Url);
            Assert.True(Wait.Until(() => Find("registerWebSocketReq") != null));
            WebSocketHelper.Instance.CloseWebSocket();
            Assert.False(WebSocketHelper.Instance.CanSendToWebsocket());
            Assert.Equal("dtt", (string)Find("deregisterWebSocketReq")["from"]);
            // the web side closing its end after the deregister starts no reconnect (that would hold the lock a minute)
            Assert.True(Monitor.TryEnter(WebSocketHelper.locker, 2000));
            Monitor.Exit(WebSocketHelper.locker);
        }
    }
}
