using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 网络连通状态改变事件参数定义
    /// </summary>
    public class NetworkStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 网络是否可用
        /// </summary>
        public bool IsNetworkAvailable { get; set; }
    }
}
