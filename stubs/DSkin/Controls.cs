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
        public Color RectangleColor { get; set; }

        public int OffsetLocationLeft { get; set; }

        public void ResetOffset()
        {
            OffsetLocationLeft = 0;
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
