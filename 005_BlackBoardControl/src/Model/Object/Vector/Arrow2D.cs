using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BlackBoardControl.Model.Object.Vector
{
	/// <summary>
	/// Arrow from a start point to an end point, drawn with a colour, a width and a dash style.
	/// </summary>
	internal class Arrow2D : Vector2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Arrow2D(IPaper argPaper, PointF argStartPoint, PointF argEndPoint, Color argColor, float argWidth, DashStyle argDashStyle)
			: base(argPaper)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Arrow2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void DrawArrow(GraphicsPath argPath, PointF argStartPoint, PointF argEndPoint)
		{
		}

		internal virtual PointF EndPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Lock()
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual HatchBrush CreateBrush(Color argColor)
		{
			return default(HatchBrush);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual Pen CreatePen(Color argColor, float argWidth, DashStyle argDashStyle)
		{
			return default(Pen);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void Render(Graphics argGraphics, Color argColor, float argWidth, DashStyle argDashStyle)
		{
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
		protected virtual void CalcBound(GraphicsPath argPath)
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

		/// <summary>
		/// The OnSerializing, OnSerialized and OnDeserialized hooks run around
		/// BinaryFormatter-style serialization. They are the place to move data between m_path and
		/// the serializable path fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerializing]
		private void OnSerializing(StreamingContext argContext)
		{
		}

		[OnSerialized]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnSerialized(StreamingContext argContext)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnDeserialized]
		private void OnDeserialized(StreamingContext argContext)
		{
		}

		/// <summary>
		/// The two endpoints are kept as plain points. Translate, Scale and RotateAt have to keep
		/// them consistent with m_path.
		/// </summary>
		protected PointF m_startPoint;

		protected PointF m_endPoint;

		protected Color m_color;

		protected DashStyle m_dashStyle;

		protected bool m_locked;

		/// <summary>
		/// GraphicsPath is not serializable, so the path is left out of the saved board.
		/// m_pathPoints, m_pathTypes and m_pathFillMode are serialized fields that can hold its
		/// data.
		/// </summary>
		[NonSerialized]
		protected GraphicsPath m_path;

		private PointF[] m_pathPoints;

		private byte[] m_pathTypes;

		private FillMode m_pathFillMode;
	}
}
