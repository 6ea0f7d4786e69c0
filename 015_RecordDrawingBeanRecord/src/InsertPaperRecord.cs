using Entity.Bean;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 插入纸张记录
    /// </summary>
    public class InsertPaperRecord : PririraRecord
    {
        /// <summary>
        /// 纸张序号
        /// </summary>
        private int _PaperNo;
        public int PaperNo
        {
            get { return _PaperNo; }
            set { _PaperNo = value; }
        }


        /// <summary>
        /// 插入纸张数量
        /// </summary>
        private int _InsertPaperCount;
        /// <summary>
        /// InsertPaperCount is the number of pages inserted at PaperNo; PaperCount is the total
        /// number of pages kept with it, held as its own value rather than derived.
        /// </summary>
        public int InsertPaperCount
        {
            get { return _InsertPaperCount; }
            set { _InsertPaperCount = value; }
        }

        /// <summary>
        /// 纸张总数
        /// </summary>
        private int _PaperCount;
        public int PaperCount
        {
            get { return _PaperCount; }
            set { _PaperCount = value; }
        }

        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public InsertPaperRecord(InsertPaperRecord r) : base(r)
        {
            // The three paper counts are copied here; base(r) copies the fields of the base
            // record.
            this._PaperNo = r._PaperNo;
            this._InsertPaperCount = r._InsertPaperCount;
            this._PaperCount = r._PaperCount;
        }

        public InsertPaperRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Clone goes through the copy constructor, so it yields a new record of the same type.
            return new InsertPaperRecord(this);
        }
    }
}
