using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using RenleVia.Event;

namespace RenleVia.ComSerialPort
{
    /// <summary>
    /// 串口答题器: opens the Seho answer device's port, reads its text packets, answers logins and
    /// logouts and hands every packet on. A packet is HEAD_START HEAD_END, the type (2 characters),
    /// the channel (4 hex digits), the student number (4 characters) and the data, and ends with
    /// PACKET_END; replies are "OK", "ERR" and "CH:" followed by a packet of the channel.
    /// Mono raises no SerialPort.DataReceived, so a reader thread polls the port.
    /// </summary>
    public class ComSerialPort
    {
        public const string HEAD_START = "AA";
        public const string HEAD_END = "55";
        public const string PACKET_END = "\r\n";

        private readonly SehoDevice _sehoDevice = new SehoDevice();

        private Thread _readThread;

        public SehoDevice SehoDevice { get { return _sehoDevice; } }

        public event EventHandler<SehoSerialPortDeviceChangedEventArgs> SehoSerialPortDeviceChanged;

        // 收到的报文（登录、回答、定位、抢答、回复）
        public event Action<ReceivePacket> PacketReceived;

        /// <summary>
        /// 打开串口并设置通道
        /// </summary>
        public void Open(string portName, int channelNo)
        {
            SerialPort serialPort = SerialPortHelper.SetupSerialPortWithWorkaround(portName);
            _sehoDevice.UsbDeviceConnect(channelNo, serialPort, serialPort.BaseStream, portName);
            _readThread = new Thread(ReadLoop) { IsBackground = true, Name = "Seho " + portName };
            _readThread.Start(serialPort);
            Send(PacketUtils.SetChanelCommand(channelNo));
            if (SehoSerialPortDeviceChanged != null) SehoSerialPortDeviceChanged(this, new SehoSerialPortDeviceChangedEventArgs(_sehoDevice.DeviceStatus));
        }

        public void Close()
        {
            if (_sehoDevice.SerialPort == null) return;
            _sehoDevice.UsbDeviceDisconnect();
            _readThread.Join(1000);
            if (SehoSerialPortDeviceChanged != null) SehoSerialPortDeviceChanged(this, new SehoSerialPortDeviceChangedEventArgs(_sehoDevice.DeviceStatus));
        }

        public void Send(string command)
        {
            lock (_sehoDevice)
            {
                _sehoDevice.SerialPort.Write(command + PACKET_END);
            }
        }

        private void ReadLoop(object state)
        {
            SerialPort serialPort = (SerialPort)state;
            StringBuilder received = new StringBuilder();
            while (serialPort == _sehoDevice.SerialPort)
            {
                string text;
                try
                {
                    text = serialPort.BytesToRead > 0 ? serialPort.ReadExisting() : string.Empty;
                }
                catch (Exception)
                {
                    // the port went away (unplugged or closed)
                    break;
                }
                if (text.Length == 0)
                {
                    Thread.Sleep(20);
                    continue;
                }
                received.Append(text);
                string all = received.ToString();
                int end;
                while ((end = all.IndexOf(PACKET_END, StringComparison.Ordinal)) >= 0)
                {
                    Process(PacketUtils.GetReceivePacket(PacketUtils.FormatPacketContent(all.Substring(0, end))));
                    all = all.Substring(end + PACKET_END.Length);
                }
                received.Clear().Append(all);
            }
        }

        private void Process(ReceivePacket packet)
        {
            if (packet == null || !_sehoDevice.SerialPortReceiveIsNeedProcess) return;
            switch (packet.ReceivePacketType)
            {
                case ReceivePacketType.Login:
                    Send(PacketUtils.GetReplyLoginSuccessCommand(packet.StudentNo));
                    break;
                case ReceivePacketType.Logout:
                    Send(PacketUtils.GetReplyLogoutSuccessCommand(packet.StudentNo));
                    break;
                case ReceivePacketType.ReplyGetChannel:
                    _sehoDevice.ChannelNo = packet.ChannelNo;
                    break;
            }
            if (PacketReceived != null) PacketReceived(packet);
        }
    }
}
