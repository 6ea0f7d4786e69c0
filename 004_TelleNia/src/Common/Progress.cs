/*
 * Progress-reporting helpers: a cancel flag that raises OnCancel when set to true, and Scale,
 * which wraps a callback so a sub-task's 0-to-1 progress lands inside a slice of an outer range.
 */
using System;
using System.Runtime.CompilerServices;

namespace TelleNia.Common
{
	public class Progress
	{
		public delegate void ProgressCallback(float progress);

		public class CancelContext
		{
			public EventHandler OnCancel;
			private bool canceled;

			public bool IsCanceled
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return canceled;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
					canceled = value;
					// OnCancel fires on every assignment of true, repeated ones included;
					// assigning false only clears the flag.
					if (value && OnCancel != null)
					{
						OnCancel(this, EventArgs.Empty);
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static ProgressCallback Scale(ProgressCallback cb, float offset, float scale)
		{
			return delegate(float progress)
			{
				if (cb != null)
				{
					// Example: with offset 0.5 and scale 0.25, inner 0 reports 0.5 and inner 1
					// reports 0.75; a null cb makes the wrapper do nothing.
					cb(offset + progress * scale);
				}
			};
		}
	}
}
