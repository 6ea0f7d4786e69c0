using System;
using System.Runtime.InteropServices;

namespace RenleVia
{
    /// <summary>
    /// WM_DEVICECHANGE的设备接口信息; dbcc_name形如 \\?\USB#VID_2047&amp;PID_03E0#...#{guid}
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEV_BROADCAST_DEVICEINTERFACE
    {
        public int dbcc_size;
        public int dbcc_devicetype;
        public int dbcc_reserved;
        public Guid dbcc_classguid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string dbcc_name;
    }
}
