/*
 * Carries a paper number and paper id on top of PririraRecord. Clone returns a new SwitchRecord
 * whose copy constructor copies both values after the base part.
 */
using Entity.Bean;
using Newtonsoft.Json;

namespace RecordDrawing.Bean.Record
{
    /// <summary>
    /// 切换试卷
    /// </summary>
    public class SwitchRecord : PririraRecord
    {
        public int PaperNo { get; set; }
        public string PaperId { get; set; }

        public SwitchRecord()
        {
		}

        public SwitchRecord(SwitchRecord r) : base(r) {
			PaperNo = r.PaperNo;
			PaperId = r.PaperId;
		}

		public override object Clone()
        {
            return new SwitchRecord(this);
        }
    }
}
