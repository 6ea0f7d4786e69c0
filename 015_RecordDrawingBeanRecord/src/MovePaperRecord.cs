using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 移动纸张记录
    /// </summary>
    public class MovePaperRecord : PririraRecord
    {
        /// <summary>
        /// 源纸张序号
        /// </summary>
        private int _SourcePaperNo;
        public int SourcePaperNo
        {
            get { return _SourcePaperNo; }
            set { _SourcePaperNo = value; }
        }

        /// <summary>
        /// 目标纸张序号
        /// </summary>
        private int _TargetPaperNo;
        public int TargetPaperNo
        {
            get { return _TargetPaperNo; }
            set { _TargetPaperNo = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public MovePaperRecord(MovePaperRecord r) : base(r)
        {
            // Both paper numbers are copied, and base(r) copies the base record; a move with equal
            // source and target is kept as given.
            this._SourcePaperNo = r._SourcePaperNo;
            this._TargetPaperNo = r._TargetPaperNo;
        }

        public MovePaperRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone returns a separate record through the copy constructor.
            return new MovePaperRecord(this);
        }
    }
}
