/*
 * Implements a serial-port object on top of the SIO wrapper. While the port is closed, settings
 * live only in fields. Open pushes them to the device in order: open, ioctl with baud index and
 * mode word, flow control, DTR, RTS unless hardware flow is on, write timeout, then receive
 * notifications. It closes again on the first nonzero result. While open, setters apply changes
 * through SIO at once, and the Parity and StopBits getters read the live mode word. Received-data
 * notifications reach the public handler list through InternalCallbackSIO.
 */
using System;
using System.Collections.Generic;

namespace cn.j0
{
    /// <summary>
    /// Carries only the port number parsed from the port name.
    /// </summary>
    public class SerialDataReceivedEventArgs : EventArgs
    {
        private Int32 _port;

        public SerialDataReceivedEventArgs(Int32 port)
        {
            _port = port;
        }

        public Int32 port
        {
            get { return _port; }
        }
    }

    public delegate void SerialDataReceivedEventHandler(Object sender, SerialDataReceivedEventArgs e);

    public partial class SerialPort
    {
        #region SerialPort输入输出参数字段
        private BaudRate _BaudRate;
        private DataBits _DataBits;
        private Parity _Parity;
        private StopBits _StopBits;
        private Int32 _ReceivedBytesThreshold;
        private bool _DtrEnable;
        private bool _RtsEnable;
        private bool _HardwareFlowControl;
        private bool _SoftwareFlowControl;
        private Int32 _WriteTimeout;
        private bool _IsOpen;

        private string _PortName;

        #endregion

        #region 内部SIO实例
        private SIO sio;
        #endregion

        #region ======================SerialPort内部事件处理系统==============================
        /// <summary>
        /// Public so InternalCallbackSIO can invoke the handlers directly. The DataReceived event
        /// adds to and removes from this list.
        /// </summary>
        public List<SerialDataReceivedEventHandler> _DataReceivedEventHandlerList;

        #region  SerialPort的构造函数
        public SerialPort(string portName)
        {
            // The port number is everything after the first three characters, so "COM3" gives 3. A
            // shorter name or non-digits there make Substring or Int32.Parse throw before any
            // callback is registered.
            Int32 port = Int32.Parse(portName.Substring(3));

            // Registers this object's callback in SIO's static dictionary, replacing any earlier
            // one for the same number.
            sio = new SIO(port, new InternalCallbackSIO(this));

            _PortName = portName;

            // The defaults give baud index 12 and a mode word of 3 | 0 | 0 = 3, with no flow
            // control.
            _BaudRate = cn.j0.BaudRate.BR9600;
            _DataBits = DataBits.Bit8;
            _Parity = Parity.None;
            _StopBits = StopBits.One;
            _ReceivedBytesThreshold = 1;
            _DtrEnable = false;
            _RtsEnable = false;
            _IsOpen = false;
            _HardwareFlowControl = false;
            _SoftwareFlowControl = false;
            _WriteTimeout = 0;

            _DataReceivedEventHandlerList = new List<SerialDataReceivedEventHandler>();
        }
        #endregion
     
        # endregion
     
        #region SerialPort的属性
        public string PortName
        {
            get { return _PortName; }            
        }

        /// <summary>
        /// Write-only. The int is converted to an enum index before it is stored or applied.
        /// </summary>
        public Int32 BaudRate
        {
            set { _set_BaudRate(_get_BR_Index(value)); }
        }

        public Parity Parity
        {
            get
            {
                // When open, the live mode word is masked with 56. For example, mode 27 (Bit8 3 |
                // Even 24) gives 24, which is Even.
                if (_IsOpen)
                    return (Parity)(sio.getmode() & (Int32)(Parity.Even | Parity.Odd | Parity.Mark | Parity.Space));
                return _Parity;
            }
            set { _set_Parity(value); }
        }

        public StopBits StopBits
        {
            get
            {
                // Masks bit 2 only, so the result read from the device is 0 (One) or 4 (Two).
                if (_IsOpen)
                    return (StopBits)(sio.getmode() & (Int32)StopBits.Two);
                return _StopBits;
            }
            set { _set_StopBits(value); }
        }

        public Int32 ReceivedBytesThreshold
        {
            get { return _ReceivedBytesThreshold; }
            set { _ReceivedBytesThreshold = value; }
        }

        public bool DtrEnable
        {
            get { return _DtrEnable; }
            // Sent to the line only while open. The field is always updated, so a later Open
            // applies it.
            set { if (_IsOpen) sio.DTR(Convert.ToInt32(value)); _DtrEnable = value; }
        }

        public bool RtsEnable
        {
            get { return _RtsEnable; }
            set { if (_IsOpen) sio.RTS(Convert.ToInt32(value)); _RtsEnable = value; }
        }

        public Boolean HardwareFlowControl
        {
            get { return _HardwareFlowControl; }
            set { _set_HardwareFlowControl(value); }
        }

        public Boolean SoftwareFlowControl
        {
            get { return _SoftwareFlowControl; }
            set { _set_SoftwareFlowControl(value); }
        }

        public Int32 WriteTimeout
        {
            get { return _WriteTimeout; }
            // While closed the value is only stored. Open applies it later only if it is greater
            // than 0.
            set { if (_IsOpen) _setWriteTimeout(value); _WriteTimeout = value; }
        }

        public bool IsOpen
        {
            get { return _IsOpen; }
        }
        #endregion

        #region SerialPort的成员方法
        public Int32 Open()
        {
           Int32 returnValue = 0;

           // If the port is already open, nothing is sent, returnValue stays 0 and the port stays
           // open.
           if (!(_IsOpen) )
           {
               // 初始化与串口环境配置
               returnValue = sio.open();
               if (returnValue != 0) return returnValue;

               // Read through the properties, which return the stored fields here because _IsOpen
               // is still false.
               Int32 parity = Convert.ToInt32(this.Parity) | Convert.ToInt32(this.StopBits);
               // The mode word is data bits | parity | stop bits. For example, Bit7 (2) | Odd (8)
               // | Two (4) = 14.
               returnValue = sio.ioctl(Convert.ToInt32( _BaudRate),Convert.ToInt32( _DataBits) | parity);
               if (returnValue != 0) 
               {
                   // Each later failure closes the port again and returns the code, so _IsOpen
                   // stays false.
                   sio.close();
                   return returnValue;
               }
               // Hardware flow sets the bits worth 3 and software flow the bits worth 12, so both
               // together give 15.
               Int32 HW = (_HardwareFlowControl == true ? 3 : 0);
               Int32 SW = (_SoftwareFlowControl == true ? 12 : 0);
               returnValue = sio.flowctrl(HW | SW);
               if (returnValue != 0)
               {
                   sio.close();
                   return returnValue;
               }

               Int32 DTRmode = Convert.ToInt32(_DtrEnable);
               returnValue = sio.DTR(DTRmode);
               if (returnValue != 0)
               {
                   sio.close();
                   return returnValue;
               }

               // 若开启硬件流控制,则无需配置RTS引脚
               if ( _HardwareFlowControl != true)
               {
                   Int32 RTSmode = Convert.ToInt32(_RtsEnable);
                   returnValue = sio.RTS(RTSmode);
                   if (returnValue != 0)
                   {
                       sio.close();
                       return returnValue;
                   }
               }

               Int32 WT = _WriteTimeout;
               // Applied only when positive, and its result does not stop the open.
               if (WT > 0) _setWriteTimeout(WT);

               // 开启串口事件处理通知
               returnValue = sio.cnt_irq(1);
               // If enabling notifications fails, they are cleared before the port is closed.
               if (returnValue != 0)
               {
                   sio.cnt_irq_clear();
                   sio.close();
                   return returnValue;
               }
            }
           // Reached on success or when the port was already open. Every failure path returned
           // earlier.
           _IsOpen = true;
           return returnValue;
        }

        public Int32 Read(byte[] buffer, Int32 offset, Int32 count)
        {
            Int32 _bytesread = 0;

            if (_IsOpen)
            {
                // Returns 0 without touching SIO while closed. Otherwise the SIO result is passed
                // through, as in Write.
                _bytesread = sio.read(buffer, offset, count);
            }
            return _bytesread;
            
        }

        public Int32 Write(byte[] buffer, Int32 offset, Int32 count)
        {
            Int32 _byteswrite = 0;

            if (_IsOpen)
            {
                _byteswrite = sio.write(buffer, offset, count);
            }
            return _byteswrite;
        }

        public Int32 Close()
        {
            Int32 returnValue =0;

            if (_IsOpen)
            {
                // 关闭串口事件处理通知
                sio.cnt_irq_clear();
                returnValue = sio.close();
                // If close fails, the object still counts as open, so Close can be called again.
                _IsOpen = returnValue == 0 ? false : true;
            }
            return returnValue;                            
        }

        public Int32 BytesToRead
        {
            // Reports 0 while closed.
            get { return _IsOpen ? sio.iqueue() : 0; }           
        }

        /// <summary>
        /// Not gated on IsOpen. The flush selector is 0 here and 1 for the output buffer.
        /// </summary>
        public void DiscardInBuffer() { sio.flush(0); }
        public void DiscardOutBuffer() { sio.flush(1); }

        #endregion
        #region SerialPort的事件处理系统
        public event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                // Duplicates are allowed and each copy is called. Remove drops only the first
                // match.
                _DataReceivedEventHandlerList.Add(value);
            }
            remove
            {
                _DataReceivedEventHandlerList.Remove(value);
            }
        }
        #endregion
        
        // ==================== set / get memberly ==========================
        private BaudRate _get_BaudRate() 
        {             
            // Casts the device's baud value straight to the enum.
            if (_IsOpen) return (BaudRate)sio.getbaud();
            return _BaudRate; 
        }

        /// <summary>
        /// The open-port setters share a pattern: rebuild the whole mode word from the device's
        /// current parity and stop bits plus the stored data bits, call ioctl, and keep the field
        /// whatever ioctl returns. While closed they only store the field.
        /// </summary>
        private void _set_BaudRate(BaudRate BaudRate)
        { 
            if (_IsOpen)      
            {
                StopBits StopBits = (StopBits)(sio.getmode() & (Int32)StopBits.Two);
                Parity Parity;
                if (_IsOpen)
                    Parity = (Parity)(sio.getmode() & (Int32)(Parity.Even | Parity.Odd | Parity.Mark | Parity.Space));
                else
                    Parity = _Parity;

                Int32 parity = Convert.ToInt32(_DataBits) | Convert.ToInt32(Parity);

                sio.ioctl(Convert.ToInt32(BaudRate), Convert.ToInt32(StopBits) | parity);
                _BaudRate = BaudRate;
            }
            else
            {
                _BaudRate = BaudRate;
            }
        }
        private DataBits _get_DataBits() 
        {
            // Mask 3 covers the data-bit values 0 to 3.
            if (_IsOpen) return (DataBits)(sio.getmode() & (Int32)(DataBits.Bit5 | DataBits.Bit6 | DataBits.Bit7 | DataBits.Bit8));
             return _DataBits; 
        }
        private void _set_DataBits(DataBits DataBits)
        {
            if (_IsOpen) 
            {
                StopBits StopBits = (StopBits)(sio.getmode() & (Int32)StopBits.Two);
                Parity Parity ;
                if (_IsOpen) 
                    Parity = (Parity)(sio.getmode() & (Int32)(Parity.Even | Parity.Odd | Parity.Mark | Parity.Space));
                else
                    Parity = _Parity;

                Int32 parity = Convert.ToInt32(Parity) | Convert.ToInt32(StopBits);
                sio.ioctl(Convert.ToInt32( _BaudRate),Convert.ToInt32( DataBits) | parity);
                _DataBits = DataBits;
            }
            else
            {
                _DataBits = DataBits;
            }
        }
        private Parity _get_Parity()
        {
            if (_IsOpen) return (Parity)(sio.getmode() & (Int32)(Parity.Even | Parity.Odd | Parity.Mark | Parity.Space));
            return _Parity;
        }
        private void _set_Parity(Parity Parity)
        {
            if (_IsOpen)               
            {
                // Stored before ioctl is called, unlike the other setters, which store after it.
                _Parity = Parity;
                StopBits StopBits = (StopBits)(sio.getmode() & (Int32)StopBits.Two);
                Int32 parity = Convert.ToInt32(_DataBits) | Convert.ToInt32(StopBits);

                sio.ioctl(Convert.ToInt32(_BaudRate), Convert.ToInt32(Parity) | parity);
            }
            else
            {
                _Parity = Parity;
            }
        }
        private StopBits _get_StopBits()
        {
            if (_IsOpen) return (StopBits)(sio.getmode() & (Int32)StopBits.Two);
            return _StopBits;
        }
        private void _set_StopBits(StopBits StopBits)
        {
            if (_IsOpen){
                
                Parity Parity = (Parity)(sio.getmode() & (Int32)(Parity.Even | Parity.Odd | Parity.Mark | Parity.Space));
                Int32 parity = Convert.ToInt32(_DataBits) | Convert.ToInt32(Parity);
                sio.ioctl(Convert.ToInt32(_BaudRate), Convert.ToInt32(StopBits) | parity);
                _StopBits = StopBits;
            }else{
                
                _StopBits = StopBits;
            }
        }
        private Int32 _get_ReceivedBytesThreshold() { return _ReceivedBytesThreshold; }
        private void _set_ReceivedBytesThreshold(Int32 ReceivedBytesThreshold) { _ReceivedBytesThreshold = ReceivedBytesThreshold; }
        private bool _get_DtrEnable() { return _DtrEnable; }
        private void _set_DtrEnable(bool DataBits) 
        {
            if (_IsOpen) sio.DTR(Convert.ToInt32(DataBits));
            _DtrEnable = DataBits; 
        }
        private bool _get_RtsEnable() { return _RtsEnable; }
        private void _set_RtsEnable(bool RtsEnable) 
        {
            if (_IsOpen) sio.RTS(Convert.ToInt32(RtsEnable));            
            _RtsEnable = RtsEnable; 
        }
        private bool _get_HardwareFlowControl() { return _HardwareFlowControl;}
        private void _set_HardwareFlowControl(bool Enable) 
        {
            if (_IsOpen)
            {
                // 开启硬件流控制
                Int32 HW = (Enable == true ? 3 : 0);
                // Combines the new value with the current software flag, so changing one kind of
                // flow control keeps the other.
                Int32 SW = (_SoftwareFlowControl == true ? 12 : 0);
                sio.flowctrl(SW | HW);                
            }
            _HardwareFlowControl = Enable;
        }
        private bool _get_SoftwareFlowControl() { return _SoftwareFlowControl;}
        private void _set_SoftwareFlowControl(bool Enable) 
        {
            if (_IsOpen)
            {
                // 开启软件流控制
                Int32 HW = (_HardwareFlowControl == true ? 3 : 0);
                Int32 SW = (Enable == true ? 12 : 0);
                sio.flowctrl(SW | HW);
            }
           _SoftwareFlowControl = Enable;
        }
        private Int32 _get_WriteTimeout() { return _WriteTimeout;}
        private void _set_WriteTimeout(Int32 Timeout) 
        {
            if (_IsOpen) _setWriteTimeout(Timeout);           
            _WriteTimeout = Timeout;
        }

        /// <summary>
        /// Uses the same bit layout as Open (3 for hardware, 12 for software) and returns the
        /// flowctrl result.
        /// </summary>
        private Int32 _flowControl(bool hwEnable, bool swEnable)
        {
            // 配置软硬件流控制
            Int32 HW = (hwEnable == true ? 3 : 0);
            Int32 SW = (swEnable == true ? 12 : 0);
            return sio.flowctrl(SW | HW);
        }
        
        /// <summary>
        /// Sets the total write timeout to the larger of Timeout and a floor derived from the
        /// device's baud value.
        /// </summary>
        private Int32 _setWriteTimeout(Int32 Timeout)
        {
            Int32 baud = sio.getbaud();
            // Integer division. For example, getbaud returning 12 gives 83, times 3 is 249, which
            // is above the minimum. Returning 20000 gives 0, raised to 1, then 3, then the 100
            // minimum.
            UInt32 defaultTimeouts = (UInt32)(1000 / baud);
            if (defaultTimeouts < 1) defaultTimeouts = 1;
            defaultTimeouts *= 3;
            if (defaultTimeouts < 100) defaultTimeouts = 100;
            // The comparison is unsigned. Timeout 250 beats a floor of 100, and a negative Timeout
            // becomes a very large value that is used as is.
            if ((UInt32)Timeout > defaultTimeouts) defaultTimeouts = (UInt32)Timeout;
            Timeouts timeouts = new Timeouts();
            timeouts.TotalTimeouts = defaultTimeouts;
            // Only TotalTimeouts is set, and IntervalTimeouts keeps its default of 0.
            return sio.SetWriteTimeouts(timeouts);
        }
    }
}
