/*
 * Arrow record that adds a stroke width and color to the PririraRecord fields, with Clone going
 * through the copy constructor below.
 */
using System.Drawing;

namespace RecordDrawing.Bean.Record
{
    public class ArrowRecord : PririraRecord
    {
        private float width;
        private Color color;

        public float ArrowWidth { get => width; set => width = value; }
        public Color ArrowColor { get => color; set => color = value; }

        public ArrowRecord()
        {

        }
        /// <summary>
        /// Chains to base(r) first, so the timestamp, record type and creation time are copied as
        /// well.
        /// </summary>
        public ArrowRecord(ArrowRecord r) : base(r)
        {
            this.width = r.ArrowWidth;
            this.color = r.ArrowColor;
        }
        public override object Clone()
        {
            return new ArrowRecord(this);
        }
    }
}
