using System;
using System.Collections.Generic;
using BlackBoardControl;
using BlackBoardControl.Controller;
using J0NoteNet;
using RenleVia.Event;

namespace RenleVia.Robot
{
    /// <summary>
    ///     机器人笔写黑板: its host calls Poll on a timer. While the dongle is connected it searches and
    ///     connects the pen that the scan finds, and hands the pen's points (pad units) to the board,
    ///     a pen-up when a stroke ends (the pen lifted, or a point of the next stroke).
    /// </summary>
    public class RobotPenWriter
    {
        private readonly RobotDevice _robotDevice;
        private readonly IWacomPenController _board;

        /// <summary>
        ///     正在写的一笔
        /// </summary>
        private List<InkPoint> _stroke = new List<InkPoint>();
        private uint _strokeId;

        public RobotPenWriter(RobotDevice robotDevice, IWacomPenController board)
        {
            _robotDevice = robotDevice;
            _board = board;
        }

        public void Poll()
        {
            if (!_robotDevice.IsUsbConnected) return;
            if (_robotDevice.IsCanSearchAndConnectBle())
            {
                RobotBleScanResultEventArgs found = null;
                EventHandler<RobotBleScanResultEventArgs> onFound = (sender, e) => found = found ?? e;
                _robotDevice.RobotBleScanResult += onFound;
                _robotDevice.SearchPen(null);
                _robotDevice.RobotBleScanResult -= onFound;
                if (found != null) _robotDevice.ConnectPen(RobotHelper.GetDeviceIdString(found.Id), found.Num);
            }
            foreach (J0NOTE_POINT p in _robotDevice.GetPoints())
            {
                if (p.ID != _strokeId) PenUp();
                _strokeId = p.ID;
                if (p.Key == 0)
                {
                    PenUp();
                    continue;
                }
                InkPoint point = new InkPoint(p.X, p.Y, (int)p.P, DateTime.Now.ToTimeStamp(), DateTime.Now, _robotDevice.DeviceId, (int)p.X, (int)p.Y);
                _stroke.Add(point);
                _board.OnPenNewCoordinate(point);
            }
        }

        private void PenUp()
        {
            if (_stroke.Count > 0) _board.OnPenUp(_stroke);
            _stroke = new List<InkPoint>();
        }
    }
}
