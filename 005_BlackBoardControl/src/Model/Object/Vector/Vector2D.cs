using System;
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
	}
}
