/*
 * Defines a per-port wrapper whose methods each forward to a matching sio_ call with the stored
 * port number, plus a callback interface and one implementation of it. Constructing an SIO records
 * its callback in a static dictionary keyed by port number and shared by all instances.
 * InternalCallbackSIO holds a SerialPort and, on cnt_irq, invokes every handler in that
 * SerialPort's DataReceived list. Its other callbacks do nothing and return 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using cn.j0;

namespace cn.j0
{
    public interface ICallbackSIO
    {
        int cnt_irq(int port);
        int modem_irq(int port);
        int break_irq(int port);
        int Tx_empty_irq(int port);
        int term_irq(int port);
    }

    // 串口超时时间
    public class Timeouts
    {
        public UInt32 TotalTimeouts;        // 串口读写总超时时间
        public UInt32 IntervalTimeouts;    //读串口两个字符之间无响应超时时间          
    }

    public partial class SIO
    {
        /// <summary>
        /// Static, so there is one entry per port number across all SIO objects, and a later SIO
        /// for the same port replaces the earlier callback.
        /// </summary>
        public static Dictionary<Int32, ICallbackSIO> callbackDict = new Dictionary<Int32, ICallbackSIO>();
    
        private Int32 port;
        
        public SIO(Int32 port, ICallbackSIO callback)
        {
            this.port = port;

            // Overwrites instead of calling Add, because Dictionary.Add throws on a duplicate key.
            if (callbackDict.ContainsKey(port))
            {
                callbackDict[port] = callback;
            }

            else
            {
                callbackDict.Add(port, callback);
            }
        }
 
        public Int32 ioctl(Int32 baud, Int32 mode) { return sio_ioctl(port, baud, mode); }
        public Int32 getch() { return sio_getch(port); }
        public Int32 putch(Int32 term) { return sio_putch(port, term); }
        public Int32 flush(Int32 func) { return sio_flush(port, func); }
        public Int32 iqueue() { return sio_iqueue(port); }
        public Int32 oqueue() { return sio_oqueue(port); }
        public Int32 lstatus() { return sio_lstatus(port); }

        public Int32 lctrl(Int32 mode) { return sio_lctrl(port, mode); }

        /// <summary>
        /// Passes 0 and a null int pointer with the port. SerialPort calls this on Close and when
        /// enabling notifications fails in Open.
        /// </summary>
        public unsafe void cnt_irq_clear() { sio_cnt_irq(port, 0, (int*)0); }

        public Int32 break_nl(Int32 time) { return sio_break(port, time); }
        public Int32 break_ex(Int32 time) { return sio_break_ex(port, time); }
        public Int32 flowctrl(Int32 mode) { return sio_flowctrl(port, mode); }
        public Int32 Tx_hold() { return sio_Tx_hold(port); }

        // === 埠控制函數 ====
        public Int32 close() { return sio_close(port); }
        public Int32 open() { return sio_open(port); }
        public Int32 getbaud() { return sio_getbaud(port); }
        public Int32 getmode() { return sio_getmode(port); }
        public Int32 getflow() { return sio_getflow(port); }
        public Int32 DTR(Int32 mode) { return sio_DTR(port, mode); }
        public Int32 RTS(Int32 mode) { return sio_RTS(port, mode); }
        public Int32 baud(Int32 speed) { return sio_baud(port, speed); }
        // ==================
        public Int32 data_status() { return sio_data_status(port); }
        public Int32 TxLowWater(Int32 size) { return sio_TxLowWater(port, size); }


        public Int32 AbortWrite() { return sio_AbortWrite(port); }
        /// <summary>
        /// Only TotalTimeouts is passed, so IntervalTimeouts has no effect on writes.
        /// </summary>
        public Int32 SetWriteTimeouts(Timeouts timeouts) { return sio_SetWriteTimeouts(port, timeouts.TotalTimeouts); }
        /// <summary>
        /// Both fields go to the read call, total first and then interval.
        /// </summary>
        public Int32 SetReadTimeouts(Timeouts timeouts) { return sio_SetReadTimeouts(port, timeouts.TotalTimeouts, timeouts.IntervalTimeouts); }
        public Int32 AbortRead() { return sio_AbortRead(port); }
        public Int32 ActXoff() { return sio_ActXoff(port); }
        public Int32 ActXon() { return sio_ActXon(port); }
    }

    /// <summary>
    /// Bridges SIO callbacks to one SerialPort's handler list. All members are virtual, so a
    /// subclass can override any of them.
    /// </summary>
    internal class InternalCallbackSIO : ICallbackSIO
    {
        SerialPort _serialPort;

        public InternalCallbackSIO(SerialPort serialPort)
        {
            _serialPort = serialPort;
        }

        public virtual int cnt_irq(int port)
        {
            // The guard is needed because a do-while runs its body before testing, and the first
            // pass would otherwise index an empty list.
            if (_serialPort._DataReceivedEventHandlerList.Count > 0)
            {
                Int32 i = 0;               
                do
                {                   
                    // Each handler gets the SerialPort as sender and a fresh args object carrying
                    // the port number.
                    _serialPort._DataReceivedEventHandlerList[i](_serialPort,new SerialDataReceivedEventArgs(port));
                    // Count is re-read on each pass. A handler added during dispatch is also
                    // called, and a handler that removes itself shifts the list so the next one is
                    // skipped.
                    i++;               
                }  while(i < _serialPort._DataReceivedEventHandlerList.Count);
                   
            }

            return 0;
        }

        public virtual int modem_irq(int port)
        {
            // Modem, break, Tx-empty and term events are accepted and answered with 0.
            return 0;
        }

        public virtual int break_irq(int port)
        {
            return 0;
        }

        public virtual int Tx_empty_irq(int port)
        {
            return 0;
        }

        public virtual int term_irq(int port)
        {
            return 0;
        }
    }
}
