/*
 * Records a pause of a micro course and carries the course object next to what the base
 * smart-class record holds. Clone builds the new record through the copy constructor.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 暂停微课记录
    /// </summary>
    public class PauseMicroCourseRecord : SmartClassRecord
    {
        /// <summary>
        /// 微课程信息
        /// </summary>
        private RenleVia.Bean.MicroCourse _MicroCourse;
        public RenleVia.Bean.MicroCourse MicroCourse
        {
            get { return _MicroCourse; }
            set { _MicroCourse = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public PauseMicroCourseRecord(PauseMicroCourseRecord r) : base(r)
        {
            // The course field is assigned as it is, not cloned, so only the record itself is
            // duplicated.
            this._MicroCourse = r._MicroCourse;
        }

        public PauseMicroCourseRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new PauseMicroCourseRecord(this);
        }
    }
}
