using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 重做记录
    /// </summary>
    public class RedoRecord : PririraRecord
    {
        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public RedoRecord(RedoRecord r) : base(r) { }

        /// <summary>
        /// This record carries no fields of its own; its type alone marks the redo step.
        /// </summary>
        public RedoRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone yields a new RedoRecord; the copy constructor takes the base record's fields
            // from its source.
            return new RedoRecord(this);
        }
    }
}
