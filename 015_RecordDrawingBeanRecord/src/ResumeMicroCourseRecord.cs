/*
 * Records that a micro course resumed and holds the course object next to the base smart-class
 * data. The class has no access modifier, so it is internal, and only its own assembly can create
 * or clone it.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 继续微课记录
    /// </summary>
    class ResumeMicroCourseRecord : SmartClassRecord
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
        public ResumeMicroCourseRecord(ResumeMicroCourseRecord r) : base(r)
        {
            // The course is copied as it is; the course object itself is not cloned.
            this._MicroCourse = r._MicroCourse;
        }

        public ResumeMicroCourseRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new ResumeMicroCourseRecord(this);
        }
    }
}
