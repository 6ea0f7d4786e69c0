/*
 * Draws a highlighter stroke: a WatercolorPen2D whose colour is limited to half opacity at most
 * before the base class paints it, optionally under an extra matrix. Both render routes here end
 * in the four-argument Render. Pieces left after an erase are HighlightPen2D objects with the same
 * colour and width.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Vector
{
	[Serializable]
	internal class HighlightPen2D : WatercolorPen2D
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HighlightPen2D(IPaper argPaper, PointF argPosition, Color argColor, float argWidth)
			: base(argPaper, argPosition, argColor, argWidth, DashStyle.Solid, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected HighlightPen2D()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle)
		{
			this.Render(argGraphics, argColor, argDashStyle, null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Render(Graphics argGraphics, Matrix argMatrix)
		{
			this.Render(argGraphics, this.m_color, this.m_dashStyle, argMatrix);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Render(Graphics argGraphics, Color argColor, DashStyle argDashStyle, Matrix argMatrix)
		{
			// A highlighter lets what is under it show through: its colour is drawn at half opacity at most.
			Color color = Color.FromArgb(Math.Min((int)argColor.A, 128), argColor);
			if (argMatrix == null)
			{
				base.Render(argGraphics, color, argDashStyle);
				return;
			}
			// Saving and restoring the graphics state confines the extra matrix to this stroke, so
			// whatever the caller draws next is not transformed.
			GraphicsState state = argGraphics.Save();
			argGraphics.MultiplyTransform(argMatrix);
			base.Render(argGraphics, color, argDashStyle);
			argGraphics.Restore(state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void RenderImage(Graphics argGraphics)
		{
			this.Render(argGraphics);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void AddNewObject(List<PointF> argPoints, LinkedListNode<IObject2D> argListNode)
		{
			this.AddPiece(new HighlightPen2D(this.m_paper, argPoints[0], this.m_color, this.m_lineWidth), argPoints, argListNode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			return base.Clone();
		}

		private int m_count;
	}
}
