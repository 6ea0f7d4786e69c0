using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace RenleVia.Components
{
    public static class CommonHelpers
    {
        /// <summary>
        /// The screen image of the spotlight's rectangle, kept for the magnifier.
        /// </summary>
        public static Bitmap CacheImage { get; set; }

        /// <summary>
        /// A screen-sized image that dims everything but the rectangle, which stays clear.
        /// </summary>
        public static Bitmap ST_CreateHoleImage(Rectangle rect)
        {
            Size size = Screen.PrimaryScreen.Bounds.Size;
            Bitmap bitmap = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(IccConfigHelper.ST_ShadowColor);
                g.CompositingMode = CompositingMode.SourceCopy;
                using (SolidBrush clear = new SolidBrush(Color.Transparent))
                    g.FillRectangle(clear, rect);
            }
            return bitmap;
        }
    }
}
