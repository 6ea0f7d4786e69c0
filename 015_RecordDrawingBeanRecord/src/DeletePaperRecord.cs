/*
 * Timestamped record with a paper number and a paper count; Clone copies both along with the base
 * fields.
 */
namespace RecordDrawing.Bean.Record
{
    public class DeletePaperRecord : PririraRecord
    {
        private int paperNo;
        private int paperCount;

        public int PaperNo { get => paperNo; set => paperNo=value; }
        public int PaperCount { get => paperCount; set => paperCount=value; }

        public DeletePaperRecord()
        {

        }
        /// <summary>
        /// Chains to base(r), so Timestamp, RecordType and CreateDateTime come across too; a null r
        /// throws before these lines run.
        /// </summary>
        public DeletePaperRecord(DeletePaperRecord r) : base(r)
        {
            this.paperNo = r.PaperNo;
            this.paperCount = r.PaperCount;
        }
        public override object Clone()
        {
            return new DeletePaperRecord(this);
        }
    }
}
