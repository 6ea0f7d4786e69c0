using Entity.Bean;
using System;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 片段记录
    /// </summary>
    public class SegmentRecord : SmartClassRecord, ICloneable
    {
        /// <summary>
        /// 起始记录索引
        /// </summary>
        private int _StartRecordIndex;
        /// <summary>
        /// StartRecordIndex and EndRecordIndex are indexes into a record sequence, held with no
        /// check on their range or their order.
        /// </summary>
        public int StartRecordIndex
        {
            get { return _StartRecordIndex; }
            set { _StartRecordIndex = value; }
        }

        /// <summary>
        /// 结束记录索引
        /// </summary>
        private int _EndRecordIndex;
        public int EndRecordIndex
        {
            get { return _EndRecordIndex; }
            set { _EndRecordIndex = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public SegmentRecord(SegmentRecord r) : base(r)
        {
            // Both indexes are copied; base(r) copies what the base record holds.
            this._StartRecordIndex = r._StartRecordIndex;
            this._EndRecordIndex = r._EndRecordIndex;
        }

        public SegmentRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone returns a separate SegmentRecord, and changing its indexes leaves the source
            // unchanged.
            return new SegmentRecord(this);
        }
    }
}
