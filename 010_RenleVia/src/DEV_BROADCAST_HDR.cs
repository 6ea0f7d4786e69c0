/*
 * Mirrors the Win32 device broadcast header: size, device type, then a reserved field.
 */
namespace RenleVia
{
	public struct DEV_BROADCAST_HDR
	{
		
		public uint dbch_Size;
		
		public uint dbch_DeviceType;
		
		public uint dbch_Reserved;
	}
}
