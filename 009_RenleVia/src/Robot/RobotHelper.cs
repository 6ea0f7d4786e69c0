using System;
using RenleVia.Wacom;

namespace RenleVia.Robot
{
    /// <summary>
    ///     机器人辅助类
    ///     机型工具操作类：坐标系转换 ...
    /// </summary>
    internal class RobotHelper
    {
        #region Fields

        /// <summary>
        ///     文件创建错误
        /// </summary>
        public static readonly nint INVALID_HANDLE_VALUE = new IntPtr(-1);

        /// <summary>
        ///     没有错误或者文件已经存在
        /// </summary>
        public static readonly int NO_ERROR = 0;

        #endregion

        #region Methods

        /// <summary>
        ///     获取机器人坐标的左上角原点
        /// </summary>
        public static int[] GetRobotLeftTopOriginalPoint(int waX, int waY, int bookWidth, int bookHeight, int degree)
        {
            // the pen pad's maths is the Wacom pad's
            return WacomHelper.GetWacomLeftTopOriginalPoint(waX, waY, bookWidth, bookHeight, degree);
        }

        /// <summary>
        ///     获取机器人坐标转换为屏幕坐标
        /// </summary>
        public static int[] GetRobotToPixel(int waX, int waY, int screenWidth, int screenHeight, int bookWidth,
            int bookHeight, int degree)
        {
            return WacomHelper.GetWacomToPixel(waX, waY, screenWidth, screenHeight, bookWidth, bookHeight, degree);
        }

        /// <summary>
        /// The dongle's id of a notebook as its text (8 hex digits) and back; 0 for no id.
        /// </summary>
        public static uint GetDeviceId(string id)
        {
            return string.IsNullOrEmpty(id) ? 0 : Convert.ToUInt32(id, 16);
        }

        public static string GetDeviceIdString(uint id)
        {
            return id.ToString("X8");
        }

        /// <summary>
        /// The dongle gives the signal's strength without its sign (58 for -58 dBm); fixed as
        /// PendoHelper fixes a signed one.
        /// </summary>
        public static int GetFixedRssi(uint rssi)
        {
            return 204 - (int)rssi;
        }

        #endregion
    }
}
