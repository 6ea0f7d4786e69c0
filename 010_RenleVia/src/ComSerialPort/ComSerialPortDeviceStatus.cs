namespace RenleVia.ComSerialPort
{
	public enum ComSerialPortDeviceStatus
	{
		/// <summary>
		/// DeviceDisConnect is 0, so a default status reads as disconnected.
		/// </summary>
		DeviceDisConnect,
		DeviceConnected,
		/// <summary>
		/// The device classes name the same two states in their own words (Seho and Wacom:
		/// Connected/Disconnected, Pendo: Plug/UnPlug, PendoAp: Connect/Disconnect, PendoApV2:
		/// UsbConnected/UsbDisconnected); each name stands for one of them. A port opened again
		/// after a loss, and a port lost through an error, are states of their own.
		/// </summary>
		Connected = DeviceConnected,
		Plug = DeviceConnected,
		Connect = DeviceConnected,
		UsbConnected = DeviceConnected,
		Disconnected = DeviceDisConnect,
		UnPlug = DeviceDisConnect,
		Disconnect = DeviceDisConnect,
		UsbDisconnected = DeviceDisConnect,
		Reconnected = 2,
		ErrorDisconnected = 3
	}
}
