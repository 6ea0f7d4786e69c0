/*
 * Records a points setting for a student and holds only the student object on top of the base
 * smart-class record. Clone goes through the copy constructor.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 设置积分记录
    /// </summary>
    public class SetPointRecord : SmartClassRecord
    {
        /// <summary>
        /// 学生信息
        /// </summary>
        private RenleVia.Bean.Student _Student;
        public RenleVia.Bean.Student Student
        {
            get { return _Student; }
            set { _Student = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public SetPointRecord(SetPointRecord r) : base(r)
        {
            // The student is assigned as it is, not cloned, and a null student copies as null.
            this._Student = r._Student;
        }

        public SetPointRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new SetPointRecord(this);
        }
    }
}
