using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 品达物理笔完成扫描事件参数定义
    /// </summary>
    public class PendoBleScanCompletedEventArgs : EventArgs
    {
    }
}
