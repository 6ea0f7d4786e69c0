/*
 * Holds a filled area as a GDI+ Region kept in its own coordinates, built either from polygon
 * outlines or from a path. Moves, scales and rotations are held in the base class's
 * TransformMatrix. Rendering applies that matrix to a copy of the region, and hit tests map the
 * query back through the inverse. After each transform CalcBound measures the moved region again.
 * Region cannot be serialized, so its bytes sit in m_data for a serialization pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace BlackBoardControl.Model.Object.Vector
{
	[Serializable]
	internal class Region2D : Vector2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Region2D(IPaper argPaper, PointF[][] argFrames, Color argColor)
			: base(argPaper)
		{
			using (GraphicsPath path = new GraphicsPath())
			{
				foreach (PointF[] frame in argFrames)
				{
					// An outline of fewer than three points encloses no area and is skipped; the
					// kept outlines share one path and so make one region.
					if (frame.Length > 2)
					{
						path.AddPolygon(frame);
					}
				}
				this.m_region = new Region(path);
				this.m_bound = path.GetBounds();
			}
			this.m_color = argColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Region2D(IPaper argPaper, GraphicsPath argPath, Color argColor)
			: base(argPaper)
		{
			this.m_region = new Region(argPath);
			this.m_bound = argPath.GetBounds();
			this.m_color = argColor;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected Region2D()
		{
		}

		public Color Color
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A colour left as Color.Empty falls back to the pixel at (0,0) of the base
				// class's image, and that value is kept for later calls.
				if (this.m_color == Color.Empty)
				{
					this.m_color = ((Bitmap)this.m_image).GetPixel(0, 0);
				}
				return this.m_color;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.m_color = value;
				this.Rendered = false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Render(Graphics argGraphics)
		{
			// A copy is transformed and filled, so m_region itself stays in untransformed
			// coordinates.
			using (Region region = this.m_region.Clone())
			using (SolidBrush brush = new SolidBrush(this.Color))
			{
				region.Transform(this.TransformMatrix);
				argGraphics.FillRegion(brush, region);
			}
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
			using (Matrix matrix = this.TransformMatrix.Clone())
			{
				// A matrix with no inverse, such as a scale of zero on one axis, has no point to
				// map back to, so nothing is hit.
				if (!matrix.IsInvertible)
				{
					return false;
				}
				matrix.Invert();
				PointF[] array = new PointF[]
				{
					argPoint
				};
				matrix.TransformPoints(array);
				argPoint = array[0];
				return this.m_region.IsVisible(argPoint);
			}
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IntersectsWith(RectangleF argRect)
		{
			try
			{
				using (Matrix matrix = this.TransformMatrix.Clone())
				{
					// If the mapping throws, for instance when inverting a matrix that has no
					// inverse, the catch below turns it into a miss.
					matrix.Invert();
					PointF[] array = new PointF[2];
					array[0] = argRect.Location;
					array[1] = new PointF(argRect.X + argRect.Width, argRect.Y + argRect.Height);
					matrix.TransformPoints(array);
					argRect.Location = array[0];
					// Size.Ceiling rounds the mapped width and height up to whole units.
					argRect.Size = Size.Ceiling(new SizeF(array[1].X - array[0].X, array[1].Y - array[0].Y));
					return this.m_region.IsVisible(argRect);
				}
			}
			catch
			{
				
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Translate(float argOffsetX, float argOffsetY)
		{
			base.Translate(argOffsetX, argOffsetY);
			// The bound is measured after the base class has updated TransformMatrix; measuring
			// first would give the old placement, and Scale and RotateAt keep the same order.
			this.CalcBound();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Scale(PointF argAnchor, float argScaleX, float argScaleY)
		{
			base.Scale(argAnchor, argScaleX, argScaleY);
			this.CalcBound();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RotateAt(float argAngle, PointF argCenter)
		{
			base.RotateAt(argAngle, argCenter);
			this.CalcBound();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
			if (this.m_region != null)
			{
				this.m_region.Dispose();
			}
			base.Dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			Region2D copy = (Region2D)base.Clone();
			// The copy gets its own Region, so disposing one object leaves the other's region
			// intact.
			copy.m_region = this.m_region.Clone();
			return copy;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerializing]
		private void OnSerializing(StreamingContext argContext)
		{
			// m_region is NonSerialized, so its RegionData bytes travel in m_data instead.
			this.m_data = this.m_region.GetRegionData().Data;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnSerialized]
		private void OnSerialized(StreamingContext argContext)
		{
			this.m_data = null;
		}

		[OnDeserialized]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnDeserialized(StreamingContext argContext)
		{
			using (Region empty = new Region())
			{
				// RegionData has no public constructor, so one is taken from an empty region and
				// given the saved bytes.
				RegionData data = empty.GetRegionData();
				data.Data = this.m_data;
				this.m_region = new Region(data);
			}
			this.m_data = null;
		}

		private void CalcBound()
		{
			using (Region region = this.m_region.Clone())
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				region.Transform(this.TransformMatrix);
				this.m_bound = region.GetBounds(g);
			}
		}

		[NonSerialized]
		private Region m_region;

		private Color m_color;

		private byte[] m_data;
	}
}
