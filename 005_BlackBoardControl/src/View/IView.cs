using System;
using BlackBoardControl.Model;

namespace BlackBoardControl.View
{
    /// <summary>
    /// 视图接口
    /// </summary>
    public interface IView
    {
        /// <summary>
        /// 黑板
        /// </summary>
        IPaper Paper { set; get; }
        /// <summary>
        /// 句柄
        /// </summary>
        IntPtr Handle { get; }
        /// <summary>
        /// 是否为可修改视图
        /// </summary>
        bool Modifiable { get; }
        /// <summary>
        /// 重绘
        /// </summary>
        void Invalidate();
    }
}
