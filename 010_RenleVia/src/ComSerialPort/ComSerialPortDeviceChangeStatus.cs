/*
 * The two changes a serial port device reports: it arrives, or its removal completes.
 */
namespace RenleVia.ComSerialPort
{
	public enum ComSerialPortDeviceChangeStatus
	{
		DeviceArrival,
		DeviceRemoveComplete
	}
}
