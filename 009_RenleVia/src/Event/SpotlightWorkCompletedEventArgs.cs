using System;
using System.Drawing;
using RenleVia.Bean;

namespace RenleVia.Event
{
    /// <summary>
    /// 聚光灯作业事件参数定义
    /// </summary>
    public class SpotlightWorkCompletedEventArgs : EventArgs
    {
        /// <summary>
        /// 截屏图像
        /// </summary>
        public Image CaptureImage { get; protected set; }

        /// <summary>
        /// 截屏大小
        /// </summary>
        public Size CaptureSize { get; protected set; }

        /// <summary>
        /// 講义夹按扭类型
        /// </summary>
        public SplotlightButtonType SplotlightButtonType { get; protected set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="splotlightButtonType"></param>
        /// <param name="captureImage"></param>
        /// <param name="captureSize"></param>
        public SpotlightWorkCompletedEventArgs(SplotlightButtonType splotlightButtonType, Image captureImage, Size captureSize)
        {
            // The image is held by reference, not copied, so disposing it elsewhere also affects
            // every handler. CaptureSize is stored separately and is not checked against the
            // image's own size.
            this.SplotlightButtonType = splotlightButtonType;
            this.CaptureImage = captureImage;
            this.CaptureSize = captureSize;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SpotlightWorkCompletedEventArgs()
        {
        }

        /// <summary>
        /// 选区是否改变
        /// </summary>
        public bool IsChanged { get; set; }

        /// <summary>
        /// 选中的矩形
        /// </summary>
        public Rectangle SelectedRect { get; set; }

        /// <summary>
        /// 聚光灯打开时的屏幕图像
        /// </summary>
        public Image BaseImage { get; set; }

        /// <summary>
        /// 是否由聚光灯面板（退出、关闭按钮）结束
        /// </summary>
        public bool IsSpotlightPanel { get; set; }
    }
}
