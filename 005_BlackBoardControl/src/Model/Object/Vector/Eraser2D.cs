using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Vector
{
	/// <summary>
	/// Eraser stroke. It reuses the pen-stroke machinery and overrides how it is rendered,
	/// hit-tested and split.
	/// </summary>
	[Serializable]
	internal class Eraser2D : WatercolorPen2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Eraser2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Eraser2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, int argPointCount)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Eraser2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
		}

		/// <summary>
		/// Renders the stroke points into a Bitmap. GetRectangles can then read that bitmap back as
		/// rectangles of the given colour within a bound.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bitmap DrawBezier(Color argColor, DashStyle argDashStyle, float width, PointF[] points, int pointCount)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Bitmap DrawCurve(Pen pen, PointF[] points)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<Rectangle> GetRectangles(Bitmap bitmap, Color color, Rectangle bound)
		{
			return null;
		}

		/// <summary>
		/// GetPixel and SetPixel act on a raw device-context handle. The caller owns that handle
		/// and must keep it valid for the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color GetPixel(IntPtr hDC, int x, int y)
		{
			return default(Color);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPixel(IntPtr hDC, int x, int y, Color color)
		{
		}

		/// <summary>
		/// Returns a new Bitmap with the image's alpha scaled by opacityvalue, where 1 means
		/// unchanged and 0 means invisible.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap ChangeOpacity(Image img, float opacityvalue)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenderImage(Graphics argGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void AddNewObject(List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(PointF argPoint)
		{
			return default(bool);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(RectangleF argRect)
		{
			return default(bool);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override Pen CreatePen(Color argColor, DashStyle argDashStyle)
		{
			return default(Pen);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return null;
		}
	}
}
