using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Vector
{
	/// <summary>
	/// Highlighter stroke built on the pen stroke. Its extra Render overloads take a Matrix so the
	/// stroke can be drawn under a transform.
	/// </summary>
	[Serializable]
	internal class HighlightPen2D : WatercolorPen2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HighlightPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected HighlightPen2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Render(Graphics argGraphics, Matrix argMatrix)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle, Matrix argMatrix)
		{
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
		public override object Clone()
		{
			return null;
		}

		/// <summary>
		/// Counter used by the highlighter while rendering or adding points.
		/// </summary>
		private int m_count;
	}
}
