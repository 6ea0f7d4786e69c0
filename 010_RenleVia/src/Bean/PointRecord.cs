/*
 * Records one pen point sample. It holds the user id, start time, the recorded drawing data, its
 * index, and the gap in milliseconds to the previous record. The end time stays open until the
 * next record closes it.
 */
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
        public DateTime StartTime
        {
            get { return _createTime; }
            set { _createTime = value; }
        }

        /// <summary>
        /// 结束时间(下一条记录开始时结束, 之前为DateTime.MaxValue)
        /// </summary>
        private DateTime _endTime = DateTime.MaxValue;
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = value; }
        }

        /// <summary>
        /// 用户ID
        /// </summary>
        private string _userId;
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// 距上一条记录结束的毫秒数
        /// </summary>
        private int _elapsedMilliseconds;
        /// <summary>
        /// Stored as int, so the gap can hold up to about 24.8 days of milliseconds.
        /// </summary>
        public int ElapsedMilliseconds
        {
            get { return _elapsedMilliseconds; }
            set { _elapsedMilliseconds = value; }
        }

        /// <summary>
        /// Sets the user, start time, record and gap. PointIndex stays 0 and EndTime stays
        /// DateTime.MaxValue until the caller assigns them.
        /// </summary>
        public PointRecord(string userId, DateTime startTime, RecordDrawing.Bean.Record.Record record, int elapsedMilliseconds)
        {
            _userId = userId;
            _createTime = startTime;
            _record = record;
            _elapsedMilliseconds = elapsedMilliseconds;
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
            // Returns the same instance that was passed in; changes made through it show up in
            // this record.
            get { return _record; }
            set { _record = value; }
        }
    }
}
