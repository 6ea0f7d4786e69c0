/*
 * Pen width and color on top of PririraRecord. Clone returns a new StyleRecord from the copy
 * constructor, and because Color is a struct, the copy holds its own color value.
 */
using System.Drawing;

namespace RecordDrawing.Bean.Record
{
    public class StyleRecord : PririraRecord
    {
        ///<summary>
        //笔的宽度。
        ///</summary>
        public float PenWidth { get; set; }

        ///<summary>
        //笔的颜色。
        ///</summary>
        public Color PenColor { get; set; }

        public StyleRecord()
        {
		}

        public StyleRecord(StyleRecord r) : base(r) {
			PenWidth = r.PenWidth;
			PenColor = r.PenColor;
		}

		public override object Clone()
        {
			return new StyleRecord(this);
		}
	}
}
