/*
 * Timestamped record with an integer IsAll value and a back color, both copied along with the base
 * fields when Clone runs.
 */
using System.Drawing;

namespace RecordDrawing.Bean.Record
{
    public class ClearRecord : PririraRecord 
    {
        /// <summary>
        /// Stored as an int, so any integer can be set here, not only 0 or 1.
        /// </summary>
        private int isAll;
        private Color backColor;

        public int IsAll { get => isAll; set => isAll=value; }
        public Color BackColor { get => backColor; set => backColor=value; }

        public ClearRecord()
        {

        }
        public ClearRecord(ClearRecord r) : base(r)
        {
            this.isAll = r.IsAll;
            this.backColor = r.BackColor;
        }
        public override object Clone()
        {
            return new ClearRecord(this);
        }
    }
}
