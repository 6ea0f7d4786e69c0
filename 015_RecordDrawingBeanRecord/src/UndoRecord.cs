/*
 * Represents an undo step as a record typed Undo with no fields of its own, so Clone copies only
 * what the base copy constructor copies.
 */
using RecordDrawing.Bean.Record;

namespace RecordDrawing.Bean.Record
{
    public class UndoRecord : PririraRecord
    {
        public UndoRecord()
        {
            this.recordType = RecordType.Undo;
        }
        /// <summary>
        /// 复制构造函数
        /// </summary>
        /// <param name="r"></param>
        public UndoRecord(UndoRecord r) : base(r)
        {

        }
        public override object Clone()
        {
            return new UndoRecord(this);
        }
    }
}
