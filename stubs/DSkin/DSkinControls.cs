// Stand-ins for DSkin.Controls (closed DSkin skin library): DSkinBaseControl, DSkinPanel and DSkinLabel as
// thin WinForms controls with the members the forms set.
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>
    /// A container drawing its border in RectangleColor (none when empty).
    /// </summary>
    public class DSkinBaseControl : Control
    {
        private int _offsetLocationLeft;

        public DSkinBaseControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
            // drawn inside the form: the keys stay with the form
            SetStyle(ControlStyles.Selectable, false);
        }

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
        /// The size the panel draws at.
        /// </summary>
        public Size RenderSize
        {
            get { return ClientSize; }
        }
    }

    public class DSkinLabel : Label
    {
        /// <summary>
        /// The skin's name for TextAlign.
        /// </summary>
        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }
    }
}
