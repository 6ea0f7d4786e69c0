using DSkin.DirectUI;
using System.Drawing;

namespace RenleVia.Bean
{
    /// <summary>
    /// 画板Tab按钮的信息
    /// </summary>
    public class ButtonInfo
    {

        /// <summary>
        /// Tab按钮
        /// </summary>
        DuiButton _duiButton = null;

        /// <summary>
        /// 普通图片
        /// </summary>
        Image _normalImage = null;

        /// <summary>
        /// 悬浮图片
        /// </summary>
        Image _hoverImage = null;

        /// <summary>
        /// 按下图片
        /// </summary>
        Image _pressedImage = null;

        /// <summary>
        /// Tab按钮
        /// </summary>
        public DuiButton DuiButton
        {
            // Holds the button together with its three state images so they can be swapped as the
            // tab state changes.
            get { return _duiButton; }
            set { _duiButton = value; }
        }

        /// <summary>
        /// 普通图片
        /// </summary>
        public Image NormalImage
        {
            // All four members start as null, and the setters accept null without any check.
            get { return _normalImage; }
            set { _normalImage = value; }
        }

        /// <summary>
        /// 悬浮图片
        /// </summary>
        public Image HoverImage
        {
            get { return _hoverImage; }
            set { _hoverImage = value; }
        }

        /// <summary>
        /// 按下图片
        /// </summary>
        public Image PressedImage
        {
            get { return _pressedImage; }
            set { _pressedImage = value; }
        }


    }
}
