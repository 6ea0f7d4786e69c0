/*
 * Records a freehand stroke as it is drawn, then draws, hit-tests, transforms, splits and
 * serializes it. Start sets the first point and an empty path. Each AddPoint appends a line from
 * the previous point and can draw that segment at once, and EndPoint adds the final point and
 * marks the stroke ended. Until a second distinct point arrives the path is empty and the stroke
 * is a dot at m_firstPoint, which rendering, hit testing, bounds and serialization each handle.
 * Erase cuts the stroke where an eraser path covers it and inserts what is left as new strokes
 * after this one in its linked list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BlackBoardControl.Model.Object.Vector
{
	[Serializable]
	internal class WatercolorPen2D : Vector2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, InkPoint argInkPoint)
			: this(argPaper, argPosition, argColor, argWidth, DashStyle.Solid, argInkPoint)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, DashStyle argDashStyle, InkPoint argInkPoint)
			: base(argPaper)
		{
			this.Start(argPosition, argColor, argWidth, argDashStyle, argInkPoint);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, int argPointCount, InkPoint argInkPoint)
			: base(argPaper)
		{
			this.Start(argPosition, argColor, argWidth, DashStyle.Solid, argInkPoint);
			// Only this constructor allocates pts; the other constructors leave it null.
			this.pts = new PointF[argPointCount];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected WatercolorPen2D()
		{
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

		public GraphicsPath Path
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.m_path;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint)
		{
			this.AddPoint(argPoint, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint, InkPoint argInkPoint)
		{
			this.AddPoint(argPoint, null, argInkPoint);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint, Graphics argGraphics, InkPoint argInkPoint)
		{
			// With an empty path the previous point is the first point, so the first AddPoint
			// draws from where the stroke began.
			PointF last = this.m_path.PointCount == 0 ? this.m_firstPoint : this.m_path.GetLastPoint();
			// A point equal to the previous one is ignored: no zero-length segment is added, and
			// neither the count nor the ink points change.
			if (last == argPoint)
			{
				return;
			}
			this.m_path.AddLine(last, argPoint);
			// m_pointCount starts at 1 for the first point, so a first point plus three distinct
			// added points gives 4.
			this.m_pointCount++;
			if (argInkPoint != null)
			{
				this.m_inkPoints.Add(argInkPoint);
			}
			// When a Graphics is given, only the new segment is drawn, with the same pen Render
			// uses, so the live stroke matches the later full repaint.
			if (argGraphics != null)
			{
				using (Pen pen = this.CreatePen(this.m_color, this.m_dashStyle))
				{
					argGraphics.DrawLine(pen, last, argPoint);
				}
			}
			this.lastX = argPoint.X;
			this.lastY = argPoint.Y;
			// Recomputed on every accepted point, which also clears Rendered so the next pass
			// repaints the stroke.
			this.CalcBound();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint)
		{
			this.EndPoint(argPoint, null, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint, Graphics argGraphics)
		{
			this.EndPoint(argPoint, argGraphics, null, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint, Graphics argGraphics, InkPoint argInkPoint, List<InkPoint> argUpInkPoints)
		{
			// An end point that repeats the previous one adds nothing, but the stroke is still
			// marked ended.
			this.AddPoint(argPoint, argGraphics, argInkPoint);
			this.m_upInkPoints = argUpInkPoints;
			this.m_bEnded = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawSinglePoint(Graphics argGraphics)
		{
			using (SolidBrush brush = new SolidBrush(this.m_color))
			{
				// A dot of diameter m_lineWidth centred on the first point, the same shape Render
				// draws for an empty path.
				argGraphics.FillEllipse(brush, this.m_firstPoint.X - this.m_lineWidth / 2f, this.m_firstPoint.Y - this.m_lineWidth / 2f, this.m_lineWidth, this.m_lineWidth);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool Erase(GraphicsPath argPath, LinkedListNode<IObject2D> argListNode)
		{
			// The stroke is walked in steps of one unit; the runs of it outside the eraser stay as pieces.
			List<List<PointF>> runs = new List<List<PointF>>();
			List<PointF> run = new List<PointF>();
			bool erased = false;
			// A dot stroke is tested as its single first point.
			PointF[] points = this.m_path.PointCount == 0 ? new PointF[] { this.m_firstPoint } : this.m_path.PathPoints;
			using (Region region = new Region(argPath))
			{
				for (int i = 0; i < points.Length; i++)
				{
					PointF from = i == 0 ? points[0] : points[i - 1];
					// Steps are about one unit long: a segment from (0,0) to (10,0) gives 10 steps
					// and samples x from 0 to 10.
					int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(Math.Pow(points[i].X - from.X, 2) + Math.Pow(points[i].Y - from.Y, 2))));
					// Later segments start at step 1 because step 0 is the previous segment's last
					// sample; on the first segment from equals points[0], so both samples are that
					// point and the duplicate check below drops one.
					for (int step = (i == 0 ? 0 : 1); step <= steps; step++)
					{
						PointF point = new PointF(from.X + (points[i].X - from.X) * step / steps, from.Y + (points[i].Y - from.Y) * step / steps);
						// A covered sample closes the current run; with an eraser over x 4 to 6 on
						// the example segment, samples 0 to 3 form one run and 7 to 10 another.
						if (region.IsVisible(point))
						{
							erased = true;
							if (run.Count > 0)
							{
								runs.Add(run);
								run = new List<PointF>();
							}
						}
						else if (run.Count == 0 || run[run.Count - 1] != point)
						{
							run.Add(point);
						}
					}
				}
			}
			if (!erased)
			{
				// Nothing was covered, so no pieces are made.
				return false;
			}
			if (run.Count > 0)
			{
				runs.Add(run);
			}
			// Each piece goes right after the stroke, so the last is added first to keep their order.
			for (int i = runs.Count - 1; i >= 0; i--)
			{
				this.AddNewObject(runs[i], argListNode);
			}
			// Pieces are only added here; this stroke itself is not taken out of the list.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AddNewObject(List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
			// The piece keeps this stroke's colour, width and dash style; subclasses override this
			// method to make pieces of their own type.
			this.AddPiece(new WatercolorPen2D(this.m_paper, argPoints[0], this.m_color, this.m_lineWidth, this.m_dashStyle, null), argPoints, argListNode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
			// An empty path would draw nothing, so a dot stroke is filled as a circle of the line
			// width.
			if (this.m_path.PointCount == 0)
			{
				using (SolidBrush brush = new SolidBrush(argColor))
				{
					argGraphics.FillEllipse(brush, this.m_firstPoint.X - this.m_lineWidth / 2f, this.m_firstPoint.Y - this.m_lineWidth / 2f, this.m_lineWidth, this.m_lineWidth);
				}
				return;
			}
			using (Pen pen = this.CreatePen(argColor, argDashStyle))
			{
				argGraphics.DrawPath(pen, this.m_path);
			}
		}

		public override bool IsNeedRender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True from creation and after any change that clears Rendered, until Render runs.
				return !this.Rendered;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Render(Graphics argGraphics)
		{
			this.Render(argGraphics, this.m_color, this.m_dashStyle);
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
			if (this.m_path.PointCount == 0)
			{
				// A dot is hit inside a square reaching half the line width, but at least 3, each
				// way; width 4 gives 3 and width 10 gives 5.
				float radius = Math.Max(this.m_lineWidth / 2f, 3f);
				return Math.Abs(argPoint.X - this.m_firstPoint.X) <= radius && Math.Abs(argPoint.Y - this.m_firstPoint.Y) <= radius;
			}
			// The hit pen is at least 6 wide so that thin strokes can still be picked.
			using (Pen pen = new Pen(Color.Black, Math.Max(this.m_lineWidth, 6f)))
			{
				return this.m_path.IsOutlineVisible(argPoint, pen);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(RectangleF argRect)
		{
			if (this.m_path.PointCount == 0)
			{
				// For a dot, the bound (the first point grown by half the width) stands in for the
				// stroke.
				return argRect.IntersectsWith(this.m_bound);
			}
			return PathIntersects(this.m_path, argRect, this.m_lineWidth);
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
			WatercolorPen2D copy = (WatercolorPen2D)base.Clone();
			// The copy gets its own path and its own list, though the list holds the same InkPoint
			// objects.
			copy.m_path = (GraphicsPath)this.m_path.Clone();
			copy.m_inkPoints = new List<InkPoint>(this.m_inkPoints);
			return copy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Pen CreatePen(Color argColor, DashStyle argDashStyle)
		{
			// Round caps and joins, as the workbench's pens, so the segments join without gaps.
			Pen pen = new Pen(argColor, this.m_lineWidth);
			pen.DashStyle = argDashStyle;
			pen.StartCap = LineCap.Round;
			pen.EndCap = LineCap.Round;
			pen.LineJoin = LineJoin.Round;
			return pen;
		}

		[OnSerializing]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSerializing(StreamingContext argContext)
		{
			// An empty path leaves the arrays null, which OnDeserialized reads as a dot stroke and
			// rebuilds as an empty path.
			if (this.m_path.PointCount > 0)
			{
				this.m_pathPoints = this.m_path.PathPoints;
				this.m_pathTypes = this.m_path.PathTypes;
			}
			this.m_pathFillMode = this.m_path.FillMode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerialized]
		private void OnSerialized(StreamingContext argContext)
		{
			// Cleared after writing so the live object does not keep a second copy of the
			// geometry.
			this.m_pathPoints = null;
			this.m_pathTypes = null;
		}

		[OnDeserialized]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDeserialized(StreamingContext argContext)
		{
			this.m_path = this.m_pathPoints == null ? new GraphicsPath(this.m_pathFillMode) : new GraphicsPath(this.m_pathPoints, this.m_pathTypes, this.m_pathFillMode);
			this.m_pathPoints = null;
			this.m_pathTypes = null;
		}

		private void Start(PointF argPosition, Color argColor, float argWidth, DashStyle argDashStyle, InkPoint argInkPoint)
		{
			this.m_firstPoint = argPosition;
			this.m_color = argColor;
			this.m_lineWidth = argWidth;
			this.m_dashStyle = argDashStyle;
			this.m_path = new GraphicsPath();
			this.m_pointCount = 1;
			this.m_inkPoints = new List<InkPoint>();
			if (argInkPoint != null)
			{
				this.m_inkPoints.Add(argInkPoint);
			}
			this.lastX = argPosition.X;
			this.lastY = argPosition.Y;
			this.CalcBound();
		}

		private void CalcBound()
		{
			// A dot's bound is the first point grown by half the width: width 8 at (10,10) gives
			// (6, 6, 8, 8).
			RectangleF bound = this.m_path.PointCount == 0 ? new RectangleF(this.m_firstPoint, SizeF.Empty) : this.m_path.GetBounds();
			bound.Inflate(this.m_lineWidth / 2f, this.m_lineWidth / 2f);
			this.m_bound = bound;
			this.Rendered = false;
		}

		/// <summary>
		/// A piece of this stroke left by the eraser: the given stroke through the points, put
		/// right after this one.
		/// </summary>
		protected void AddPiece(WatercolorPen2D argPiece, List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
			// The piece already begins at argPoints[0], so adding starts at index 1; a one-point
			// run stays a dot.
			for (int i = 1; i < argPoints.Count; i++)
			{
				argPiece.AddPoint(argPoints[i]);
			}
			// Pieces are complete from the start and share this stroke's layer.
			argPiece.m_bEnded = true;
			argPiece.OwnerLayer = this.OwnerLayer;
			argListNode.List.AddAfter(argListNode, argPiece);
		}

		protected override void Transform(Matrix argMatrix)
		{
			base.Transform(argMatrix);
			this.m_path.Transform(argMatrix);
			// The first point moves too, so a dot stroke, and any AddPoint made while the path is
			// still empty, follow the transform.
			PointF[] first = new PointF[] { this.m_firstPoint };
			argMatrix.TransformPoints(first);
			this.m_firstPoint = first[0];
			this.CalcBound();
		}

		/// <summary>
		/// Set by EndPoint, and set on every piece that AddPiece makes.
		/// </summary>
		protected bool m_bEnded;

		/// <summary>
		/// Rebuilt by OnDeserialized from the three fields below, which hold data only during
		/// serialization.
		/// </summary>
		[NonSerialized]
		protected GraphicsPath m_path;

		protected PointF m_firstPoint;

		protected Color m_color;

		protected DashStyle m_dashStyle;

		private PointF[] m_pathPoints;

		private byte[] m_pathTypes;

		private FillMode m_pathFillMode;

		protected int m_pointCount;

		private List<InkPoint> m_inkPoints;

		protected InkPoint[] inkPts;

		private List<InkPoint> m_upInkPoints;

		private bool m_isUpInkPointsRendered;

		protected PointF[] pts;

		protected int ctr;

		protected int currentPointCount;

		protected int currentDrawPointIndex;

		protected float lastStrokePressure;

		protected float lastWidth;

		protected float lastX;

		protected float lastY;
	}
}
