/*
 * Calling the empty Initialize forces the static constructor, which runs
 * q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.CycVm4iFU once per application domain.
 */
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
	internal class RuntimeInitializer
	{
		private static bool initialized;

		/// <summary>
		/// NoInlining keeps this empty call a real call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeInitializer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static RuntimeInitializer()
		{
            q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.CycVm4iFU();
		}
	}
}
