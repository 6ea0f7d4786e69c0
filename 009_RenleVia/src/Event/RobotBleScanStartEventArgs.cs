using System;

namespace RenleVia.Event
{
    /// <summary>
    /// 机器人蓝牙笔开始扫描事件参数定义
    /// </summary>
    public class RobotBleScanStartEventArgs : EventArgs
    {
    }
}
