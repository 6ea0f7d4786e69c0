// Stand-ins for the DSkin.DirectUI elements of the closed DSkin skin library: windowless elements
// there, plain WinForms controls here, with the skin members the screens set.
using System.Drawing;
using System.Windows.Forms;

namespace DSkin.DirectUI
{
    public delegate void DuiMouseEventHandler(object sender, DuiMouseEventArgs e);

    public class DuiMouseEventArgs : MouseEventArgs
    {
        public DuiMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta)
        {
        }
    }

    /// <summary>
    /// A button whose MouseClick hands on DuiMouseEventArgs; its normal colours and image are the
    /// control's own.
    /// </summary>
    public class DuiButton : Button
    {
        public new event DuiMouseEventHandler MouseClick;

        public Color BorderColor { get; set; }

        public Color NormalBorderColor { get; set; }

        public Color NormalFore
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        public Image NormalImage
        {
            get { return Image; }
            set { Image = value; }
        }

        private ToolTip _toolTip;
        private string _toolTipText;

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

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (MouseClick != null)
            {
                MouseClick(this, new DuiMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
            }
        }
    }

    public class DuiLabel : Label
    {
        public Font ExFont { get; set; }

        public Color TextColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }
    }
}
