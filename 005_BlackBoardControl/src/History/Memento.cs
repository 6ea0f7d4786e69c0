/*
 * An undo record that pairs the originator, a description of the action and the captured state.
 * All three are set only in the constructor and exposed read-only, so a memento never changes
 * after creation, and nulls are stored as passed.
 */
using System;

namespace BlackBoardControl.History
{
    /// <summary>
    /// 备忘录
    /// 调用IOriginator的CreateMemento构造
    /// </summary>
    class Memento : IMemento
    {
        private IOriginator m_originator;
        private string m_action;
        private IMementoState m_state;

        public Memento(IOriginator argOriginator, string argAction, IMementoState argState)
        {
            m_originator = argOriginator;
            m_action = argAction;
            m_state = argState;
        }

        #region IMemento 成员

        /// <summary>
        /// 获取操作的发起者
        /// </summary>
        public IOriginator Originator
        {
            get { return m_originator; }
        }

        /// <summary>
        /// 获取操作描述
        /// </summary>
        public string Action
        {
            get { return m_action; }
        }

        /// <summary>
        /// 获取状态，由发起者的状态构造
        /// </summary>
        public IMementoState State
        {
            get { return m_state; }
        }

        #endregion
    }
}
