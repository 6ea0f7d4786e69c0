// Stand-ins for DSkin.DirectUI (closed DSkin skin library): DuiButton, DuiLabel and the Dui mouse event as
// thin WinForms controls drawing their colours, images and text.
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    public delegate void DuiMouseEventHandler(object sender, DuiMouseEventArgs e);

    public class DuiButton : Control
    {
        private ToolTip _toolTip;
        private string _toolTipText;

        public DuiButton()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor { get; set; }

        public Color NormalBorderColor { get; set; }

        public Color NormalFore { get; set; }

        public Image NormalImage { get; set; }

        public Image Image { get; set; }

        public string ToolTipText
        {
            get { return _toolTipText; }
            set
            {
                _toolTipText = value;
                if (_toolTip == null)
                    _toolTip = new ToolTip();
                _toolTip.SetToolTip(this, value);
            }
        }

        public new event DuiMouseEventHandler MouseClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (MouseClick != null)
                MouseClick(this, new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = Image ?? NormalImage;
            if (image != null)
                e.Graphics.DrawImage(image, (Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
            if (!string.IsNullOrEmpty(Text))
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, NormalFore.IsEmpty ? ForeColor : NormalFore);
            Color border = BorderColor.IsEmpty ? NormalBorderColor : BorderColor;
            if (!border.IsEmpty)
            {
                using (Pen pen = new Pen(border))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }

    public class DuiLabel : Label
    {
        public Font ExFont
        {
            get { return Font; }
            set
            {
                if (value != null)
                    Font = value;
            }
        }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }
}
