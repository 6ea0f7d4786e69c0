using BlackBoardControl.Model;
using System.Drawing;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 学生作答板: 客户端设备的笔迹所写的页和笔迹颜色
    /// </summary>
    public class BoardAuthor
    {
        public Paper Paper { get; set; }

        public Color PenColor { get; set; } = Color.Black;

        public BoardAuthor(Paper paper)
        {
            Paper = paper;
        }

        /// <summary>
        /// 作答板换用设备的笔迹颜色
        /// </summary>
        public void SendPenColor(PendoClientDevice clientDevice)
        {
            PenColor = clientDevice.PenColor;
        }
    }
}
