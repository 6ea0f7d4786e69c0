using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace RenleVia.Components
{
    /// <summary>
    /// The screen: captures of it, and the surface of the spotlight's layered window.
    /// </summary>
    public static class ScreenHelp
    {
        public static Screen PrimaryScreen
        {
            get { return Screen.PrimaryScreen; }
        }

        /// <summary>
        /// Copies the screen within the rectangle into the bitmap, at its top left corner.
        /// </summary>
        public static void DrawToBitmap(Bitmap bitmap, Rectangle rect)
        {
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(rect.Location, Point.Empty, rect.Size);
            }
        }

        /// <summary>
        /// A picture of the screen within the rectangle.
        /// </summary>
        public static Image GetScreen(Rectangle rect)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, rect.Width), Math.Max(1, rect.Height), PixelFormat.Format32bppArgb);
            DrawToBitmap(bitmap, rect);
            return bitmap;
        }

        /// <summary>
        /// Puts the bitmap, with its transparency, on the layered window. This machine's windows have
        /// no per-pixel transparency (a Windows host feature): the spotlight's image box paints the
        /// same layer over the screen picture instead, so nothing is left to do here.
        /// </summary>
        public static void UpdateLayeredWindow(IntPtr hWnd, ref Rectangle rect, Bitmap bitmap)
        {
        }

        /// <summary>
        /// Puts the window's own surface on it again (see above).
        /// </summary>
        public static void UpdateLayeredWindow(IntPtr hWnd, ref Rectangle rect)
        {
        }
    }

    public static class ImageExtensions
    {
        public static Bitmap ToDrawingBitmap(this Image image)
        {
            return image as Bitmap ?? new Bitmap(image);
        }

        /// <summary>
        /// False for null, disposed and empty images.
        /// </summary>
        public static bool IsValidImage(this Bitmap bitmap)
        {
            try
            {
                return bitmap != null && bitmap.Width > 0 && bitmap.Height > 0;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// This size scaled to fit within the other, its proportions kept.
        /// </summary>
        public static Size ProportionSize(this Size size, Size bounds)
        {
            if (size.Width <= 0 || size.Height <= 0)
                return size;
            double scale = Math.Min((double)bounds.Width / size.Width, (double)bounds.Height / size.Height);
            return new Size((int)(size.Width * scale), (int)(size.Height * scale));
        }
    }
}
