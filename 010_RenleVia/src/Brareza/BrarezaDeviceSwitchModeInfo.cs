/*
 * Records, for one terminal, the mode and question it was switched to and three timestamps for the
 * handshake. These are when the AP broadcast the switch, when the AP got the terminal's response,
 * and when the terminal reported the switch complete. The values are plain settable fields, and
 * nothing orders or checks them.
 */
using System;
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    #region 提问设备模式切换后记录信息
    /// <summary>
    /// 提问设备模式切换后记录信息。
    /// </summary>
    public class BrarezaDeviceSwitchModeInfo
    {
        #region 成员变量
        BrarezaClientDeviceMode mode;
        BrarezaQuestion question;
        /// <summary>
        /// DateTime is a struct, so until assigned it holds default(DateTime) rather than null.
        /// Callers cannot tell an unset timestamp from that value except by comparing to it.
        /// </summary>
        DateTime broadcastDateTime;
        /// <summary>
        /// No code here ensures this is later than BroadcastDateTime. Each field is set
        /// independently.
        /// </summary>
        DateTime confirmDateTime;
        /// <summary>
        /// Meant to complete the sequence of the three timestamps, but the order of assignment is
        /// left to the calling code.
        /// </summary>
        DateTime switchedDateTime;
        #endregion


        #region 公共属性
        public BrarezaClientDeviceMode Mode { [MethodImpl(MethodImplOptions.NoInlining)] get { return mode; } [MethodImpl(MethodImplOptions.NoInlining)] set { mode = value; } }
        public BrarezaQuestion Question { [MethodImpl(MethodImplOptions.NoInlining)] get { return question; } [MethodImpl(MethodImplOptions.NoInlining)] set { question = value; } }
        /// <summary>
        /// AP 广播该终端设备切换终端模式的时间。
        /// </summary>
        public DateTime BroadcastDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return broadcastDateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { broadcastDateTime = value; } }
        /// <summary>
        /// AP 接收到该终端设备的广播响应报文的时间。
        /// </summary>
        public DateTime ConfirmDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return confirmDateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { confirmDateTime = value; } }
        /// <summary>
        /// 终端响应 AP 模式切换完成时间。
        /// </summary>
        public DateTime SwitchedDateTime { [MethodImpl(MethodImplOptions.NoInlining)] get { return switchedDateTime; } [MethodImpl(MethodImplOptions.NoInlining)] set { switchedDateTime = value; } }
        #endregion


        #region 公共方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() { return null; }
        #endregion
    }
    #endregion
}
