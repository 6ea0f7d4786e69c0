/*
 * Timestamped record holding an eraser width; the copy constructor sets it after the base fields,
 * and Clone returns an EraserRecord built that way.
 */
namespace RecordDrawing.Bean.Record
{
    public class EraserRecord : PririraRecord
    {
        private float eraserWidth;

        public float EraserWidth { get => eraserWidth; set => eraserWidth=value; }

        public EraserRecord()
        {

        }
        public EraserRecord(EraserRecord r) : base(r)
        {
            this.eraserWidth = r.EraserWidth;
        }
        public override object Clone()
        {
            return new EraserRecord(this);
        }
    }
}
