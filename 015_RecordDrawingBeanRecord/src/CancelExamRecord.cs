/*
 * SmartClassRecord carrying an Exam; the copy constructor gives the new record the source's Exam
 * as it stands, without cloning it.
 */
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class CancelExamRecord : SmartClassRecord
    {
        private Exam exam;

        public Exam Exam { get => exam; set => exam=value; }

        public CancelExamRecord()
        {

        }
        public CancelExamRecord(CancelExamRecord r) : base(r)
        {
            exam = r.Exam;
        }
        public override object Clone()
        {
            return new CancelExamRecord(this);
        }
    }
}
