using System.Collections.Generic;

namespace BlackBoardControl.Controller
{
    /// <summary>
    /// Wacom笔触控接口
    /// </summary>
    public interface IWacomPenController
    {
        /// <summary>
        /// 响应笔移动
        /// </summary>
        /// <param name="point">坐标</param>
        void OnPenNewCoordinate(InkPoint point);

        /// <summary>
        /// 响应笔抬起
        /// </summary>
        /// <param name="points">坐标</param>
        void OnPenUp(List<InkPoint> points);
    }
}
