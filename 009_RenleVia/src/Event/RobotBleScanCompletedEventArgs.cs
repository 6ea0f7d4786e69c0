using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 机器人蓝牙笔完成扫描事件参数定义
    /// </summary>
    public class RobotBleScanCompletedEventArgs : EventArgs
    {
    }
}
