using System;

namespace BlackBoardControl.Model
{
    /// <summary>
    /// 箭头线的端点类型
    /// </summary>
    [Flags]
    public enum EndPointType
    {
        /// <summary>
        /// 空
        /// </summary>
        None = 0x00000000,
        /// <summary>
        /// 线的起点有箭头
        /// </summary>
        Start = 0x01000000,
        /// <summary>
        /// 线的终点有箭头
        /// </summary>
        End = 0x02000000
    }
}
