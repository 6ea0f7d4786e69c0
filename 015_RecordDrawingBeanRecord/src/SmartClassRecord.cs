/*
 * Record branch with no fields of its own; its copy constructor only chains to Record's, and Clone
 * returns a SmartClassRecord.
 */
namespace RecordDrawing.Bean.Record
{
    public class SmartClassRecord : Record
    {
        public SmartClassRecord()
        {

        }
        public SmartClassRecord(SmartClassRecord r) : base(r)
        {

        }
        public override object Clone()
        {
            return new SmartClassRecord(this);
        }
    }
}
