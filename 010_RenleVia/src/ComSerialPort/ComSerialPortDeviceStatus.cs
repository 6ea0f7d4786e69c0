namespace RenleVia.ComSerialPort
{
	public enum ComSerialPortDeviceStatus
	{
		/// <summary>
		/// DeviceDisConnect is 0, so a default status reads as disconnected.
		/// </summary>
		DeviceDisConnect,
		DeviceConnected,
		// The names the answer devices use for the same two states.
		Connect = DeviceConnected,
		Disconnect = DeviceDisConnect,
		UsbConnected = DeviceConnected,
		UsbDisconnected = DeviceDisConnect
	}
}
