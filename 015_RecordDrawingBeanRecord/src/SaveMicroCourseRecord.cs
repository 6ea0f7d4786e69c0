/*
 * Records that a micro course was saved and carries the course object. The copy constructor copies
 * the course after base(r) handles the smart-class fields, and Clone relies on that pair.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 保存微课记录
    /// </summary>
    public class SaveMicroCourseRecord : SmartClassRecord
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
        public SaveMicroCourseRecord(SaveMicroCourseRecord r) : base(r)
        {
            // A null course in the source stays null in the copy, since nothing here checks it.
            this._MicroCourse = r._MicroCourse;
        }

        public SaveMicroCourseRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new SaveMicroCourseRecord(this);
        }
    }
}
