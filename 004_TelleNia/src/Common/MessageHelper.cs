using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

#pragma warning disable 169

namespace TelleNia.Common
{
    /// <summary>
    ///     发送与接收消息类
    /// </summary>
    public class MessageHelper
    {
        #region Constants

        /// <summary>
        /// The receiver gets a copy of the data, and that copy is valid only while it handles the
        /// message.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;

        #endregion

        #region Native Methods

        /// <summary>
        /// Blocks until the target window procedure returns, so the sender's data stays alive for
        /// the whole call.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int SendMessage(
            IntPtr hWnd, // 信息发往的窗口的句柄
            int Msg, // 消息ID
            int wParam, // 参数1
            ref CopyDataStruct lParam // 参数2
        );

        /// <summary>
        /// Returns IntPtr.Zero when no window matches. A null argument matches any class or any
        /// title.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr FindWindow(String lpClassName, String lpWindowName);

        #endregion

        #region Fields

        /// <summary>
        /// Field order must match COPYDATASTRUCT. cbData is a byte count. Because lpData is
        /// marshalled as an ANSI string, the count is of ANSI bytes, which can differ from
        /// string.Length for non-ASCII text.
        /// </summary>
        public struct CopyDataStruct
        {
            /// <summary>
            /// 需要发送的数值
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// 字符串长度
            /// </summary>
            public int cbData;
            /// <summary>
            /// 需要发送的字符串
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)] public string lpData;
        }

        #endregion
		
		#region Methods

        /// <summary>
        /// 通过句柄发送一个字符串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SendMessage(IntPtr handle, string strMsg)
        {
            // cbData counts the ANSI bytes that lpData is marshalled to, with its closing zero.
            var data = new CopyDataStruct
            {
                dwData = IntPtr.Zero,
                cbData = Encoding.Default.GetBytes(strMsg).Length + 1,
                lpData = strMsg
            };
            return SendMessage(handle, WM_COPYDATA, 0, ref data);
        }

        /// <summary>
        /// 通过窗口名获得句柄发送一个字符串
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SendMessage(string windowName, string strMsg)
        {
            // Nothing is sent when no window has this title.
            var handle = FindWindow(null, windowName);
            if (handle != IntPtr.Zero)
                SendMessage(handle, strMsg);
        }
        #endregion
    }
}
