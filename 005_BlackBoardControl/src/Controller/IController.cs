using System.Windows.Forms;

namespace BlackBoardControl.Controller
{
    /// <summary>
    /// 触控接口
    /// </summary>
    public interface IController
    {
        /// <summary>
        /// 工作模式
        /// </summary>
        ControllerMode Mode { set; get; }
        /// <summary>
        /// 响应笔落下或鼠标左键按下
        /// </summary>
        /// <param name="argEvent">交互数据</param>
        void OnMouseDown(MouseEventArgs argEvent);
        /// <summary>
        /// 响应笔移动或鼠标移动
        /// </summary>
        /// <param name="argEvent">交互数据</param>
        void OnMouseMove(MouseEventArgs argEvent);
        /// <summary>
        /// 响应笔升起或鼠标左键释放
        /// </summary>
        /// <param name="argEvent">交互数据</param>
        void OnMouseUp(MouseEventArgs argEvent);
        /// <summary>
        /// 响应右触头(或点击)
        /// </summary>
        /// <param name="argEvent">交互数据</param>
        void OnMouseClick(MouseEventArgs argEvent);
        /// <summary>
        /// 响应双触头(或双击)
        /// </summary>
        /// <param name="argEvent">交互数据</param>
        void OnDoubleMouseClick(MouseEventArgs argEvent);
    }
}
