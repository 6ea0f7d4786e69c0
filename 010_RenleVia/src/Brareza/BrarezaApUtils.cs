using cn.j0;
using RenleVia.Core;
using RenleVia.Core.Util;
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    /// <summary>
    /// Static helpers for converting device ids and answers, and for mapping pen points to the
    /// blackboard's pressure points.
    /// </summary>
    public class BrarezaApUtils
    {

        /// <param name="id">
        /// 设备 Id 字符串。
        /// 具体格式规范参见 <see cref="BrarezaDevice.Id"/>。
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetDeviceId(string id) { return 0; }

        /// <summary>
        /// Converts in the opposite direction to GetDeviceId, from the numeric id back to its
        /// string form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDeviceIdString(uint id) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAnswerString(Answer answer) { return null; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsQuestionMode(BrarezaClientDeviceMode mode) { return true; }

        #region 公共绘图方法
        /// <summary>
        /// 转换压力点为窗体 <see cref="BlackBoardControl.PressurePoint"/>。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BlackBoardControl.PressurePoint ToPressurePoint(Point point) { return null; }
        #endregion

        /// <summary>
        /// A public instance constructor exists, although every member shown is static.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApUtils() { }
    }
}
