/*
 * Timestamped record that holds a board's width, height and back color; Clone builds a new
 * BoardRecord through the copy constructor, which lets the base copy its fields first.
 */
using System.Drawing;

namespace RecordDrawing.Bean.Record
{
    public class BoardRecord : PririraRecord 
    {
        private float width;
        private float height;
        private Color backColor;

        public float Width { get => width; set => width = value; }
        public float Height { get => height; set => height = value; }
        public Color BackColor { get => backColor; set => backColor = value; }

        /// <summary>
        /// Width and height stay 0 and BackColor stays the default Color until the setters run.
        /// </summary>
        public BoardRecord()
        {

        }
        public BoardRecord(BoardRecord r) : base(r)
        {
            width = r.Width;
            height = r.Height;
            backColor = r.BackColor;
        }
        public override object Clone()
        {
            return new BoardRecord(this);
        }
    }
}
