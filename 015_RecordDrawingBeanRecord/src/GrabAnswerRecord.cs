/*
 * SmartClassRecord naming a Student; Clone returns a GrabAnswerRecord that carries the source's
 * Student as it stands, not a cloned one, plus the base fields.
 */
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class GrabAnswerRecord : SmartClassRecord
    {
        private Student student;

        public Student Student { get => student; set => student=value; }

        public GrabAnswerRecord()
        {

        }
        public GrabAnswerRecord(GrabAnswerRecord r) : base(r)
        {
            student = r.Student;
        }
        public override object Clone()
        {
            return new GrabAnswerRecord(this);
        }
    }
}
