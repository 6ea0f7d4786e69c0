using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 品达物理笔开始扫描事件参数定义
    /// </summary>
    public class PendoBleScanStartEventArgs : EventArgs
    {
    }
}
