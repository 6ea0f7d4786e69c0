/*
 * Records a student raising a hand and holds the student object on top of the base smart-class
 * record. Clone copies it through the copy constructor.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 举手记录
    /// </summary>
    public class RaiseHandRecord : SmartClassRecord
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
        public RaiseHandRecord(RaiseHandRecord r) : base(r)
        {
            // The student is assigned as it is rather than cloned; a null student stays null in
            // the copy.
            this._Student = r._Student;
        }

        public RaiseHandRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new RaiseHandRecord(this);
        }
    }
}
