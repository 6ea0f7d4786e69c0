using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Vector
{
	/// <summary>
	/// Base type for the vector-drawn board objects: arrows, pen strokes, erasers, highlighters and
	/// filled regions.
	/// </summary>
	[Serializable]
	internal abstract class Vector2D : Object2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vector2D(IPaper argPaper)
			: base(argPaper)
		{
		}

		/// <summary>
		/// The parameterless constructor leaves fields at their defaults, so callers must set them
		/// before use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Vector2D()
		{
		}

		/// <summary>
		/// Whether a line of the given width along the path's points reaches into the rectangle;
		/// the path is walked in steps of one unit.
		/// </summary>
		protected static bool PathIntersects(GraphicsPath argPath, RectangleF argRect, float argWidth)
		{
			argRect.Inflate(argWidth / 2f, argWidth / 2f);
			PointF[] points = argPath.PathPoints;
			for (int i = 0; i < points.Length; i++)
			{
				PointF from = i == 0 ? points[0] : points[i - 1];
				int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Math.Pow(points[i].X - from.X, 2) + Math.Pow(points[i].Y - from.Y, 2))));
				for (int step = 0; step <= steps; step++)
				{
					if (argRect.Contains(from.X + (points[i].X - from.X) * step / steps, from.Y + (points[i].Y - from.Y) * step / steps))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
