namespace RenleVia.Event
{
	// BrarezaApDeviceChangedEventArgs
	public class BrarezaApDeviceChangedEventArgs : System.EventArgs
	{
		private global::RenleVia.Bean.ApDeviceType _apDeviceType;
		private global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus _deviceStatus;
		private int _status;
		private string _message;
		private int _apCount;
		public BrarezaApDeviceChangedEventArgs(global::RenleVia.Bean.ApDeviceType apDeviceType, global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus deviceStatus, int status, string message, int apCount)
		{
			ApDeviceType = apDeviceType;
			DeviceStatus = deviceStatus;
			Status = status;
			Message = message;
			ApCount = apCount;
		}
		protected BrarezaApDeviceChangedEventArgs() {}
		public global::RenleVia.Bean.ApDeviceType ApDeviceType {get;protected set;}
		public global::RenleVia.ComSerialPort.ComSerialPortDeviceStatus DeviceStatus {get;protected set;}
		public int Status {get;protected set;}
		public string Message {get;protected set;}
		public int ApCount {get;protected set;}
	}
}
