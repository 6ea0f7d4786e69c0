using System;

namespace cn.j0
{
    public partial class SerialPort
    {
        // Bits per second of each BaudRate, in the enum's order.
        static readonly Int32[] _BR_Speeds = { 50, 75, 110, 134, 150, 300, 600, 1200, 1800, 2400, 4800, 7200, 9600,
            19200, 38400, 57600, 115200, 230400, 460800, 921600 };

        /// <summary>
        /// Maps a speed in bits per second to its BaudRate; one that PComm lacks gives the default, 9600.
        /// </summary>
        private BaudRate _get_BR_Index(Int32 bps)
        {
            Int32 index = Array.IndexOf(_BR_Speeds, bps);
            return index < 0 ? cn.j0.BaudRate.BR9600 : (BaudRate)index;
        }
    }
}
