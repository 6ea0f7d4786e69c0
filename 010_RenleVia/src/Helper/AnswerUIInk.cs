using Entity.Bean;
using RenleVia.Wacom.PendoBtap;
using System.Collections.Generic;
using System.Drawing;
using BlackBoardControl.Model;

namespace RenleVia
{
    /// <summary>
    /// 作答实时笔迹: 客户端设备的笔迹写到其作答板(BoardAuthor)的页上
    /// </summary>
    public class AnswerUIInk
    {
        private static readonly AnswerUIInk _instance = new AnswerUIInk();

        public static AnswerUIInk Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 正在书写的设备
        /// </summary>
        private readonly HashSet<PendoClientDevice> _writing = new HashSet<PendoClientDevice>();

        public void PenMove(PendoClientDevice clientDevice, InkPoint point)
        {
            Paper paper = clientDevice.BoardAuthor != null ? clientDevice.BoardAuthor.Paper : null;
            if (paper == null)
                return;
            lock (_writing)
            {
                if (_writing.Add(clientDevice))
                    paper.BeginNewObject(ObjectType.WatercolorPen, point.ToPointF(), null, clientDevice.BoardAuthor.PenColor, 2f);
                else
                    paper.ModifyNewObject(point.ToPointF(), null);
            }
        }

        public void PenUp(PendoClientDevice clientDevice, List<InkPoint> points)
        {
            Paper paper = clientDevice.BoardAuthor != null ? clientDevice.BoardAuthor.Paper : null;
            lock (_writing)
            {
                if (paper != null && _writing.Remove(clientDevice) && points.Count > 0)
                    paper.EndNewObject(points[points.Count - 1].ToPointF(), null);
            }
        }

        public void ChangeClientDevicePenColor(PendoClientDevice clientDevice, Color penColor)
        {
            if (clientDevice.BoardAuthor != null)
                clientDevice.BoardAuthor.PenColor = penColor;
        }
    }

    /// <summary>
    /// 笔迹转发: 一笔写完后发给Web端
    /// </summary>
    public class PanelVideoPopWindow
    {
        private static readonly PanelVideoPopWindow _instance = new PanelVideoPopWindow();

        public static PanelVideoPopWindow Instance
        {
            get { return _instance; }
        }

        public void SendPenData(PendoClientDevice clientDevice, List<InkPoint> points)
        {
            if (WebSocketHelper.Instance.CanSendToWebsocket())
                WebSocketHelper.Instance.ResponseOnReceiveMacAddrPenData(0, "", clientDevice.DeviceId, (int)clientDevice.ClientDeviceType, points);
        }
    }
}
