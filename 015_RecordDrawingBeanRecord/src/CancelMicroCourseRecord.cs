/*
 * SmartClassRecord carrying a MicroCourse; Clone returns a CancelMicroCourseRecord whose
 * MicroCourse is the source's, assigned as is and not cloned, plus the copied base fields.
 */
using RenleVia.Bean;

namespace RecordDrawing.Bean.Record
{
    public class CancelMicroCourseRecord : SmartClassRecord
    {
        private MicroCourse microCourse;

        public MicroCourse MicroCourse { get => microCourse; set => microCourse=value; }

        public CancelMicroCourseRecord()
        {

        }
        public CancelMicroCourseRecord(CancelMicroCourseRecord r) : base(r)
        {
            this.microCourse = r.MicroCourse;
        }
        public override object Clone()
        {
            return new CancelMicroCourseRecord(this);
        }
    }
}
