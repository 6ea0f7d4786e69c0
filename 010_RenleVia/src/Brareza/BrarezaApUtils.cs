/*
 * Static helpers: convert device ids between hex strings and 32-bit values, render an Answer flag
 * set as text, tell whether a client mode is a question mode, and turn a Point into a
 * BlackBoardControl.PressurePoint.
 */
using cn.j0;
using RenleVia.Core;
using RenleVia.Core.Util;
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    public class BrarezaApUtils
    {

        /// <param name="id">
        /// 设备 Id 字符串。
        /// 具体格式规范参见 <see cref="BrarezaDevice.Id"/>。
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint GetDeviceId(string id)
        {
            // The id is eight hex digits, optionally split by ':' or '-'.
            return uint.Parse(id.Replace(":", "").Replace("-", ""), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// X8 pads to eight uppercase hex digits. For example, 0xAB12 becomes "0000AB12".
        /// GetDeviceId parses that back to the same value, although any ':' or '-' separators from
        /// the original string are not restored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetDeviceIdString(uint id) { return id.ToString("X8"); }

        /// <summary>
        /// Answer is tested bit by bit, so several choices can be set at once. For example,
        /// A|C|True gives "AC√". If none of the listed flags are set, the result is the empty
        /// string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetAnswerString(Answer answer)
        {
            // Choices as letters in order; true and false as the marks the V2 buttons show.
            string text = "";
            // The fixed array order A to G means letters always appear alphabetically, whatever
            // order the caller combined the flags in.
            foreach (Answer choice in new[] { Answer.A, Answer.B, Answer.C, Answer.D, Answer.E, Answer.F, Answer.G })
            {
                if ((answer & choice) != 0)
                    text += choice.ToString();
            }
            // Checked after the letters, so a mark always follows any choice letters, and "√"
            // comes before "×" if both are set.
            if ((answer & Answer.True) != 0)
                text += "√";
            if ((answer & Answer.False) != 0)
                text += "×";
            return text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsQuestionMode(BrarezaClientDeviceMode mode)
        {
            // Any mode outside these three returns false.
            return mode == BrarezaClientDeviceMode.SingleQuestion || mode == BrarezaClientDeviceMode.MultiQuestion || mode == BrarezaClientDeviceMode.VolumeQuestion;
        }

        #region 公共绘图方法
        /// <summary>
        /// 转换压力点为窗体 <see cref="BlackBoardControl.PressurePoint"/>。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static BlackBoardControl.PressurePoint ToPressurePoint(Point point) { return new BlackBoardControl.PressurePoint(point.X, point.Y, point.Pressure); }
        #endregion

        /// <summary>
        /// The constructor is public even though every other member is static, so creating an
        /// instance adds nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApUtils() { }
    }
}
