using System;

namespace RenleVia.Bean{
    /// <summary>
    /// 线段
    /// </summary>
    public class PointSegment{
        /// <summary>
        /// 线段开始时间
        /// </summary>
        private DateTime _startTime;
        /// <summary>
        /// 线段开始时间
        /// </summary>
        public DateTime StartTime
        {
            // Time range and point index range of one stroke segment. End marks the first pen
            // lift, and Stop marks where the segment finishes.
            get { return _startTime; }
            set { _startTime = value; }
        }

        /// <summary>
        /// 线段结束时间(指第一个笔画的弹起时间)
        /// </summary>
        private DateTime _endTime;
        /// <summary>
        /// 线段结束时间(指第一个笔画的弹起时间)
        /// </summary>
        public DateTime EndTime
        {
            // The time of the first pen lift within the segment, not the segment's last point.
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// 线段停止时间
        /// </summary>
        private DateTime _stopTime;
        /// <summary>
        /// 线段停止时间
        /// </summary>
        public DateTime StopDateTime
        {
            // Time at which the segment finishes. This comes at or after EndDateTime.
            get { return _stopTime; }
            set { _stopTime = value; }
        }

        /// <summary>
        /// 开始坐标索引
        /// </summary>
        private int _startPointIndex;
        /// <summary>
        /// 开始坐标索引
        /// </summary>
        public int StartPointIndex
        {
            // Indexes match PointRecord.PointIndex.
            get { return _startPointIndex; }
            set { _startPointIndex = value; }
        }

        /// <summary>
        /// 结束坐标索引(指第一个笔画的弹起坐标)
        /// </summary>
        private int _endPointIndex;
        /// <summary>
        /// 结束坐标索引(指第一个笔画的弹起坐标索引)
        /// </summary>
        public int EndPointIndex
        {
            // Index of the first pen-lift point, paired with EndDateTime.
            get { return _endPointIndex; }
            set { _endPointIndex = value; }
        }

        /// <summary>
        /// 停止坐标索引
        /// </summary>
        private int _stopPointIndex;
        /// <summary>
        /// 停止坐标索引
        /// </summary>
        public int StopPointIndex
        {
            // Index of the last point in the segment, paired with StopDateTime.
            get { return _stopPointIndex; }
            set { _stopPointIndex = value; }
        }

        /// <summary>
        /// 片段类型
        /// </summary>
        private long _elapsedMilliseconds;
        public long ElapsedMilliseconds
        {
            // Milliseconds from the previous segment's EndTime to this segment's StartTime (0 for the first).
            get { return _elapsedMilliseconds; }
            set { _elapsedMilliseconds = value; }
        }

        private PointSegmentType _pointSegmentType;
        /// <summary>
        /// 片段类型
        /// </summary>
        public PointSegmentType PointSegmentType
        {
            // Defaults to the enum's zero value when never set.
            get { return _pointSegmentType; }
            set { _pointSegmentType = value; }
        }
    }
}
