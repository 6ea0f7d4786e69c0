/*
 * SmartClassRecord carrying an Exam; Clone makes an EndExamRecord that holds the source's Exam,
 * not cloned, next to the copied type and creation time.
 */
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class EndExamRecord : SmartClassRecord
    {
        private Exam exam;

        public Exam Exam { get => exam; set => exam=value; }

        public EndExamRecord()
        {

        }
        public EndExamRecord(EndExamRecord r) : base(r)
        {
            exam = r.Exam;
        }
        public override object Clone()
        {
            return new EndExamRecord(this);
        }
    }
}
