/*
 * Declares P/Invoke bindings to the native J0Note.dll for a USB dongle and a paired note device,
 * plus two managed wrappers that turn unmanaged buffers into managed values. Callers get an IntPtr
 * handle from CreateJ0DongleObject, pass it to every other call, and release it with
 * DestoryJ0DongleObject. Request and Query calls return only a bool, while Get calls return plain
 * numbers or a BLE_STATUS, or fill caller buffers. Each wrapper allocates HGlobal memory, lets the
 * native call fill it, marshals the contents, frees it, and returns the native result unchanged.
 */
using System;
using System.Runtime.InteropServices;


namespace J0NoteNet
{
    /// <summary>
    /// The int underlying type matches the value GetJ0DongleStatus returns, so native codes convert
    /// directly; -1 is the only negative member, and a code not listed here still converts, as an
    /// unnamed enum value.
    /// </summary>
    public enum BLE_STATUS : int
    {
        /// <summary>
        /// BLE 未知
        /// </summary>
        BLE_UNKNOW = -1,
        /// <summary>
        /// BLE 待机
        /// </summary>
        BLE_STANDBY = 0,
        /// <summary>
        /// BLE 扫描
        /// </summary>
        BLE_SCANNING = 1,
        /// <summary>
        /// BLE 连接
        /// </summary>
        BLE_CONNECTING = 2,
        /// <summary>
        /// BLE 已连接
        /// </summary>
        BLE_CONNECTED = 3,
        /// <summary>
        /// BLE 主动断连
        /// </summary>
        BLE_ACTIVE_DISCONNECT = 4,
        /// <summary>
        /// BLE 回连
        /// </summary>
        BLE_RECONNECTING = 5,
        /// <summary>
        /// BLE 链接断开
        /// </summary>
        BLE_LINK_BREAKOUT = 6,
        /// <summary>
        /// BLE DFU 启动
        /// </summary>
        BLE_DFU_START = 7,
    }

    /// <summary>
    /// Read from native memory by PtrToStructure in declaration order; with five 4-byte uint fields
    /// and the default sequential layout it takes 20 bytes, which GetJ0NotePoints uses as its
    /// stride.
    /// </summary>
    public struct J0NOTE_POINT
    {
        public uint ID; // 每次落笔是唯一的ID，
        public uint Key; // 状态
        public uint X; // 坐标
        public uint Y;
        public uint P;// 压力

    };


    public class J0NoteNetApi
    {

        /// <summary>
        /// Every extern below binds to this library name, so the process must be able to load it;
        /// it is loaded on the first call, not when the class is touched.
        /// </summary>
        private const string DLL_NAME = "J0Note.dll";
        /// <summary>
        /// The vid and pid defaults are forwarded as given when a caller omits them; SetLastError
        /// lets Marshal.GetLastWin32Error be read after each of these calls.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern IntPtr CreateJ0DongleObject(ushort vid = 0x0483, ushort pid = 0x5001);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool DestoryJ0DongleObject(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleStatusMode(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleScann(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleConnectNote(IntPtr handle, uint num);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleDisconectNote(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleVersion(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0DongleInterruptScann(IntPtr handle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0NoteStatus(IntPtr handle);

        /// <summary>
        /// The name is marshaled as a null-terminated ANSI copy that lives only for the duration of
        /// the call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0NoteSetName(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string name);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
        public static extern bool RequestJ0NoteVersion(IntPtr handle);

        /// <summary>
        /// This overload and the two below bind to one native entry point and differ only in how
        /// many out parameters they declare; this one takes a caller-owned name buffer, which the
        /// wrapper below supplies.
        /// </summary>
        [DllImport(DLL_NAME,SetLastError = true,CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool QueryJ0DongleScanResult(IntPtr handle, out UInt32 num, out UInt32 id, out UInt32 rssi, out bool match, IntPtr name);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool QueryJ0DongleScanResult(IntPtr handle, out UInt32 num, out UInt32 id, out UInt32 rssi, out bool match);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool QueryJ0DongleScanResult( IntPtr handle,out UInt32 num, out UInt32 id);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool QueryJ0Note(IntPtr handle);

        /// <summary>
        /// This overload hides the unmanaged name buffer from callers and returns the native result
        /// unchanged. The name is read even when the call returns false (then it is empty).
        /// </summary>
        public static bool QueryJ0DongleScanResult(IntPtr handle, out UInt32 num, out UInt32 id, out UInt32 rssi, out bool match,out string name)
        {
            // The 256-byte unmanaged buffer receives the name from the native call and is read
            // back as an ANSI string before it is released; it starts empty, as a call that finds
            // nothing leaves it as it is.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            Marshal.WriteByte(intPtr, 0);
            // Only the pointer is passed, not the 256-byte capacity, so the native side alone
            // decides how many bytes it writes.
            bool ret =  QueryJ0DongleScanResult(handle, out num, out id, out rssi, out match,intPtr);
            name = Marshal.PtrToStringAnsi(intPtr);
            Marshal.FreeHGlobal(intPtr);
            return ret;
        }


        /// <summary>
        /// The native int is cast to BLE_STATUS without any range check.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern BLE_STATUS GetJ0DongleStatus(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0DongleMode(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0DongleBLEVersion( IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0DongleMCUVersion(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteStatus(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteBattery(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NotePages(IntPtr handle);

        /// <summary>
        /// Unlike the ANSI scan-result name, this name is marshaled as wide characters; size
        /// travels separately from the StringBuilder, so the caller sets both.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteSetName(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder name, UInt32 size);

        /// <summary>
        /// Raw form used by the wrapper below: pointsHandle must point to room for size points, and
        /// size is passed by reference and read back by the wrapper as the number of points to
        /// copy.
        /// </summary>
        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool GetJ0NotePoints(IntPtr handle, IntPtr pointsHandle, ref UInt32 size);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteError(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteHWVersion(IntPtr handle);

        [DllImport(DLL_NAME, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 GetJ0NoteSWVersion(IntPtr handle);



        /// <summary>
        /// On entry size is the capacity in points, e.g. size 10 allocates 10 × 20 = 200 bytes.
        /// After the native call size is the count to copy; points stays null when it comes back 0,
        /// and the native bool is returned either way.
        /// </summary>
        public static bool GetJ0NotePoints(IntPtr handle, out J0NOTE_POINT[] points, ref UInt32 size)
        {
            points = null;
            Type type = typeof(J0NOTE_POINT);
            int lstructsize = Marshal.SizeOf(type);

            // A size of 0 allocates a zero-length block, which is still freed below.
            IntPtr intPtr = Marshal.AllocHGlobal(lstructsize* (int)size);

            bool ret =  GetJ0NotePoints(handle, intPtr, ref size);
            if (size> 0)
            {
                points = new J0NOTE_POINT[size];
                // Addresses are stepped as 64-bit integers so the offset arithmetic works the same
                // in 32- and 64-bit processes; element i starts 20 × i bytes past the buffer
                // start.
                long lintptr = intPtr.ToInt64();
                for (int i = 0; i < points.Length; i++)
                {
                    IntPtr intPtrTmp = new IntPtr(lintptr);
                    points[i] =  (J0NOTE_POINT)Marshal.PtrToStructure(intPtrTmp, type);
                    lintptr += lstructsize;
                }
                    
            }
            // Freeing here is after the loop because each PtrToStructure result is a struct value
            // copied into the managed array.
            Marshal.FreeHGlobal(intPtr);
                return ret;
        }



    }
}
