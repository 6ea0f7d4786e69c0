/*
 * Records the right answer set for an exam item, holding an id and the answer text, both strings,
 * on top of the base smart-class record. The copy constructor that Clone calls duplicates both.
 */
using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 设置习题正确答案记录
    /// </summary>
    public class SetExamRightAnswerRecord : SmartClassRecord
    {
        /// <summary>
        /// 习题Id
        /// </summary>
        private string _ExamId;
        public string ExamId
        {
            get { return _ExamId; }
            set { _ExamId = value; }
        }

        /// <summary>
        /// 正确答案
        /// </summary>
        private string _RightAnser;
        public string RightAnser
        {
            get { return _RightAnser; }
            set { _RightAnser = value; }
        }
        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public SetExamRightAnswerRecord(SetExamRightAnswerRecord r) : base(r)
        {
            // Both strings are copied by reference, which is harmless because strings are
            // immutable.
            this._ExamId = r._ExamId;
            this._RightAnser = r._RightAnser;
        }

        public SetExamRightAnswerRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new SetExamRightAnswerRecord(this);
        }
    }
}
