using System;
using System.Drawing;
using System.Windows.Forms;
using RenleVia.Components;

namespace RenleVia.Lib.Spotlight
{
    /// <summary>
    /// The spotlight's rectangle and what the mouse does to it: a drag from its body or outside it
    /// draws a new rectangle, a drag on a handle resizes it. Points are kept on the screen.
    /// The last saved rectangle, colour and width are those of IccConfigHelper.
    /// </summary>
    public class SpotlightToolbarLib
    {
        /// <summary>
        /// Half the size of a handle, in pixels.
        /// </summary>
        private const int HandleSize = 6;

        private Point _downPoint;
        private Rectangle _downRect;
        private bool _pressed;

        public SpotlightToolbarLib()
        {
            ScreenDraw = new ScreenDraw(this);
            GreenType = WasherType.PaintPicturesAnyButton;
        }

        public Rectangle ST_SelectRect { get; set; }

        public Rectangle ST_LastSelectRect
        {
            get { return IccConfigHelper.ST_SpotlightRect; }
        }

        public Color ST_RectColor { get; set; }

        public Color ST_LastRectColor
        {
            get { return IccConfigHelper.ST_PenColor; }
        }

        public int ST_RectLineWidth { get; set; }

        public int ST_LastRectLineWidth
        {
            get { return IccConfigHelper.ST_PenSize; }
        }

        public int ST_ScreenWidth { get; set; }

        public int ST_ScreenHeight { get; set; }

        public ScreenDraw ScreenDraw { get; private set; }

        /// <summary>
        /// The part of the rectangle under the mouse, or being dragged.
        /// </summary>
        public WasherType GreenType { get; set; }

        /// <summary>
        /// True while the magnifier follows the mouse.
        /// </summary>
        public bool IsCapture { get; set; }

        /// <summary>
        /// The last press.
        /// </summary>
        public int ST_X { get; private set; }

        public int ST_Y { get; private set; }

        public ToolType ST_SelectedToolType { get; set; }

        /// <summary>
        /// True while a handle is dragged.
        /// </summary>
        public bool ST_Resizing { get; private set; }

        public bool ST_IsUseSpotlight
        {
            set { IccConfigHelper.ST_IsUseSpotlight = value; }
        }

        public Rectangle ST_SpotlightRect
        {
            get { return IccConfigHelper.ST_SpotlightRect; }
            set { IccConfigHelper.ST_SpotlightRect = value; }
        }

        public Color ST_PenColor
        {
            set { IccConfigHelper.ST_PenColor = value; }
        }

        public int ST_PenSize
        {
            set { IccConfigHelper.ST_PenSize = value; }
        }

        /// <summary>
        /// The toolbar is shown for the spotlight tool, not for the eraser.
        /// </summary>
        public bool HaveSelectedToolButton()
        {
            return ST_SelectedToolType == ToolType.Fbi;
        }

        /// <summary>
        /// Which part of the rectangle is at (x, y): a handle, the body (inside) or elsewhere (outside).
        /// </summary>
        public WasherType HitTest(int x, int y, WasherType inside, WasherType outside)
        {
            Rectangle r = ST_SelectRect;
            if (r.IsEmpty)
                return outside;
            bool left = Math.Abs(x - r.Left) <= HandleSize, right = Math.Abs(x - r.Right) <= HandleSize;
            bool top = Math.Abs(y - r.Top) <= HandleSize, bottom = Math.Abs(y - r.Bottom) <= HandleSize;
            bool inX = x > r.Left + HandleSize && x < r.Right - HandleSize, inY = y > r.Top + HandleSize && y < r.Bottom - HandleSize;
            if (left && top) return WasherType.RectLeftTop;
            if (right && top) return WasherType.RectRightTop;
            if (left && bottom) return WasherType.RectLeftBottom;
            if (right && bottom) return WasherType.RectRightBottom;
            if (top && inX) return WasherType.RectCenterTop;
            if (bottom && inX) return WasherType.RectCenterBottom;
            if (left && inY) return WasherType.RectCenterLeft;
            if (right && inY) return WasherType.RectCenterRight;
            return r.Contains(x, y) ? inside : outside;
        }

        public void MouseDown(int x, int y, MouseButtons button, ref Point point, WasherType greenType, WasherType greenType2)
        {
            point = Clamp(x, y);
            ST_X = point.X;
            ST_Y = point.Y;
            _downPoint = point;
            _downRect = ST_SelectRect;
            _pressed = button == MouseButtons.Left;
            GreenType = HitTest(point.X, point.Y, greenType, greenType2);
            ST_Resizing = _pressed && IsHandle(GreenType);
        }

        /// <summary>
        /// Without a press only the part under the mouse is found; with one the rectangle follows
        /// the drag.
        /// </summary>
        public void MouseMove(int x, int y, MouseButtons button, ref Point point, Bitmap bitmap, WasherType greenType, WasherType greenType2)
        {
            ScreenDraw.Target = bitmap;
            point = Clamp(x, y);
            if (!_pressed || button != MouseButtons.Left)
            {
                GreenType = HitTest(point.X, point.Y, greenType, greenType2);
                if (IsCapture)
                    ScreenDraw.HotPot = point;
                return;
            }
            Rectangle r = _downRect;
            int dx = point.X - _downPoint.X, dy = point.Y - _downPoint.Y;
            switch (GreenType)
            {
                case WasherType.RectLeftTop: r = FromEdges(r.Left + dx, r.Top + dy, r.Right, r.Bottom); break;
                case WasherType.RectRightTop: r = FromEdges(r.Left, r.Top + dy, r.Right + dx, r.Bottom); break;
                case WasherType.RectLeftBottom: r = FromEdges(r.Left + dx, r.Top, r.Right, r.Bottom + dy); break;
                case WasherType.RectRightBottom: r = FromEdges(r.Left, r.Top, r.Right + dx, r.Bottom + dy); break;
                case WasherType.RectCenterTop: r = FromEdges(r.Left, r.Top + dy, r.Right, r.Bottom); break;
                case WasherType.RectCenterBottom: r = FromEdges(r.Left, r.Top, r.Right, r.Bottom + dy); break;
                case WasherType.RectCenterLeft: r = FromEdges(r.Left + dx, r.Top, r.Right, r.Bottom); break;
                case WasherType.RectCenterRight: r = FromEdges(r.Left, r.Top, r.Right + dx, r.Bottom); break;
                case WasherType.RectAnyButton: r.Offset(dx, dy); break;
                default: r = FromEdges(_downPoint.X, _downPoint.Y, point.X, point.Y); break;
            }
            ST_SelectRect = r;
        }

        public void MouseUp(int x, int y, MouseButtons button, ref Point point, WasherType greenType, WasherType greenType2)
        {
            point = Clamp(x, y);
            _pressed = false;
            ST_Resizing = false;
        }

        /// <summary>
        /// The toolbar's place: centred under the rectangle, above it when there is no room below,
        /// always inside the panel.
        /// </summary>
        public Rectangle ToolBarLocation(Rectangle toolbar, Size panelSize, Size screenSize)
        {
            Rectangle r = ST_SelectRect;
            int x = r.Left + (r.Width - toolbar.Width) / 2;
            int y = r.Bottom + 10;
            if (y + toolbar.Height > panelSize.Height)
                y = r.Top - toolbar.Height - 10;
            x = Math.Max(0, Math.Min(x, panelSize.Width - toolbar.Width));
            y = Math.Max(0, Math.Min(y, panelSize.Height - toolbar.Height));
            return new Rectangle(new Point(x, y), toolbar.Size);
        }

        /// <summary>
        /// Keeps the screen image of the rectangle (CommonHelpers.CacheImage) for the magnifier.
        /// </summary>
        public void CreateCacheImage()
        {
            ScreenDraw.Source = CommonHelpers.CacheImage;
            ScreenDraw.Zoom = 1;
        }

        public void SetCacheImageHighlight()
        {
            ScreenDraw.Zoom = 2;
        }

        public void SetCacheImageNormalHighlight()
        {
            ScreenDraw.Zoom = 1;
        }

        /// <summary>
        /// The magnifier starts at the last press.
        /// </summary>
        public void CaptureMouseHandlePoint()
        {
            ScreenDraw.HotPot = new Point(ST_X, ST_Y);
        }

        private static bool IsHandle(WasherType type)
        {
            return type != WasherType.NormalAnyButton && type != WasherType.RectAnyButton && type != WasherType.PaintPicturesAnyButton;
        }

        private Point Clamp(int x, int y)
        {
            int width = ST_ScreenWidth > 0 ? ST_ScreenWidth : int.MaxValue, height = ST_ScreenHeight > 0 ? ST_ScreenHeight : int.MaxValue;
            return new Point(Math.Max(0, Math.Min(x, width - 1)), Math.Max(0, Math.Min(y, height - 1)));
        }

        private static Rectangle FromEdges(int x1, int y1, int x2, int y2)
        {
            return Rectangle.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
        }
    }

    /// <summary>
    /// The magnifier: draws the screen image of the rectangle, zoomed about the hot spot, into the
    /// rectangle of the target layer.
    /// </summary>
    public class ScreenDraw
    {
        private readonly SpotlightToolbarLib _owner;

        public ScreenDraw(SpotlightToolbarLib owner)
        {
            _owner = owner;
            Zoom = 1;
        }

        public Bitmap Target { get; set; }

        public Bitmap Source { get; set; }

        public Point HotPot { get; set; }

        public int Zoom { get; set; }

        public void DrawToGraphHotPot()
        {
            Rectangle r = _owner.ST_SelectRect;
            if (Target == null || Source == null || r.Width <= 0 || r.Height <= 0)
                return;
            // the hot spot, within the rectangle, stays where it is while the image grows around it
            float hx = Math.Max(0, Math.Min(HotPot.X - r.Left, r.Width)), hy = Math.Max(0, Math.Min(HotPot.Y - r.Top, r.Height));
            RectangleF source = new RectangleF(hx - hx / Zoom, hy - hy / Zoom, (float)Source.Width / Zoom, (float)Source.Height / Zoom);
            using (Graphics g = Graphics.FromImage(Target))
            {
                g.DrawImage(Source, r, source, GraphicsUnit.Pixel);
            }
        }
    }
}
