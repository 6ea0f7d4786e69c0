/*
 * Enumerations whose numeric values SerialPort hands to SIO calls: BaudRate as its ordinal index,
 * and DataBits, Parity and StopBits OR-ed into one mode word.
 */
namespace cn.j0
{
    #region 串口参数枚举
    internal enum BaudRate
    {
        BR50,
        BR75,
        BR110,
        BR134,
        BR150,
        BR300,
        BR600,
        BR1200,
        BR1800,
        BR2400,
        BR4800,
        BR7200,
        BR9600,
        BR19200,
        BR38400,
        BR57600,
        BR115200,
        BR230400,
        BR460800,
        BR921600
    }

    /// <summary>
    /// Data-bit values fill bits 0 to 1, so OR-ing all four gives the mask 3.
    /// </summary>
    internal enum DataBits
    {
        Bit8 = 3,
        Bit7 = 2,
        Bit6 = 1,
        Bit5 = 0,
    }

    /// <summary>
    /// Parity values sit in bits 3 to 5, so OR-ing all four gives the mask 56.
    /// </summary>
    public enum Parity
    {
        None = 0,        /* 无奇偶校验 */
        Even = 24,      /* 偶校验 */
        Odd = 8,        /* 奇校验 */
        Mark = 40,      /* 1校验 */
        Space = 56     /* 0校验 */
    }

    public enum StopBits
    {
        One = 0,          /* 1位停止位 */
        OnePointFive = 1,    /* 1.5位停止位 */
        Two = 4        /* 2位停止位 */
    }
    #endregion
}
