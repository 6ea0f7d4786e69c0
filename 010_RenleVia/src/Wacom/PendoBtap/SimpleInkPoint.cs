using System;
using System.Drawing;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 笔套笔记坐标(接收时间, 客户端设备)
    /// </summary>
    public class SimpleInkPoint
    {
        /// <summary>
        /// 笔压(0为抬笔)
        /// </summary>
        public int Force { get; set; }

        /// <summary>
        /// 坐标
        /// </summary>
        public Point Point { get; set; }

        /// <summary>
        /// 接收时间
        /// </summary>
        public DateTime ServerTimestamp { get; set; }

        /// <summary>
        /// 客户端设备(蓝牙MAC地址)
        /// </summary>
        public string ClientId { get; set; }

        public SimpleInkPoint(string clientId, Point point, int force, DateTime serverTimestamp)
        {
            ClientId = clientId;
            Point = point;
            Force = force;
            ServerTimestamp = serverTimestamp;
        }
    }
}
