/*
 * Carries the parameters of one request to switch answerer terminals into a mode: the target
 * device ids, the mode, an optional question and a list of question types. All members are plain
 * settable fields with no validation and no defaults beyond null.
 */
using System.Collections.Generic;
using cn.j0;
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    /// <summary>
    /// 提问设置终端模式所需要的信息。
    /// </summary>
    public class BrarezaApSwitchModeInfo
    {
        #region 成员变量
        /// <summary>
        /// Holds the caller's list as given, not a copy. Changes made to that list after assignment
        /// show through this property.
        /// </summary>
        List<string> deviceIds;
        BrarezaClientDeviceMode mode;
        BrarezaQuestion question;
        /// <summary>
        /// Null until assigned. Nothing here checks it against Mode or Question.
        /// </summary>
        List<BrarezaQuestionType> questionTypes;
        #endregion

        #region 公共属性
        /// <summary>
        /// 设置哪些问答器终端的模式。
        /// 如果该属性特殊值 null 或 <see cref="List{T}"/>.Count == 0 则指定的是接入的全部终端。
        /// </summary>
        public List<string> DeviceIds { [MethodImpl(MethodImplOptions.NoInlining)] get { return deviceIds; } [MethodImpl(MethodImplOptions.NoInlining)] set { deviceIds = value; } }
        public BrarezaClientDeviceMode Mode { [MethodImpl(MethodImplOptions.NoInlining)] get { return mode; } [MethodImpl(MethodImplOptions.NoInlining)] set { mode = value; } }
        /// <summary>
        /// Can be left null. BrarezaQuestion documents a null QuestionId as meaning the setting is
        /// not tied to a particular question.
        /// </summary>
        public BrarezaQuestion Question { [MethodImpl(MethodImplOptions.NoInlining)] get { return question; } [MethodImpl(MethodImplOptions.NoInlining)] set { question = value; } }
        public List<BrarezaQuestionType> QuestionTypes { [MethodImpl(MethodImplOptions.NoInlining)] get { return questionTypes; } [MethodImpl(MethodImplOptions.NoInlining)] set { questionTypes = value; } }
        #endregion
    }
}
