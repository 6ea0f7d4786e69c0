/*
 * Custom ToolStrip renderer for menus. It suppresses the default background, border, image margin,
 * check mark and button background. Menu items get a light blue fill, with a different blue and a
 * 2-pixel side inset when selected. Separators become a white band with two one-pixel lines, and
 * item text is drawn from the left edge. GetRoundedRectPath is a standalone static helper that
 * builds a rounded-rectangle path.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenleVia.Controls
{
    public sealed class CustomRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            var g = e.Graphics;
            SolidBrush solidBrush = new SolidBrush(e.TextColor);
            // The new font takes only the name and size, so bold, italic and other styles of the
            // item font are not drawn.
            Font font = new Font(e.TextFont.Name, e.TextFont.Size);

            // Text starts at x = 0, ignoring TextRectangle.X and the item's text alignment.
            g.DrawString(e.Text, font,solidBrush, 0, e.TextRectangle.Y);
        }
        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            var item = e.Item;

            if (item != null)
            {

                SolidBrush solidBrush;
                if (item.Selected)
                {
                    solidBrush = new SolidBrush(Color.FromArgb(203, 232, 246));

                    // Selected items are inset 2 pixels on each side. A 100-pixel item, for
                    // example, gets a 96-pixel fill starting at x = 2.
                    e.Graphics.FillRectangle(solidBrush, new Rectangle(2, 0, item.Width-4, item.Height));

                }
                else
                {


                    solidBrush = new SolidBrush(Color.FromArgb(223, 240, 250));
                    e.Graphics.FillRectangle(solidBrush, new Rectangle(0, 0, item.Width, item.Height));
                }

            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rect = e.Item.Bounds;

            g.FillRectangle(Brushes.White,rect);

            // The two lines sit at y = 10 and 11 and stop 4 pixels short of the item's width.
            g.DrawLine(new Pen(Brushes.FloralWhite), 0, 10, e.Item.Width - 4, 10);
            g.DrawLine(new Pen(Brushes.Gainsboro), 0, 11, e.Item.Width - 4, 11);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
        }

        /// <summary>
        /// 绘制圆角矩形
        /// </summary>
        /// <param name="rect">要绘制的大小</param>
        /// <param name="radius">角度半径</param>
        /// <returns>返回圆角GraphicsPath</returns>
        public static GraphicsPath GetRoundedRectPath(Rectangle rect, int radius)
        {
            // The radius is used directly as the arc box size, so each corner's drawn radius is
            // half of it; a radius of 10 gives 5-pixel corners.
            int diameter = radius;
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();

            // 左上角
            path.AddArc(arcRect, -180, 90);

            // 右上角
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, -90, 90);

            // 右下角
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);

            // 左下角
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);

            // Consecutive arcs are joined by straight edges, and CloseFigure adds the final left
            // edge back to the first arc.
            path.CloseFigure();
            return path;
        }
    }
}
