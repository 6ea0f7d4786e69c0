using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 光标显示状态改变事件参数定义
    /// </summary>
    public class CursorVisibleChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 光标是否显示
        /// </summary>
        public bool CursorVisible { get; set; }
    }
}
