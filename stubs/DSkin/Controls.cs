// Stand-ins for the DSkin.Controls containers and label of the closed DSkin skin library: plain
// WinForms controls with the few skin members the screens set, mapped to WinForms where it has one.
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// A skinned container; its element offset is kept and put back by ResetOffset.
    /// </summary>
    public class DSkinBaseControl : Control
    {
        private int _offsetLocationLeft;

        public DSkinBaseControl()
        {
            // drawn inside the form: the keys stay with the form
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// The border's colour; none when empty.
        /// </summary>
        public Color RectangleColor { get; set; }

        /// <summary>
        /// Moves the control left by this many pixels from where it was placed.
        /// </summary>
        public int OffsetLocationLeft
        {
            get { return _offsetLocationLeft; }
            set
            {
                Left += _offsetLocationLeft - value;
                _offsetLocationLeft = value;
            }
        }

        public void ResetOffset()
        {
            OffsetLocationLeft = 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!RectangleColor.IsEmpty)
            {
                using (Pen pen = new Pen(RectangleColor))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    public class DSkinPanel : Panel
    {
        public Color TransparencyKey { get; set; }

        /// <summary>
        /// The size the panel is drawn at: its client area.
        /// </summary>
        public Size RenderSize
        {
            get { return ClientSize; }
        }
    }

    public class DSkinLabel : Label
    {
        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }
}
