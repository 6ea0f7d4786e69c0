using System;
using System.Runtime.InteropServices;

namespace cn.j0
{
    /// <summary>
    /// The half of SIO that reaches the driver: the PComm sio_* functions, and the count
    /// notification that the driver raises on its own thread for the port's ICallbackSIO.
    /// </summary>
    public partial class SIO
    {
        const string DLL_NAME = "PComm.dll";

        delegate void IrqProc(Int32 port);

        // Held in a static field so the delegate the driver calls is never collected.
        static IrqProc cntIrqProc = new IrqProc(OnCntIrq);

        static void OnCntIrq(Int32 port)
        {
            ICallbackSIO callback;
            if (callbackDict.TryGetValue(port, out callback))
                callback.cnt_irq(port);
        }

        /// <summary>
        /// Asks the driver to notify once count bytes wait in the input queue.
        /// </summary>
        public Int32 cnt_irq(Int32 count) { return sio_cnt_irq(port, cntIrqProc, count); }

        /// <summary>
        /// Returns the bytes moved, or a negative PComm error.
        /// </summary>
        public unsafe Int32 read(byte[] buf, Int32 offset, Int32 count) { fixed (byte* p = buf) return sio_read(port, p + offset, count); }
        public unsafe Int32 write(byte[] buf, Int32 offset, Int32 count) { fixed (byte* p = buf) return sio_write(port, p + offset, count); }

        [DllImport(DLL_NAME)] static extern Int32 sio_ioctl(Int32 port, Int32 baud, Int32 mode);
        [DllImport(DLL_NAME)] static extern Int32 sio_getch(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_putch(Int32 port, Int32 term);
        [DllImport(DLL_NAME)] static extern unsafe Int32 sio_read(Int32 port, byte* buf, Int32 len);
        [DllImport(DLL_NAME)] static extern unsafe Int32 sio_write(Int32 port, byte* buf, Int32 len);
        [DllImport(DLL_NAME)] static extern Int32 sio_flush(Int32 port, Int32 func);
        [DllImport(DLL_NAME)] static extern Int32 sio_iqueue(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_oqueue(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_lstatus(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_lctrl(Int32 port, Int32 mode);
        [DllImport(DLL_NAME)] static extern Int32 sio_cnt_irq(Int32 port, IrqProc func, Int32 count);
        // The form that cnt_irq_clear calls, with no function.
        [DllImport(DLL_NAME)] static extern unsafe Int32 sio_cnt_irq(Int32 port, nint func, Int32* count);
        [DllImport(DLL_NAME)] static extern Int32 sio_break(Int32 port, Int32 time);
        [DllImport(DLL_NAME)] static extern Int32 sio_break_ex(Int32 port, Int32 time);
        [DllImport(DLL_NAME)] static extern Int32 sio_flowctrl(Int32 port, Int32 mode);
        [DllImport(DLL_NAME)] static extern Int32 sio_Tx_hold(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_close(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_open(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_getbaud(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_getmode(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_getflow(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_DTR(Int32 port, Int32 mode);
        [DllImport(DLL_NAME)] static extern Int32 sio_RTS(Int32 port, Int32 mode);
        [DllImport(DLL_NAME)] static extern Int32 sio_baud(Int32 port, Int32 speed);
        [DllImport(DLL_NAME)] static extern Int32 sio_data_status(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_TxLowWater(Int32 port, Int32 size);
        [DllImport(DLL_NAME)] static extern Int32 sio_AbortWrite(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_SetWriteTimeouts(Int32 port, UInt32 total);
        [DllImport(DLL_NAME)] static extern Int32 sio_SetReadTimeouts(Int32 port, UInt32 total, UInt32 interval);
        [DllImport(DLL_NAME)] static extern Int32 sio_AbortRead(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_ActXoff(Int32 port);
        [DllImport(DLL_NAME)] static extern Int32 sio_ActXon(Int32 port);
    }
}
