using System.Windows.Forms;

namespace RenleVia.Controls
{
    /// <summary>
    /// The board of the spotlight's pen strokes, inside its image box ("drawingBoard"). The
    /// spotlight draws its frame into its layers, so the board stays hidden.
    /// </summary>
    public class DrawingBoard : Control
    {
        public DrawingBoard()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = System.Drawing.Color.Transparent;
            Dock = DockStyle.Fill;
        }
    }
}
