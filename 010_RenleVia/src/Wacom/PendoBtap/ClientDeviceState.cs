/*
 * A client device is offline, online, or in ApMode.
 */
namespace RenleVia.Wacom.PendoBtap
{
	public enum ClientDeviceState
	{
		Offline,
		Online,
		ApMode
	}
}
