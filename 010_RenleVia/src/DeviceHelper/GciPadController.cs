using BlackBoardControl.Model;
using RenleVia.Wacom.PendoBtap;
using System;
using System.Drawing;

namespace GciDeviceHelper
{
    /// <summary>
    /// 绘图卡片: 教师端写当前页, 学生端写展示页; 卡片接收器设备
    /// </summary>
    public static class GciPadController
    {
        public static GciPadModel Model { get; set; }
    }

    public class GciPadModel
    {
        public GciPaper CurrentPaper { get; set; }
        public GciPaper StandPaper { get; set; }
        public GciCardApDevice CardApDevice { get; set; }
    }

    public class GciCardApDevice
    {
        public string DeviceId { get; set; }
    }

    /// <summary>
    /// 绘图卡片所写的页
    /// </summary>
    public class GciPaper
    {
        public Paper Paper { get; private set; }

        public GciPaper(Paper paper)
        {
            Paper = paper;
        }

        /// <summary>
        /// 写一个卡片点: status不为0时落笔或续写, 为0时抬笔(不刷新历史)
        /// </summary>
        public void WritePenInkForXYMNotRenew(int penId, long timestamp, int x, int y, int status, int pressure)
        {
            Paper.WritePenInk(new SimpleInkPoint(penId.ToString(), new Point(x, y), status != 0 ? Math.Max(pressure, 1) : 0, DateTime.Now), -1);
        }
    }
}
