/*
 * Wraps the identifier of the question that a mode setting applies to. It holds no other state.
 */
using System.Runtime.CompilerServices;

namespace RenleVia.Brareza
{
    /// <summary>
    /// 提问。
    /// </summary>
    public class BrarezaQuestion
    {
        #region 成员变量
        /// <summary>
        /// Null until assigned, which the property documents as meaning the setting applies without
        /// a specific question.
        /// </summary>
        string questionId;
        #endregion

        #region 公共属性
        /// <summary>
        /// 试题唯一标识。
        /// <para>如果缺省或为 null 则表示不指定试题试用该设置模式。
        /// </para>
        /// </summary>
        public string QuestionId { [MethodImpl(MethodImplOptions.NoInlining)] get { return questionId; } [MethodImpl(MethodImplOptions.NoInlining)] set { questionId = value; } }
        #endregion

        #region 公共方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() { return null; }
        #endregion
    }
}
