using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BlackBoardControl.Model.Object.Vector
{
	/// <summary>
	/// Pressure-sensitive freehand stroke built point by point from InkPoint samples. Eraser2D and
	/// HighlightPen2D derive from it.
	/// </summary>
	[Serializable]
	internal class WatercolorPen2D : Vector2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, InkPoint argInkPoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, DashStyle argDashStyle, InkPoint argInkPoint)
			: base(argPaper)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public WatercolorPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth, int argPointCount, InkPoint argInkPoint)
			: base(argPaper)
		{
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
				return null;
			}
		}

		/// <summary>
		/// The AddPoint overloads extend the stroke while the pen is down. The overload that takes
		/// a Graphics can also draw onto that surface.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint, InkPoint argInkPoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddPoint(PointF argPoint, Graphics argGraphics, InkPoint argInkPoint)
		{
		}

		/// <summary>
		/// The EndPoint overloads finish the stroke. The four-argument form also takes the pen-up
		/// ink samples.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint, Graphics argGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndPoint(PointF argPoint, Graphics argGraphics, InkPoint argInkPoint, List<InkPoint> argUpInkPoints)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DrawSinglePoint(Graphics argGraphics)
		{
		}

		/// <summary>
		/// Erase takes the eraser path and this object's node in the board's linked list. The node
		/// lets AddNewObject insert any resulting pieces next to it, keeping the drawing order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual bool Erase(GraphicsPath argPath, LinkedListNode<IObject2D> argListNode)
		{
			return default(bool);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void AddNewObject(List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
		}

		public override bool IsNeedRender
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Render(Graphics argGraphics)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenderImage(Graphics argGraphics)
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
		public override void Translate(float argOffsetX, float argOffsetY)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Scale(PointF argAnchor, float argScaleX, float argScaleY)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RotateAt(float argAngle, PointF argCenter)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Pen CreatePen(Color argColor, DashStyle argDashStyle)
		{
			return default(Pen);
		}

		[OnSerializing]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSerializing(StreamingContext argContext)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerialized]
		private void OnSerialized(StreamingContext argContext)
		{
		}

		[OnDeserialized]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDeserialized(StreamingContext argContext)
		{
		}

		/// <summary>
		/// Set once the stroke has been ended.
		/// </summary>
		protected bool m_bEnded;

		/// <summary>
		/// GraphicsPath is not serializable, so the path is excluded from saving. The m_pathPoints,
		/// m_pathTypes and m_pathFillMode fields are the serializable counterparts.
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

		/// <summary>
		/// Pressure samples recorded while drawing, and separately the samples given at pen-up.
		/// </summary>
		private List<InkPoint> m_inkPoints;

		protected InkPoint[] inkPts;

		private List<InkPoint> m_upInkPoints;

		private bool m_isUpInkPointsRendered;

		/// <summary>
		/// Working state for incremental drawing. It tracks the buffered points, how far drawing
		/// has got, and the last pressure, width and position, so each new segment can continue
		/// from the previous one.
		/// </summary>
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
