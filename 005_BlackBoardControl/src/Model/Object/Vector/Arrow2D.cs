/*
 * Builds a straight arrow as one GraphicsPath that holds an open shaft figure and a closed
 * triangular head, and keeps the start point, end point, path and bound in step. The constructor
 * and the EndPoint setter both rebuild the path with DrawArrow and then call CalcBound, which also
 * marks the arrow as needing a repaint. Transform applies one matrix to the two points and the
 * path together. GraphicsPath cannot be serialized, so its points, types and fill mode are copied
 * into plain fields for a serialization pass and turned back into a path after deserializing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BlackBoardControl.Model.Object.Vector
{
	[Serializable]
	internal class Arrow2D : Vector2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arrow2D(IPaper argPaper, PointF argStartPoint, PointF argEndPoint, Color argColor, float argWidth, DashStyle argDashStyle)
			: base(argPaper)
		{
			this.m_startPoint = argStartPoint;
			this.m_endPoint = argEndPoint;
			this.m_color = argColor;
			this.m_lineWidth = argWidth;
			this.m_dashStyle = argDashStyle;
			this.m_path = new GraphicsPath();
			// DrawArrow reads m_lineWidth for the head size, so the fields above must be set
			// before it runs.
			this.DrawArrow(this.m_path, argStartPoint, argEndPoint);
			this.CalcBound(this.m_path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Arrow2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawArrow(GraphicsPath argPath, PointF argStartPoint, PointF argEndPoint)
		{
			// The shaft, then the head: a triangle at the end point, three widths long (at least 10).
			argPath.Reset();
			float dx = argEndPoint.X - argStartPoint.X;
			float dy = argEndPoint.Y - argStartPoint.Y;
			float length = (float)Math.Sqrt(dx * dx + dy * dy);
			// A shaft shorter than one unit gets no head, which also keeps the division by length
			// below away from zero.
			if (length < 1f)
			{
				argPath.AddLine(argStartPoint, argEndPoint);
				return;
			}
			// The head is capped at the shaft's length so its base never falls behind the start
			// point; width 2 from (0,0) to (100,0) gives a head of 10, while a shaft only 6 long
			// gets a head of 6.
			float head = Math.Min(Math.Max(this.m_lineWidth * 3f, 10f), length);
			float ux = dx / length;
			float uy = dy / length;
			// headBase lies head units back from the tip along the unit direction (ux, uy); in the
			// example it is (90,0).
			PointF headBase = new PointF(argEndPoint.X - ux * head, argEndPoint.Y - uy * head);
			argPath.AddLine(argStartPoint, headBase);
			// A new figure keeps the triangle from being joined to the shaft's end by an extra
			// line.
			argPath.StartFigure();
			// The back corners sit head/2 to either side of headBase along the perpendicular, so
			// the head is as wide as it is long: (100,0), (90,5), (90,-5) in the example.
			argPath.AddPolygon(new PointF[]
			{
				argEndPoint,
				new PointF(headBase.X - uy * head / 2f, headBase.Y + ux * head / 2f),
				new PointF(headBase.X + uy * head / 2f, headBase.Y - ux * head / 2f)
			});
		}

		internal virtual PointF EndPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Once Lock has been called this setter does nothing, and the path and bound stay
				// as they are.
				if (this.m_locked)
				{
					return;
				}
				this.m_endPoint = value;
				this.DrawArrow(this.m_path, this.m_startPoint, value);
				this.CalcBound(this.m_path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Lock()
		{
			this.m_locked = true;
		}

		public Color Color
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_color;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_color = value;
				this.Rendered = false;
			}
		}

		public DashStyle DashStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_dashStyle;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual HatchBrush CreateBrush(Color argColor)
		{
			// With equal fore and back colours the hatch pattern fills as one flat colour.
			return new HatchBrush(HatchStyle.Percent90, argColor, argColor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Pen CreatePen(Color argColor, float argWidth, DashStyle argDashStyle)
		{
			Pen pen = new Pen(argColor, argWidth);
			pen.DashStyle = argDashStyle;
			pen.StartCap = LineCap.Round;
			pen.EndCap = LineCap.Round;
			return pen;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Render(Graphics argGraphics, Color argColor, float argWidth, DashStyle argDashStyle)
		{
			// The head figure is filled; the shaft is an open figure, which fills nothing.
			using (HatchBrush brush = this.CreateBrush(argColor))
			using (Pen pen = this.CreatePen(argColor, argWidth, argDashStyle))
			{
				argGraphics.FillPath(brush, this.m_path);
				argGraphics.DrawPath(pen, this.m_path);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Render(Graphics argGraphics)
		{
			this.Render(argGraphics, this.m_color, this.m_lineWidth, this.m_dashStyle);
			this.Rendered = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenderImage(Graphics argGraphics)
		{
			this.Render(argGraphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Contains(PointF argPoint)
		{
			// The hit pen is at least 6 wide so that a thin arrow can still be picked; a point
			// inside the filled head also counts.
			using (Pen pen = new Pen(Color.Black, Math.Max(this.m_lineWidth, 6f)))
			{
				return this.m_path.IsOutlineVisible(argPoint, pen) || this.m_path.IsVisible(argPoint);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(RectangleF argRect)
		{
			// A hit is a path sample inside the rectangle grown by half the line width, or the
			// rectangle's centre inside the filled head, which catches a small rectangle lying
			// wholly inside the head.
			return PathIntersects(this.m_path, argRect, this.m_lineWidth) || this.m_path.IsVisible(argRect.X + argRect.Width / 2f, argRect.Y + argRect.Height / 2f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Translate(float argOffsetX, float argOffsetY)
		{
			base.Translate(argOffsetX, argOffsetY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Scale(PointF argAnchor, float argScaleX, float argScaleY)
		{
			base.Scale(argAnchor, argScaleX, argScaleY);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RotateAt(float argAngle, PointF argCenter)
		{
			base.RotateAt(argAngle, argCenter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void CalcBound(GraphicsPath argPath)
		{
			RectangleF bound = argPath.GetBounds();
			// The bound is widened by half the pen width on every side, so a 4-wide arrow's bound
			// reaches 2 units past the path.
			bound.Inflate(this.m_lineWidth / 2f, this.m_lineWidth / 2f);
			this.m_bound = bound;
			this.Rendered = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
			if (this.m_path != null)
			{
				this.m_path.Dispose();
			}
			base.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			Arrow2D copy = (Arrow2D)base.Clone();
			// The copy gets its own path, so disposing or rebuilding one arrow's path leaves the
			// other's untouched.
			copy.m_path = (GraphicsPath)this.m_path.Clone();
			return copy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerializing]
		private void OnSerializing(StreamingContext argContext)
		{
			// m_path is NonSerialized, so these plain fields carry its geometry through the
			// formatter.
			this.m_pathPoints = this.m_path.PathPoints;
			this.m_pathTypes = this.m_path.PathTypes;
			this.m_pathFillMode = this.m_path.FillMode;
		}

		[OnSerialized]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSerialized(StreamingContext argContext)
		{
			// The arrays are needed only while writing, so the live object does not keep a second
			// copy of the path.
			this.m_pathPoints = null;
			this.m_pathTypes = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnDeserialized]
		private void OnDeserialized(StreamingContext argContext)
		{
			this.m_path = new GraphicsPath(this.m_pathPoints, this.m_pathTypes, this.m_pathFillMode);
			this.m_pathPoints = null;
			this.m_pathTypes = null;
		}

		protected override void Transform(Matrix argMatrix)
		{
			// The same matrix moves the start and end points with the path, so a later EndPoint
			// change rebuilds the arrow from the moved start.
			base.Transform(argMatrix);
			PointF[] points = new PointF[] { this.m_startPoint, this.m_endPoint };
			argMatrix.TransformPoints(points);
			this.m_startPoint = points[0];
			this.m_endPoint = points[1];
			this.m_path.Transform(argMatrix);
			this.CalcBound(this.m_path);
		}

		protected PointF m_startPoint;

		protected PointF m_endPoint;

		protected Color m_color;

		protected DashStyle m_dashStyle;

		protected bool m_locked;

		[NonSerialized]
		protected GraphicsPath m_path;

		private PointF[] m_pathPoints;

		private byte[] m_pathTypes;

		private FillMode m_pathFillMode;
	}
}
