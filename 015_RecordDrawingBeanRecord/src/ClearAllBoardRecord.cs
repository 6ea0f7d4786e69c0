/*
 * SmartClassRecord with no fields of its own; its Clone override still matters, since without it
 * Clone would return a plain SmartClassRecord.
 */
namespace RecordDrawing.Bean.Record
{
    public class ClearAllBoardRecord : SmartClassRecord
    {
        public ClearAllBoardRecord()
        {

        }
        public ClearAllBoardRecord(ClearAllBoardRecord r) : base(r)
        {

        }
        public override object Clone()
        {
            return new ClearAllBoardRecord(this);
        }
    }
}
