/*
 * Makes an eraser stroke: a WatercolorPen2D that is always drawn solid, that hit testing never
 * finds, and whose pieces after an erase are again Eraser2D objects. It also carries bitmap
 * helpers that leave the stroke's own path alone. DrawBezier and DrawCurve draw points as a curve
 * onto a new transparent bitmap, GetRectangles scans a bitmap for runs of one colour, GetPixel and
 * SetPixel reach a device context's pixels through GDI, and ChangeOpacity returns a copy of an
 * image with its alpha scaled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Vector
{
	[Serializable]
	internal class Eraser2D : WatercolorPen2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Eraser2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth)
			: base(argPaper, argPosition, argColor, argWidth, DashStyle.Solid, null)
		{
		}

		/// <summary>
		/// Passes the point count on, which sizes the base class's pts array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Eraser2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, int argPointCount)
			: base(argPaper, argPosition, argColor, argWidth, argPointCount, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Eraser2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
			// The eraser paints the page's colour over what is under it, always as a solid stroke.
			base.Render(argGraphics, argColor, DashStyle.Solid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bitmap DrawBezier(Color argColor, DashStyle argDashStyle, float width, PointF[] points, int pointCount)
		{
			using (Pen pen = new Pen(argColor, width))
			{
				pen.DashStyle = argDashStyle;
				pen.StartCap = LineCap.Round;
				pen.EndCap = LineCap.Round;
				pen.LineJoin = LineJoin.Round;
				// Only the first pointCount points are drawn, or all of them if fewer are given; a
				// count of zero gives a blank bitmap.
				PointF[] used = new PointF[Math.Min(pointCount, points.Length)];
				Array.Copy(points, used, used.Length);
				return this.DrawCurve(pen, used);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bitmap DrawCurve(Pen pen, PointF[] points)
		{
			// A transparent picture of the page's size (or of the points' extent) with the curve on it.
			RectangleF extent = RectangleF.Empty;
			foreach (PointF point in points)
			{
				// Starting from RectangleF.Empty makes the union always include (0,0), so the
				// fallback size runs from the origin to the farthest point plus one pen width.
				extent = RectangleF.Union(extent, new RectangleF(point, SizeF.Empty));
			}
			Size size = this.m_paper != null && this.m_paper.Owner != null ? this.m_paper.Owner.PaperSize : Size.Ceiling(new SizeF(extent.Right + pen.Width, extent.Bottom + pen.Width));
			// Each side is at least one pixel, since Bitmap rejects a zero size.
			Bitmap bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height), PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				if (points.Length > 1)
				{
					// DrawCurve draws a cardinal spline through the points; a single point has no
					// curve, so it becomes a dot of the pen's width.
					g.DrawCurve(pen, points);
				}
				else if (points.Length == 1)
				{
					using (SolidBrush brush = new SolidBrush(pen.Color))
					{
						g.FillEllipse(brush, points[0].X - pen.Width / 2f, points[0].Y - pen.Width / 2f, pen.Width, pen.Width);
					}
				}
			}
			return bitmap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Rectangle> GetRectangles(Bitmap bitmap, Color color, Rectangle bound)
		{
			// Each run of the colour along a row gives one rectangle one pixel high.
			List<Rectangle> rectangles = new List<Rectangle>();
			// Clipping to the bitmap keeps GetPixel inside it.
			bound.Intersect(new Rectangle(0, 0, bitmap.Width, bitmap.Height));
			for (int y = bound.Top; y < bound.Bottom; y++)
			{
				int start = -1;
				// x runs one past bound.Right, where match is forced false, so a run touching the
				// right edge still closes; matching pixels 3, 4 and 5 in a row spanning 0 to 6
				// give Rectangle(3, y, 3, 1).
				for (int x = bound.Left; x <= bound.Right; x++)
				{
					bool match = x < bound.Right && bitmap.GetPixel(x, y).ToArgb() == color.ToArgb();
					if (match && start < 0)
					{
						start = x;
					}
					else if (!match && start >= 0)
					{
						rectangles.Add(new Rectangle(start, y, x - start, 1));
						start = -1;
					}
				}
			}
			return rectangles;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color GetPixel(IntPtr hDC, int x, int y)
		{
			uint color = BlackBoardControl.Util.Win32.Gdi32.GetPixel(hDC, x, y);
			// GDI returns a COLORREF laid out as 0x00BBGGRR, so red is the low byte; the Color
			// built here is opaque.
			return Color.FromArgb((int)(color & 0xff), (int)((color >> 8) & 0xff), (int)((color >> 16) & 0xff));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPixel(IntPtr hDC, int x, int y, Color color)
		{
			// Packs the colour back into the same BGR layout, dropping alpha.
			BlackBoardControl.Util.Win32.Gdi32.SetPixel(hDC, x, y, (uint)(color.R | (color.G << 8) | (color.B << 16)));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap ChangeOpacity(Image img, float opacityvalue)
		{
			Bitmap bitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (ImageAttributes attributes = new ImageAttributes())
			{
				ColorMatrix matrix = new ColorMatrix();
				// Matrix33 multiplies each pixel's alpha, so 0.5 halves it and 1 leaves the image
				// unchanged.
				matrix.Matrix33 = opacityvalue;
				attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				g.DrawImage(img, new Rectangle(0, 0, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attributes);
			}
			return bitmap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenderImage(Graphics argGraphics)
		{
			this.Render(argGraphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void AddNewObject(List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
			this.AddPiece(new Eraser2D(this.m_paper, argPoints[0], this.m_color, this.m_lineWidth), argPoints, argListNode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(PointF argPoint)
		{
			// An eraser stroke is never picked or selected.
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(RectangleF argRect)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Pen CreatePen(Color argColor, DashStyle argDashStyle)
		{
			return base.CreatePen(argColor, DashStyle.Solid);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return base.Clone();
		}
	}
}
