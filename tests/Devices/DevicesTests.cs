using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using BlackBoardControl;
using BlackBoardControl.Controller;
using BlackBoardControl.Model;
using J0NoteNet;
using RenleVia.ComSerialPort;
using RenleVia.Event;
using RenleVia.Robot;
using Entity.Bean;
using RenleVia.Wacom;
using RenleVia.Wacom.Pendo;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// A stand-in device (stubs/SerialDevice/device.py) on a pseudo-terminal pair; the program's
    /// code opens the other end as its serial port.
    /// </summary>
    public sealed class StandInDevice : IDisposable
    {
        private readonly Process _process;
        private readonly string _folder;

        public string PortName { get; private set; }

        public StandInDevice(string kind)
        {
            _folder = Path.Combine(Path.GetTempPath(), "device-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_folder);
            string nameFile = Path.Combine(_folder, "port");
            _process = Process.Start(new ProcessStartInfo("python3", "device.py " + kind + " " + nameFile) { UseShellExecute = false });
            for (int i = 0; i < 100 && !File.Exists(nameFile); i++) Thread.Sleep(50);
            PortName = File.ReadAllText(nameFile);
        }

        public void Dispose()
        {
            if (!_process.WaitForExit(3000)) _process.Kill();
            Directory.Delete(_folder, true);
        }
    }

    public class SerialDeviceTests
    {
        [Fact]
        public void SehoLogsTheStudentInAndReceivesTheAnswer()
        {
            using (StandInDevice device = new StandInDevice("seho"))
            {
                ComSerialPort seho = new ComSerialPort();
                List<ReceivePacket> packets = new List<ReceivePacket>();
                ManualResetEvent answered = new ManualResetEvent(false);
                seho.PacketReceived += packet =>
                {
                    lock (packets) packets.Add(packet);
                    if (packet.ReceivePacketType == ReceivePacketType.Answer) answered.Set();
                };
                seho.Open(device.PortName, 0x10);
                Assert.True(seho.SehoDevice.SerialPort.IsOpen);

                // the device sends the answer only after the program has replied to the login
                Assert.True(answered.WaitOne(5000));
                seho.Close();

                Assert.Equal(ComSerialPortDeviceStatus.Disconnected, seho.SehoDevice.DeviceStatus);
                Assert.Equal(16, seho.SehoDevice.ChannelNo);
                ReceivePacket login = packets.Find(p => p.ReceivePacketType == ReceivePacketType.Login);
                ReceivePacket answer = packets.Find(p => p.ReceivePacketType == ReceivePacketType.Answer);
                Assert.Equal("0007", login.StudentNo);
                Assert.Equal("0007", answer.StudentNo);
                Assert.Equal("B", answer.Data);
                Assert.Equal(16, answer.ChannelNo);
            }
        }

        [Fact]
        public void ReceivedTextIsReadAsRepliesAndPacketsOrNothing()
        {
            Assert.Equal(ReceivePacketType.ReplyOk, PacketUtils.GetReceivePacket(PacketUtils.FormatPacketContent("OK\r\n")).ReceivePacketType);
            Assert.Equal(ReceivePacketType.ReplyErr, PacketUtils.GetReceivePacket("ERR").ReceivePacketType);
            Assert.Equal(ReceivePacketType.Logout, PacketUtils.GetReceivePacket("AA5501001200030").ReceivePacketType);
            Assert.Equal(ReceivePacketType.GrabAnswer, PacketUtils.GetReceivePacket("AA5504001200031").ReceivePacketType);
            Assert.Null(PacketUtils.GetReceivePacket("AA5509001200031"));
            Assert.Null(PacketUtils.GetReceivePacket("noise"));
            Assert.Null(PacketUtils.GetReceivePacket("AA5502ZZZZ0007D"));
            Assert.Equal(-1, PacketUtils.GetChanelNo("0012"));
        }

        [Fact]
        public void SerialPortHelperOpensAndClosesThePortSafely()
        {
            using (StandInDevice device = new StandInDevice("seho"))
            {
                SerialPort port = SerialPortHelper.SetupSerialPortWithWorkaround(device.PortName);
                Assert.True(port.IsOpen);
                SerialPortHelper.SafeDisconnect(port, port.BaseStream, null);
                Assert.False(port.IsOpen);

                // the port is free again
                port = SerialPortHelper.SetupSerialPortWithWorkaround(device.PortName);
                Assert.True(port.IsOpen);
                SerialPortHelper.SafeDisconnect(port, port.BaseStream, null);
            }
        }
    }

    public class PenDongleTests
    {
        [Fact]
        public void PendoDongleReportsVersionFindsThePenAndConnects()
        {
            using (StandInDevice device = new StandInDevice("dongle"))
            {
                PendoDeviceFactory.Instance.LoadDeviceIdData();
                PendoDeviceHelper pendo = new PendoDeviceHelper();
                PendoBleScanResultEventArgs found = null;
                List<bool> connected = new List<bool>();
                pendo.PendoBleScanResult += (s, e) => found = e;
                pendo.PendoBleDeviceStatusChanged += (s, e) => connected.Add(e.Connected);

                Assert.True(pendo.Open(device.PortName));
                Assert.True(pendo.PendoDevice.IsUsbConnected);
                Assert.Equal("1.05", System.Text.Encoding.ASCII.GetString(pendo.PendoDevice.BleFirmwareVersion, 3, 4));
                Assert.Equal(PenDeviceType.BufferDigitalNotebook, PendoBlePacketUtils.GetPenDeviceTypeByBleFiremwareVersion(pendo.PendoDevice.BleFirmwareVersion));

                pendo.SearchPen();
                Assert.Equal("00:13:43:5a:7b:21", found.Id);
                Assert.Equal(144, found.Rssi);

                Assert.False(pendo.ConnectPen("00:13:43:5a:7b:22"));
                Assert.True(pendo.ConnectPen(found.Id));
                Assert.Equal("0013435a7b21", pendo.PendoDevice.DeviceId);
                Assert.Equal("PD4A20190001", pendo.PendoDevice.PendoDeviceId.SerialNumber);
                Assert.True(pendo.PendoDevice.IsValidDevice);
                Assert.False(pendo.PendoDevice.IsCanSearchAndConnectBle());

                pendo.DisconnectPen();
                pendo.Close();
                Assert.Equal(new[] { true, false }, connected.ToArray());
                Assert.True(pendo.PendoDevice.IsUsbDisconnected);
            }
        }
    }

    public class DumpMakerTests
    {
        [Fact]
        public void UnhandledExceptionWritesADumpBesideTheProgram()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dump");
            string[] before = Directory.Exists(folder) ? Directory.GetFiles(folder) : new string[0];
            RenleVia.DumpMaker.CurrentDomain_UnhandledException(this, new UnhandledExceptionEventArgs(new InvalidOperationException("pen lost"), false));

            string[] dumps = Array.FindAll(Directory.GetFiles(folder), f => Array.IndexOf(before, f) < 0);
            try
            {
                Assert.Single(dumps);
                Assert.StartsWith("MDMP " + Process.GetCurrentProcess().Id + " ", File.ReadAllText(dumps[0]));
            }
            finally
            {
                foreach (string dump in dumps) File.Delete(dump);
            }
        }
    }

    public class WacomDongleTests
    {
        [Fact]
        public void WacomDongleConnectsThePenAndKnowsItsId()
        {
            using (StandInDevice device = new StandInDevice("dongle"))
            {
                WacomDeviceFactory.Instance.LoadDeviceIdData();
                var wacom = new RenleVia.Wacom.WacomDeviceHelper();
                List<bool> connected = new List<bool>();
                wacom.WacomBleDeviceStatusChanged += (s, e) => connected.Add(e.Connected);

                Assert.True(wacom.Open(device.PortName));
                Assert.True(wacom.WacomDevice.IsUsbConnected);
                Assert.True(wacom.SearchAndConnectPen());
                Assert.Equal("00:13:43:5a:7b:21", wacom.WacomDevice.BleAddress);
                Assert.Equal("00:13:43", wacom.WacomDevice.DeviceId);
                Assert.Equal("CVYK53F729G106A", wacom.WacomDevice.WacomDeviceId.SerialNumber);
                Assert.True(wacom.WacomDevice.IsValidDevice);
                // connected: no second search
                Assert.False(wacom.SearchAndConnectPen());

                wacom.DisconnectPen();
                wacom.Close();
                Assert.Equal(new[] { true, false }, connected.ToArray());
                Assert.True(wacom.WacomDevice.IsUsbDisconnected);
            }
        }
    }

    public class PenCoordinateTests
    {
        [Fact]
        public void WacomPointMapsToThePixelAtEachRotation()
        {
            // a 1920 x 1080 screen showing the page full size
            Assert.Equal(new[] { 381, 540 }, WacomHelper.GetWacomToPixel(960, 1000, 1920, 1080, 1920, 1080, 0));
            Assert.Equal(new[] { 1048, 241 }, WacomHelper.GetWacomToPixel(960, 1000, 1920, 1080, 1920, 1080, 90));
            Assert.Equal(new[] { 381, 540 }, WacomHelper.GetWacomToPixel(960, 1000, 1920, 1080, 1920, 1080, 180));
            Assert.Equal(new[] { 1048, 241 }, WacomHelper.GetWacomToPixel(960, 1000, 1920, 1080, 1920, 1080, 270));
            // off the pad: held inside the margins
            Assert.Equal(new[] { 0, 1080 }, WacomHelper.GetWacomToPixel(-50, -50, 1920, 1080, 1920, 1080, 0));
            // a book larger than the screen: the pen at the screen's edge is at the book's edge
            Assert.Equal(new[] { 21000, 14800 }, WacomHelper.GetWacomToPixel(0, 3000, 1920, 1080, 21000, 14800, 0));
        }
    }

    public class BookTests
    {
        [Fact]
        public void PagePointHitsItsAreaAndFiresItsCallback()
        {
            List<string> clicked = new List<string>();
            WacomBookFactory.Instance.LoadWacomBookData("A5", area => clicked.Add(area.Key));
            Assert.Equal(21000, WacomBookFactory.Instance.GetCurrentWacomBook("A5").Width);

            Assert.Equal("rightBottom", WacomBookFactory.Instance.HitUserArea(20000, 14000).Key);
            Assert.Null(WacomBookFactory.Instance.HitUserArea(10000, 7000));
            // a second press within the minute finds the area but does not run it again
            Assert.Equal("rightBottom", WacomBookFactory.Instance.HitUserArea(20500, 14500).Key);
            Assert.Equal(new[] { "rightBottom" }, clicked.ToArray());
            Assert.Equal("rightBottom", WacomBookFactory.Instance.LastHitUserArea.Key);

            PendoBookFactory.Instance.LoadWacomBookData(area => clicked.Add(area.Key));
            Assert.Equal(PendoBookFactory.KEY_LEFT_TOP, PendoBookFactory.Instance.HitUserArea(100, 100).Key);
            Assert.Equal(new[] { "rightBottom", "leftTop" }, clicked.ToArray());
        }

        [Fact]
        public void UnknownBookLeavesNoCurrentBook()
        {
            WacomBookFactory.Instance.LoadWacomBookData("B5", area => { });
            Assert.Null(WacomBookFactory.Instance.HitUserArea(100, 100));
        }
    }

    public class RobotPenTests
    {
        [Fact]
        public void RobotPenScansConnectsAndDeliversPointsFromTheDongle()
        {
            RobotDevice robot = new RobotDevice();
            robot.UsbDeviceConnect(J0NoteNetApi.CreateJ0DongleObject());
            Assert.True(robot.IsUsbConnected);
            Assert.NotNull(robot.BleVersion);

            List<string> events = new List<string>();
            RobotBleScanResultEventArgs found = null;
            robot.RobotBleScanStart += (s, e) => events.Add("start");
            robot.RobotBleScanResult += (s, e) => { events.Add("found " + e.Name); found = e; };
            robot.RobotBleScanCompleted += (s, e) => events.Add("completed");
            robot.RobotBleDeviceStatusChanged += (s, e) => events.Add("connected " + e.Connected);
            Assert.True(robot.SearchPen(null).IsSuccess);
            Assert.False(robot.IsSearching);
            Assert.True(robot.ConnectPen(found.Id.ToString("X8"), found.Num).IsSuccess);
            Assert.Equal(new[] { "start", "found J0 Note", "completed", "connected True" }, events.ToArray());
            Assert.Equal(BLE_STATUS.BLE_CONNECTED, robot.DongleStatus);
            Assert.True(robot.RemainingBattery > 0);

            J0NOTE_POINT[] points = robot.GetPoints();
            Assert.Equal(16, points.Length);
            Assert.True(points[0].P > 0);
            Assert.Equal(0u, points[15].P);
            Assert.Empty(robot.GetPoints());

            // a second connect while connected is refused by the dongle
            Assert.False(robot.ConnectPen(found.Id.ToString("X8"), found.Num).IsSuccess);
            robot.UsbDeviceDisconnect();
            Assert.True(robot.IsUsbDisconnected);
            Assert.False(robot.BleConnected);
            Assert.Empty(robot.GetPoints());
        }

        [Fact]
        public void TheRobotPensStrokeReachesTheBoardPage()
        {
            RobotDevice robot = new RobotDevice();
            robot.UsbDeviceConnect(J0NoteNetApi.CreateJ0DongleObject());
            TransparentWorkbench board = new TransparentWorkbench { Size = new Size(420, 300), Paper = Document.CreateDocument(new Size(420, 300)).PapersInternal[0], Mode = ControllerMode.DrawPen };
            new RobotPenWriter(robot, board).Poll();
            Assert.True(robot.BleConnected);
            Assert.Equal(1, board.Paper.ObjectCount);
            robot.UsbDeviceDisconnect();
        }
    }
}
