namespace RenleVia.ComSerialPort
{
	public enum ComSerialPortDeviceStatus
	{
		/// <summary>
		/// DeviceDisConnect is 0, so a default status reads as disconnected.
		/// </summary>
		DeviceDisConnect,
		DeviceConnected
	}
}
