/*
 * Records a saved screen capture: who saved it, which paper it belongs to by number, id and
 * creation time, the kind of save, and a source string. Values are set through properties. The
 * copy constructor carries them over field by field, and Clone uses it so that a clone keeps the
 * same runtime type.
 */
using Entity.Bean;
using System;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 保存当前屏幕记录
    /// </summary>
    public class SaveScreenRecord : SmartClassRecord
    {
        /// <summary>
        /// 用户Id
        /// </summary>
        private string _UserId;
        public string UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        /// <summary>
        /// 纸张序号
        /// </summary>
        private int _PaperNo;
        /// <summary>
        /// PaperNo and PaperId are set separately, and nothing here keeps the two consistent with
        /// each other.
        /// </summary>
        public int PaperNo
        {
            get { return _PaperNo; }
            set { _PaperNo = value; }
        }

        /// <summary>
        /// 纸张Id
        /// </summary>
        private string _PaperId;
        public string PaperId
        {
            get { return _PaperId; }
            set { _PaperId = value; }
        }

        /// <summary>
        /// 纸张创建时间
        /// </summary>
        private DateTime _PaperCreateDateTime;
        /// <summary>
        /// DateTime is a value type, so each copy holds its own timestamp. A new record starts at
        /// DateTime.MinValue until this is set.
        /// </summary>
        public DateTime PaperCreateDateTime
        {
            get { return _PaperCreateDateTime; }
            set { _PaperCreateDateTime = value; }
        }

        /// <summary>
        /// 保存截图类型
        /// </summary>
        private SaveScreenType _SaveScreenType;
        public SaveScreenType SaveScreenType
        {
            get { return _SaveScreenType; }
            set { _SaveScreenType = value; }
        }

        /// <summary>
        /// Src
        /// </summary>
        private string _Src;
        public string Src
        {
            get { return _Src; }
            set { _Src = value; }
        }



        /// <summary>
        /// 复制构造
        /// </summary>
        /// <param name="r"></param>
        public SaveScreenRecord(SaveScreenRecord r) : base(r)
        {
            this._UserId = r._UserId;
            this._PaperNo = r._PaperNo;
            this._PaperId = r._PaperId;
            this._PaperCreateDateTime = r._PaperCreateDateTime;
            this._SaveScreenType = r._SaveScreenType;
            this._Src = r._Src;
        }

        /// <summary>
        /// Strings start as null and PaperNo starts at zero.
        /// </summary>
        public SaveScreenRecord() : base() { }

        /// <summary>
        /// 克隆
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            return new SaveScreenRecord(this);
        }
    }
}
