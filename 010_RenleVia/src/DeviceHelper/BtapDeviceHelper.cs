using Entity.Bean;
using Lessons.Model;
using RenleVia;
using RenleVia.Bean;
using RenleVia.ComSerialPort;
using RenleVia.Event;
using RenleVia.Ixnetec.PendoBtap;
using RenleVia.Wacom.PendoBtap;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Threading;
using TelleNia;
using ToaToiDeviceHelper;
using Wasp.Util;

namespace WacomDeviceHelper
{
    /// <summary>
    /// 蓝牙接收器(BTAP)管理: 打开串口, 收发数据包, 把笔套数据交给作答会话(PendoAp)
    /// </summary>
    public class BtapDeviceHelper
    {
        private static readonly BtapDeviceHelper _instance = new BtapDeviceHelper();

        public static BtapDeviceHelper Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 作答会话
        /// </summary>
        public PendoAp PendoAp { get; private set; }

        /// <summary>
        /// 接收器串口(WeiKe.exe.config的appSettings项BtapPortName, 默认COM3)
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 接收器是否应答了测试指令
        /// </summary>
        public bool IsTestSuccess { get; private set; }

        /// <summary>
        /// 接收器打开或关闭
        /// </summary>
        public event EventHandler<PendoApSerialPortDeviceChangedEventArgs> SerialPortDeviceChanged;

        /// <summary>
        /// 笔套状态(在线、信号强度)变化
        /// </summary>
        public event EventHandler<PendoClientDeviceStatusChangedEventArgs> ClientDeviceStatusChanged;

        /// <summary>
        /// 每个客户端设备正在写的一笔
        /// </summary>
        private readonly Dictionary<string, List<InkPoint>> _strokes = new Dictionary<string, List<InkPoint>>();

        private BtapDeviceHelper()
        {
            PendoAp = new PendoAp();
            PendoAp.Initialize();
            PortName = ConfigurationManager.AppSettings["BtapPortName"] ?? "COM3";
        }

        public LocalDevice LocalDevice
        {
            get { return AppSettingsHelper.Instance.LocalDevice; }
        }

        /// <summary>
        /// 接收器(设备deviceId的请求)开始工作: 打开串口并应答切换模式
        /// </summary>
        public void InitProcess(string deviceId)
        {
            string message = "";
            bool isOpen = PendoAp.PendoApDevices.ContainsKey(PortName) || Open(PortName, out message);
            WebSocketHelper.Instance.ResponseSwitchModeResult(isOpen ? 0 : 1, message, deviceId, 4);
        }

        /// <summary>
        /// 打开接收器串口: 测试(无应答则失败)、获取软件版本、开启传输
        /// </summary>
        public bool Open(string portName, out string message)
        {
            cn.j0.SerialPort serialPort = new cn.j0.SerialPort(portName);
            serialPort.BaudRate = 115200;
            int result = serialPort.Open();
            if (result != 0)
            {
                message = "open " + portName + " failed: " + result;
                LogHelper.Info(message, false);
                OnSerialPortDeviceChanged(ComSerialPortDeviceStatus.Disconnect, 1, message);
                return false;
            }
            PendoApDevice apDevice = new PendoApDevice(PendoAp);
            IsTestSuccess = false;
            apDevice.UsbDeviceConnectPcomm(serialPort, portName, (sender, e) => OnDataReceived(apDevice));
            PendoAp.PendoApDevices[portName] = apDevice;
            PendoAp.LastApDeviceType = ApDeviceType.PendoBT20;

            Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetTestCommand(), "test"));
            // 等待测试应答(2秒): 没有接收器的串口关闭
            for (int i = 0; i < 20 && !IsTestSuccess; i++)
                Thread.Sleep(100);
            if (!IsTestSuccess)
            {
                PendoAp.PendoApDevices.Remove(portName);
                apDevice.UsbDeviceDisconnectPcomm();
                serialPort.Close();
                message = "no access point answers on " + portName;
                LogHelper.Info(message, false);
                OnSerialPortDeviceChanged(ComSerialPortDeviceStatus.Disconnect, 1, message);
                return false;
            }
            Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetBtapSoftwareVersionCommand(), "software version"));
            Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetBtapStartRoutingCommand(), "start routing"));
            message = "";
            OnSerialPortDeviceChanged(ComSerialPortDeviceStatus.Connect, 0, message);
            return true;
        }

        private void OnSerialPortDeviceChanged(ComSerialPortDeviceStatus deviceStatus, int status, string message)
        {
            SerialPortDeviceChanged?.Invoke(this, new PendoApSerialPortDeviceChangedEventArgs(deviceStatus, status, message, PendoAp.PendoApDevices.Count));
            WebSocketHelper.Instance.ResponseOnOpenApResult(status, message, PendoAp.PendoApDevices.Count, ApDeviceType.PendoBT20);
        }

        /// <summary>
        /// 关闭所有接收器
        /// </summary>
        public void Close()
        {
            foreach (PendoApDevice apDevice in PendoAp.PendoApDevices.Values.ToList())
            {
                Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetBtapStopRoutingCommand(), "stop routing"));
                apDevice.UsbDeviceDisconnectPcomm();
                apDevice.SerialPortPcomm.Close();
            }
            if (PendoAp.PendoApDevices.Count > 0)
            {
                PendoAp.PendoApDevices.Clear();
                OnSerialPortDeviceChanged(ComSerialPortDeviceStatus.Disconnect, 0, "");
            }
        }

        /// <summary>
        /// 获取所有笔套的A4状态
        /// </summary>
        public void GetAllA4State()
        {
            foreach (PendoApDevice apDevice in PendoAp.PendoApDevices.Values.ToList())
            {
                if (apDevice.IsCanGetAllA4State())
                    Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetBtapGetAllA4StateCommand(), "all A4 state"));
            }
        }

        /// <summary>
        /// 发给所有接收器
        /// </summary>
        public void SendToAll(byte[] content, string description)
        {
            foreach (PendoApDevice apDevice in PendoAp.PendoApDevices.Values.ToList())
            {
                Send(new PendoBtapSendPacket(apDevice, content, description));
            }
        }

        public void Send(PendoBtapSendPacket packet)
        {
            cn.j0.SerialPort serialPort = packet.PendoApDevice.SerialPortPcomm;
            lock (serialPort)
            {
                serialPort.Write(packet.Content, 0, packet.Content.Length);
                packet.SendCount++;
            }
            if (packet.IsLog)
                LogHelper.Info("BTAP send " + packet, true);
            if (packet.SendSleep > 0)
                Thread.Sleep(packet.SendSleep);
        }

        /// <summary>
        /// 开始作答: 新建试卷, 清空各客户端设备的笔迹; 使用概念结构时每个设备开始一个笔段
        /// </summary>
        public ExamSubjective StartAnswer(string examId, List<ExamTemplate> examTemplates, string examPaperId)
        {
            ExamSubjective exam = PendoAp.NewExam(examId, examTemplates, examPaperId);
            exam.ExamPaperId = examPaperId;
            exam.StarTime = DateTime.Now;
            exam.PointSegments = new Dictionary<string, PointSegment>();
            foreach (PendoClientDevice clientDevice in PendoAp.ClientDevices)
            {
                clientDevice.ClearPoints();
                clientDevice.ClearPointSegments();
                clientDevice.StartNote(exam.StarTime);
                PointSegment segment = clientDevice.StartAnswer(exam.StarTime);
                if (segment != null)
                    exam.PointSegments[clientDevice.DeviceId] = segment;
            }
            PendoAp.IsStartAnswer = true;
            PendoAp.IsEndAnswer = false;
            PendoAp.StartAnswerTime = exam.StarTime;
            WebSocketHelper.Instance.ResponseOnStartAnswerResult(0, "");
            return exam;
        }

        /// <summary>
        /// 停止作答: 保存各客户端设备的笔迹为作答
        /// </summary>
        public SaveDataResult StopAnswer()
        {
            ExamSubjective exam = PendoAp.CurrentExam;
            foreach (PendoClientDevice clientDevice in PendoAp.ClientDevices)
            {
                DateTime now = DateTime.Now;
                clientDevice.EndNote(now);
                PointSegment segment;
                if (exam != null && exam.PointSegments != null && exam.PointSegments.TryGetValue(clientDevice.DeviceId, out segment))
                    clientDevice.StopAnswer(segment, now);
            }
            SaveDataResult saveDataResult = PendoAp.SaveData(SaveDataType.StopAnswer, null, exam, PendoAp.ClientDevices);
            PendoAp.StopAnswer(exam);
            WebSocketHelper.Instance.ResponseOnStopAnswerResult(saveDataResult.IsError ? 1 : 0, saveDataResult.MessageText, null, saveDataResult);
            return saveDataResult;
        }

        private void OnDataReceived(PendoApDevice apDevice)
        {
            cn.j0.SerialPort serialPort = apDevice.SerialPortPcomm;
            byte[] buffer = new byte[4096];
            int count;
            lock (apDevice)
            {
                while ((count = serialPort.Read(buffer, 0, buffer.Length)) > 0)
                {
                    PendoApReceiveData receiveData = apDevice.ReceiveData;
                    byte[] data = new byte[receiveData.ReceiveData.Length + count];
                    Buffer.BlockCopy(receiveData.ReceiveData, 0, data, 0, receiveData.ReceiveData.Length);
                    Buffer.BlockCopy(buffer, 0, data, receiveData.ReceiveData.Length, count);
                    apDevice.ReceiveData = new PendoApReceiveData(data, 0);
                    ParseReceiveData(apDevice);
                }
            }
        }

        /// <summary>
        /// 取出完整的数据包逐个处理; 不完整的留待下次
        /// </summary>
        private void ParseReceiveData(PendoApDevice apDevice)
        {
            byte[] data = apDevice.ReceiveData.ReceiveData;
            int index = 0;
            while (index < data.Length)
            {
                // 测试指令的应答(无包头)
                if (data.Length - index >= 7 && data[index] != BtapPacketConstants.HEAD_1 && PendoBtapPacketUtils.IsTestSuccess(data.Skip(index).Take(7).ToArray()))
                {
                    IsTestSuccess = true;
                    index += 7;
                    continue;
                }
                int len;
                int begin = PendoBtapPacketUtils.FindPacket(data, index, data.Length - index, out len);
                if (begin < 0)
                {
                    // 从最后一个可能的包头起保留
                    int head = Array.LastIndexOf(data, BtapPacketConstants.HEAD_1, data.Length - 1, data.Length - index);
                    index = head < 0 ? data.Length : head;
                    break;
                }
                byte[] packet = new byte[len];
                Buffer.BlockCopy(data, begin, packet, 0, len);
                index = begin + len;
                try
                {
                    HandlePacket(apDevice, packet);
                }
                catch (Exception ex)
                {
                    LogUtils.WriteError(ex);
                }
            }
            byte[] rest = new byte[data.Length - index];
            Buffer.BlockCopy(data, index, rest, 0, rest.Length);
            apDevice.ReceiveData = new PendoApReceiveData(rest, 0);
        }

        /// <summary>
        /// 按指令类型处理接收器发来的数据包
        /// </summary>
        private void HandlePacket(PendoApDevice apDevice, byte[] packet)
        {
            int begin = BtapPacketConstants.CONTENT_BEGIN_INDEX;
            int length = PendoBtapPacketUtils.GetContentLength(packet, 0);
            LogHelper.Info("BTAP receive " + PendoBtapPacketUtils.FormatPacketContent(packet), true);
            switch (packet[BtapPacketConstants.COMMAND_TYPE_INDEX])
            {
                case BtapPacketConstants.COMMAND_SOFTWARE_VERSION:
                    // 设备类型码(2) 软件版本(3) 设备ID(6)
                    apDevice.McBytes = packet.Skip(begin).Take(2).ToArray();
                    apDevice.VersionBytes = packet.Skip(begin + 2).Take(3).ToArray();
                    apDevice.DeviceIdBytes = packet.Skip(begin + 5).Take(6).ToArray();
                    break;
                case BtapPacketConstants.COMMAND_REQUEST_SEND_DATA:
                    // 笔套(6)与模块(6)请求传输: 已绑定的笔套允许
                    byte[] deviceMac = packet.Skip(begin).Take(6).ToArray();
                    byte[] moduleMac = packet.Skip(begin + 6).Take(6).ToArray();
                    bool isBound = PendoAp.FindClientDeviceByDeviceId(GetMacAddr(packet, begin)) != null;
                    Send(new PendoBtapSendPacket(apDevice, PendoBtapPacketUtils.GetBtapRequestSendDataCommand(deviceMac, moduleMac, isBound), "request send data"));
                    break;
                case BtapPacketConstants.COMMAND_A4_STATE:
                    // 每个笔套: MAC(6) 状态(1) 信号强度(1)
                    Dictionary<string, PendoClientDeviceState> macStates = new Dictionary<string, PendoClientDeviceState>();
                    for (int i = begin; i + 8 <= begin + length; i += 8)
                    {
                        string mac = GetMacAddr(packet, i);
                        PendoClientDevice clientDevice = PendoAp.FindClientDeviceByDeviceId(mac);
                        PendoClientDeviceState state = new PendoClientDeviceState();
                        state.ClientDeviceState = (ClientDeviceState)packet[i + 6];
                        state.Rssi = (sbyte)packet[i + 7];
                        if (clientDevice != null)
                        {
                            bool isChanged = clientDevice.ClientDeviceState != state.ClientDeviceState || clientDevice.Rssi != state.Rssi;
                            clientDevice.ClientDeviceState = state.ClientDeviceState;
                            clientDevice.Rssi = state.Rssi;
                            state.ClientDeviceType = clientDevice.ClientDeviceType;
                            if (isChanged)
                                ClientDeviceStatusChanged?.Invoke(this, new PendoClientDeviceStatusChangedEventArgs(mac, state.ClientDeviceState, state.Rssi));
                        }
                        macStates[mac] = state;
                    }
                    apDevice.LastGetAllA4StateTime = SourceDateTime.TimestampMillis();
                    WebSocketHelper.Instance.ResponseOnReceiveMacAddrState(0, "", macStates);
                    break;
                case BtapPacketConstants.COMMAND_PEN_DATA:
                    HandlePenData(packet, begin, length);
                    break;
            }
        }

        /// <summary>
        /// 笔迹: MAC(6), 之后每个点为坐标(6)与笔压(1); 无坐标的点为抬笔
        /// </summary>
        private void HandlePenData(byte[] packet, int begin, int length)
        {
            string mac = GetMacAddr(packet, begin);
            PendoClientDevice clientDevice = PendoAp.FindClientDeviceByDeviceId(mac);
            if (clientDevice == null)
                return;
            clientDevice.LastReceivePenDataTime = SourceDateTime.TimestampMillis();
            List<InkPoint> stroke;
            if (!_strokes.TryGetValue(mac, out stroke))
                _strokes[mac] = stroke = new List<InkPoint>();

            int pointLength = BtapPacketConstants.POINT_LENGTH + 1;
            for (int i = begin + BtapPacketConstants.MAC_LENGTH; i + pointLength <= begin + length; i += pointLength)
            {
                DateTime now = DateTime.Now;
                BlackBoardControl.PressurePoint point = PendoBtapPacketUtils.GetPointData(packet, i);
                if (point == null)
                {
                    // 抬笔
                    Point last = clientDevice.PointCount > 0 ? clientDevice.Points[clientDevice.PointCount - 1].Point : Point.Empty;
                    clientDevice.AddDataToDevicebuff(new RenleVia.Wacom.PendoBtap.SimpleInkPoint(mac, last, 0, now));
                    if (stroke.Count > 0)
                        PendoAp.OnPendoApPenUp(clientDevice, stroke);
                    _strokes[mac] = stroke = new List<InkPoint>();
                    continue;
                }
                int pressure = packet[i + BtapPacketConstants.POINT_LENGTH];
                clientDevice.AddDataToDevicebuff(new RenleVia.Wacom.PendoBtap.SimpleInkPoint(mac, new Point(point.X, point.Y), pressure, now));
                InkPoint inkPoint = new InkPoint(point.X, point.Y, pressure, SourceDateTime.TimestampMillis(), now, mac, point.X, point.Y);
                stroke.Add(inkPoint);
                PendoAp.OnPendoApPenNewCoordinate(clientDevice, inkPoint);
            }
        }

        /// <summary>
        /// 数据包中的MAC(低字节在前)转为"01:02:03:04:05:06"
        /// </summary>
        private static string GetMacAddr(byte[] packet, int index)
        {
            return PendoBtapPacketUtils.GetMacAddrString(packet.Skip(index).Take(6).Reverse().ToArray());
        }
    }
}
