namespace RenleVia.ComSerialPort
{
	// Packet
	public class Packet
	{
		private string _content;
		private PacketDirection _packetDirection;
		/// <summary>
		/// Hidden so that every packet is created with a direction. Each subclass passes a fixed
		/// one: ReceivePacket always Receive, SendPacket always Send.
		/// </summary>
		private Packet() {}
		public Packet(global::RenleVia.ComSerialPort.PacketDirection packetDirection, string content) {}
		public string Content {get;set;}
		public global::RenleVia.ComSerialPort.PacketDirection PacketDirection {get;set;}
	}
	// PacketConstants
	public class PacketConstants
	{
		public const string REPLY_OK = "OK";
		public const string REPLY_ERROR = "ERR";
		public const string REPLY_GET_CHANNEL = "CH:";
		public const string RECEIVE_PACKET_TYPE_LOGIN = "01";
		public const string RECEIVE_PACKET_TYPE_ANSWER = "02";
		public const string RECEIVE_PACKET_TYPE_SET_POINT = "03";
		public const string RECEIVE_PACKET_TYPE_GRAB_ANSWER = "04";
		/// <summary>
		/// Send and receive codes overlap. "01" is both the login and logout success reply and also
		/// the received login type. A code only has meaning together with the packet direction.
		/// </summary>
		public const string SEND_PACKET_TYPE_REPLY_LOGIN_SUCCESS = "01";
		public const string SEND_PACKET_TYPE_REPLY_LOGIN_FAIL = "06";
		public const string SEND_PACKET_TYPE_REPLY_LOGOUT_SUCCESS = "01";
		public const string SEND_PACKET_TYPE_SET_ANSWER_TYPE = "02";
		public const string SEND_PACKET_TYPE_SET_POINT_TYPE = "03";
		public const string SEND_PACKET_TYPE_GET_SET_CHANNEL = "04";
		/// <summary>
		/// No receive type is defined for logout, so these data values are the only constants that
		/// separate login from logout.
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
		private global::RenleVia.ComSerialPort.SendPacket _replyOriginalSendPacket;
		private int _channelNo;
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
		private System.IO.Ports.SerialDataReceivedEventHandler _serialDataReceivedHandler;
		private string _serialPortName;
		private global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus _deviceStatus;
		private bool _serialPortReceiveIsNeedProcess;
		private int _channelNo;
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
		/// Only this overload receives a data-received handler. The other leaves
		/// SerialDataReceivedHandler as it was.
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
		private int _sendCount;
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
		public static void Dispose(System.IO.Ports.SerialPort port, System.IO.Stream internalSerialStream, System.IO.Ports.SerialDataReceivedEventHandler handler, bool disposing) {}
		public static void SafeDisconnect(System.IO.Ports.SerialPort port, System.IO.Stream internalSerialStream, System.IO.Ports.SerialDataReceivedEventHandler handler) {}
		private static void ShutdownEventLoopHandler(System.IO.Stream internalSerialStream) {}
	}
}

namespace RenleVia.Controls
{
	// ControlExtensions
	public static class ControlExtensions
	{
		/// <summary>
		/// Windows Forms controls may only be touched from the thread that created them. Actions
		/// from serial-port callbacks have to reach the control that way.
		/// </summary>
		public static void InvokeOnUiThreadIfRequired(this System.Windows.Forms.Control control, System.Action action) {}
	}
}

namespace RenleVia
{
	// DumpMaker
	class DumpMaker
	{
		/// <summary>
		/// Starting as empty strings rather than null lets the crash path use them before they are
		/// set.
		/// </summary>
		private static string _oSVersion = string.Empty;
		private static string _deviceId = string.Empty;
		private static string _appVersion = string.Empty;
		/// <summary>
		/// MINIDUMP_EXCEPTION_INFORMATION.ThreadId needs the native Win32 thread id. A managed
		/// thread id is a different number and cannot be used there.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", EntryPoint = "GetCurrentThreadId")]
		private static extern uint GetCurrentThreadId();
		[System.Runtime.InteropServices.DllImport("Dbghelp.dll", EntryPoint = "MiniDumpWriteDump")]
		private static extern bool MiniDumpWriteDump(System.IntPtr hProcess, uint ProcessId, System.IntPtr hFile, int DumpType, ref global::RenleVia.DumpMaker.MINIDUMP_EXCEPTION_INFORMATION ExceptionParam, System.IntPtr UserStreamParam, System.IntPtr CallbackParam);
		/// <summary>
		/// Covers exceptions on non-UI threads. The runtime ends the process once this handler
		/// returns, so any dump has to be written before it returns.
		/// </summary>
		public static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e) {}
		/// <summary>
		/// Covers exceptions raised on the Windows Forms UI thread, which
		/// Application.ThreadException reports instead of the AppDomain event.
		/// </summary>
		public static void ApplicationThread_UnhandledException(object sender, System.Threading.ThreadExceptionEventArgs e) {}
		private static void UnhandledException(bool uiThread, string errorMessage) {}
		private static void CreateMiniDump() {}

		private static class MINIDUMP_TYPE
		{
		}

		/// <summary>
		/// Pack = 4 matches the native layout. On 64-bit this puts ExceptionPointers at offset 4
		/// and ClientPointers at 12, for 16 bytes. Default packing would give offsets 8 and 16 and
		/// 24 bytes, and the native side would read the wrong fields.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
		public struct MINIDUMP_EXCEPTION_INFORMATION
		{
			public uint ThreadId;
			public System.IntPtr ExceptionPointers;
			public int ClientPointers;
		}
	}
}

namespace RenleVia.Event
{
	// BrarezaApDeleteBindMacAddrResultEventArgs
	public class BrarezaApDeleteBindMacAddrResultEventArgs : System.EventArgs
	{
		private int _status;
		private string _message;
		public BrarezaApDeleteBindMacAddrResultEventArgs(int status, string message) {}
		/// <summary>
		/// Protected so only subclasses can build an empty instance. The protected setters keep
		/// values fixed for event consumers once constructed.
		/// </summary>
		protected BrarezaApDeleteBindMacAddrResultEventArgs() {}
		public int Status {get;protected set;}
		public string Message {get;protected set;}
	}
	// BrarezaApDeviceChangedEventArgs
	public class BrarezaApDeviceChangedEventArgs : System.EventArgs
	{
		private global::RenleVia.Bean.ApDeviceType _apDeviceType;
		private global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus _deviceStatus;
		private int _status;
		private string _message;
		private int _apCount;
		public BrarezaApDeviceChangedEventArgs(global::RenleVia.Bean.ApDeviceType apDeviceType, global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus deviceStatus, int status, string message, int apCount) {}
		protected BrarezaApDeviceChangedEventArgs() {}
		public global::RenleVia.Bean.ApDeviceType ApDeviceType {get;protected set;}
		public global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus DeviceStatus {get;protected set;}
		public int Status {get;protected set;}
		public string Message {get;protected set;}
		public int ApCount {get;protected set;}
	}
}
