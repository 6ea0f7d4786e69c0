using System;

namespace RenleVia.Bean{
    /// <summary>
    /// 坐标记录
    /// </summary>
    public class PointRecord
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        private DateTime _createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDateTime
        {
            // Time the point was captured.
            get { return _createTime; }
            set { _createTime = value; }
        }

        /// <summary>
        /// 坐标索引
        /// </summary>
        private int _pointIndex;
        /// <summary>
        /// 坐标索引
        /// </summary>
        public int PointIndex
        {
            // Position of this point in its stroke sequence. PointSegment indexes refer to this
            // value.
            get { return _pointIndex; }
            set { _pointIndex = value; }
        }

        /// <summary>
        /// 坐标内容
        /// </summary>
        private RecordDrawing.Bean.Record.Record _record;
        /// <summary>
        /// 坐标内容
        /// </summary>
        public RecordDrawing.Bean.Record.Record Record
        {
            // Point data. Null until assigned.
            get { return _record; }
            set { _record = value; }
        }
    }
}
