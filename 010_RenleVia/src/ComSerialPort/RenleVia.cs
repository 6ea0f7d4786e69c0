/*
 * Models the packets exchanged with a serial device and the state of a device connection. Packet
 * holds a content string and a direction, and ReceivePacket and SendPacket fix that direction in
 * their constructors while adding student number, data and type fields. PacketConstants holds the
 * reply markers and short type codes, and PacketUtils exposes static builders and checks over
 * those strings. SehoDevice keeps a port, its internal stream and its data-received handler
 * together, the same three values that SerialPortHelper's Dispose and SafeDisconnect take.
 */
namespace RenleVia.ComSerialPort
{
	// Packet
	public class Packet
	{
		private string _content;
		private PacketDirection _packetDirection;
		/// <summary>
		/// Being private, this constructor is not reachable from subclasses or callers, so every
		/// packet is built through the constructor that takes a direction and content.
		/// </summary>
		private Packet() {}
		public Packet(global::RenleVia.ComSerialPort.PacketDirection packetDirection, string content) {}
		public string Content {get;set;}
		public global::RenleVia.ComSerialPort.PacketDirection PacketDirection {get;set;}
	}
	// PacketConstants
	public class PacketConstants
	{
		/// <summary>
		/// The reply markers are text rather than the two-digit codes below, and REPLY_GET_CHANNEL
		/// is the only one that ends in a colon.
		/// </summary>
		public const string REPLY_OK = "OK";
		public const string REPLY_ERROR = "ERR";
		public const string REPLY_GET_CHANNEL = "CH:";
		public const string RECEIVE_PACKET_TYPE_LOGIN = "01";
		public const string RECEIVE_PACKET_TYPE_ANSWER = "02";
		public const string RECEIVE_PACKET_TYPE_SET_POINT = "03";
		public const string RECEIVE_PACKET_TYPE_GRAB_ANSWER = "04";
		/// <summary>
		/// Send codes reuse receive code values, and SEND_PACKET_TYPE_REPLY_LOGIN_SUCCESS and
		/// SEND_PACKET_TYPE_REPLY_LOGOUT_SUCCESS are both "01", so a sent type code alone cannot
		/// tell these two replies apart.
		/// </summary>
		public const string SEND_PACKET_TYPE_REPLY_LOGIN_SUCCESS = "01";
		public const string SEND_PACKET_TYPE_REPLY_LOGIN_FAIL = "06";
		public const string SEND_PACKET_TYPE_REPLY_LOGOUT_SUCCESS = "01";
		public const string SEND_PACKET_TYPE_SET_ANSWER_TYPE = "02";
		public const string SEND_PACKET_TYPE_SET_POINT_TYPE = "03";
		public const string SEND_PACKET_TYPE_GET_SET_CHANNEL = "04";
		/// <summary>
		/// These data values are single characters, "1" and "0", unlike the two-character type
		/// codes above.
		/// </summary>
		public const string DATA_LOGIN = "1";
		public const string DATA_LOGOUT = "0";
		public PacketConstants() {}
	}
	// PacketUtils
	public class PacketUtils
	{
		public static string GetChanelCommand() { return null; }
		public static string SetChanelCommand(int chanelNo) { return null; }
		public static string GetReplyLoginSuccessCommand(string studentNo) { return null; }
		public static string GetReplyLoginFailCommand(string studentNo) { return null; }
		public static string GetReplyLogoutSuccessCommand(string studentNo) { return null; }
		public static int GetChanelNo(string chanel) { return 0; }
		public static string GetSetAnswerCommand(string studentNo, global::RenleVia.Bean.AnswerType answerType) { return null; }
		public static bool IsReplyOk(string content) { return true; }
		public static bool IsReplyError(string content) { return true; }
		public static bool IsReplyGetChannel(string content) { return true; }
		public static string FormatPacketContent(string content) { return null; }
	}
	// ReceivePacket
	public class ReceivePacket : global::RenleVia.ComSerialPort.Packet
	{
		private global::RenleVia.ComSerialPort.ReceivePacketType _receivePacketType;
		private string _time;
		private string _studentNo;
		private string _data;
		/// <summary>
		/// Refers to the SendPacket that this received packet is linked to as its reply.
		/// </summary>
		private global::RenleVia.ComSerialPort.SendPacket _replyOriginalSendPacket;
		private int _channelNo;
		/// <summary>
		/// Passes PacketDirection.Receive to the base constructor, so a ReceivePacket's direction
		/// starts out as Receive.
		/// </summary>
		public ReceivePacket(string receiveContent) : base(global::RenleVia.ComSerialPort.PacketDirection.Receive, receiveContent) {}
		public global::RenleVia.ComSerialPort.ReceivePacketType ReceivePacketType {get;set;}
		public string Time {get;set;}
		public string StudentNo {get;set;}
		public string Data {get;set;}
		public global::RenleVia.ComSerialPort.SendPacket ReplyOriginalSendPacket {get;set;}
		public int ChannelNo {get;set;}
		public override string ToString() { return null; }
	}
	// SehoDevice
	public class SehoDevice
	{
		private System.IO.Ports.SerialPort _serialPort;
		private System.IO.Stream _internalSerialStream;
		/// <summary>
		/// Stored with the port and stream because SerialPortHelper's Dispose and SafeDisconnect
		/// take this handler along with those two values.
		/// </summary>
		private System.IO.Ports.SerialDataReceivedEventHandler _serialDataReceivedHandler;
		private string _serialPortName;
		private global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus _deviceStatus;
		private bool _serialPortReceiveIsNeedProcess;
		private int _channelNo;
		/// <summary>
		/// Kept as a separate field from _channelNo, so the two channel numbers can hold different
		/// values.
		/// </summary>
		private int _lastSetChannelNo;
		public System.IO.Ports.SerialPort SerialPort {get;set;}
		public System.IO.Stream InternalSerialStream {get;set;}
		public System.IO.Ports.SerialDataReceivedEventHandler SerialDataReceivedHandler {get;set;}
		public string SerialPortName {get;set;}
		public global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus DeviceStatus {get;set;}
		public bool SerialPortReceiveIsNeedProcess {get;set;}
		public int ChannelNo {get;set;}
		public int LastSetChannelNo {get;set;}
		/// <summary>
		/// This overload also takes a data-received handler, and the overload below takes the same
		/// values without one.
		/// </summary>
		public void UsbDeviceConnect(int channelNo, System.IO.Ports.SerialPort serialPort, System.IO.Stream internalSerialStream, string serialPortName, System.IO.Ports.SerialDataReceivedEventHandler handler) {}
		public void UsbDeviceConnect(int channelNo, System.IO.Ports.SerialPort serialPort, System.IO.Stream internalSerialStream, string serialPortName) {}
		public void UsbDeviceDisconnect() {}
	}
	// SendPacket
	public class SendPacket : global::RenleVia.ComSerialPort.Packet
	{
		private global::RenleVia.ComSerialPort.SendPacketType _sendPacketType;
		private string _studentNo;
		private string _data;
		/// <summary>
		/// Held as an int, so it counts whole sends of this packet.
		/// </summary>
		private int _sendCount;
		/// <summary>
		/// Passes PacketDirection.Send to the base constructor, so a SendPacket's direction starts
		/// out as Send.
		/// </summary>
		public SendPacket(string sendContent) : base(global::RenleVia.ComSerialPort.PacketDirection.Send, sendContent) {}
		public global::RenleVia.ComSerialPort.SendPacketType SendPacketType {get;set;}
		public string StudentNo {get;set;}
		public string Data {get;set;}
		public int SendCount {get;set;}
		public override string ToString() { return null; }
	}
	// SerialPortHelper
	public class SerialPortHelper
	{
		public static void SetupSerialPortWithWorkaround(string portName) {}
		/// <summary>
		/// The disposing flag follows the usual .NET dispose pattern, where true marks a call from
		/// explicit disposal rather than from a finalizer.
		/// </summary>
		public static void Dispose(System.IO.Ports.SerialPort port, System.IO.Stream internalSerialStream, System.IO.Ports.SerialDataReceivedEventHandler handler, bool disposing) {}
		public static void SafeDisconnect(System.IO.Ports.SerialPort port, System.IO.Stream internalSerialStream, System.IO.Ports.SerialDataReceivedEventHandler handler) {}
		/// <summary>
		/// Private and given only the internal stream, so it can be called only from inside
		/// SerialPortHelper.
		/// </summary>
		private static void ShutdownEventLoopHandler(System.IO.Stream internalSerialStream) {}
	}
}
