using System;
using DAL.DB;
using Entity.Enum;
using FloatToolbarResources;
using Robot;
using Rr = RenleVia.Properties.Resources;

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
            // Returns null rather than a point, so callers indexing the array will throw.
            return null;
        }

        /// <summary>
        ///     获取机器人坐标转换为屏幕坐标
        /// </summary>
        public static int[] GetRobotToPixel(int waX, int waY, int screenWidth, int screenHeight, int bookWidth,
            int bookHeight, int degree)
        {
            // Null for every input; screen size, book size and degree have no effect.
            return null;
        }

        /// <summary>
        /// Returns zero for any input, null included; id is not parsed.
        /// </summary>
        public static uint GetDeviceId(string id)
        {
            return 0;
        }

        public static string GetDeviceIdString(uint id)
        {
            // Null for any id, zero included.
            return null;
        }

        /// <summary>
        /// Zero for any rssi value.
        /// </summary>
        public static int GetFixedRssi(uint rssi)
        {
            return 0;
        }

        #endregion
    }
}
