/*
 * Two-state switch for points: Disable is zero, Enable is one.
 */
namespace RenleVia.ComSerialPort
{
	public enum SetPointType
	{
		Disable,
		Enable
	}
}
