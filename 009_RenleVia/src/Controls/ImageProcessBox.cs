using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenleVia.Controls
{
    /// <summary>
    /// The spotlight's drawing surface: paints its first image (the screen picture) where it lies
    /// on the screen, lets its owner paint the layers over it, and draws the frame of a drag.
    /// Its layered events come with every invalidation and every paint.
    /// </summary>
    public class ImageProcessBox : Control
    {
        private List<Image> _images = new List<Image>();
        private Point _downPoint;

        public ImageProcessBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            Controls.Add(new DrawingBoard { Name = "drawingBoard", Visible = false });
        }

        public bool MousePressed { get; set; }

        public event InvalidateEventHandler LayeredInvalidated;

        public event PaintEventHandler LayeredPaintEvent;

        /// <summary>
        /// The screen picture first, then the layers.
        /// </summary>
        public void SetImageList(IList<Image> images)
        {
            _images = new List<Image>(images);
            Invalidate();
        }

        /// <summary>
        /// A drag starts at (x, y). (Named apart from the MouseDown event.)
        /// </summary>
        public void MouseDownAt(int x, int y)
        {
            _downPoint = new Point(x, y);
        }

        /// <summary>
        /// Draws the frame from the drag's start to (x, y) on the layer. (Named apart from the
        /// MouseMove event.)
        /// </summary>
        public void MouseMoveTo(int x, int y, ref Bitmap layer)
        {
            using (Graphics g = Graphics.FromImage(layer))
            using (Pen pen = new Pen(Color.White) { DashStyle = DashStyle.Dash })
            {
                g.DrawRectangle(pen, Rectangle.FromLTRB(System.Math.Min(_downPoint.X, x), System.Math.Min(_downPoint.Y, y), System.Math.Max(_downPoint.X, x), System.Math.Max(_downPoint.Y, y)));
            }
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (_images.Count > 0 && _images[0] != null)
            {
                Point origin = PointToScreen(Point.Empty);
                e.Graphics.DrawImage(_images[0], -origin.X, -origin.Y, _images[0].Width, _images[0].Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (LayeredPaintEvent != null)
                LayeredPaintEvent(this, e);
            base.OnPaint(e);
        }

        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            if (LayeredInvalidated != null)
                LayeredInvalidated(this, e);
        }
    }
}
