using System;

namespace TelleNia.Plugin.Shared
{
    public partial class Utilities
    {
        /// <summary>
        /// Remainder that is never negative for a positive divisor.
        /// </summary>
        internal static long Modulo(long value, long divisor)
        {
            return ((value % divisor) + divisor) % divisor;
        }
    }

    internal static class VBStrings
    {
        /// <summary>
        /// A byte count in the largest unit that keeps it at or above 1, e.g. "1.5 KB".
        /// </summary>
        public static string FormatBytes(long bytes)
        {
            string[] units = { "bytes", "KB", "MB", "GB", "TB" };
            double value = bytes;
            int unit = 0;
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return unit == 0 ? bytes + " " + units[0] : value.ToString("0.##") + " " + units[unit];
        }
    }

    /// <summary>
    /// An Office tri-state value read by late binding, decoded into flags.
    /// </summary>
    internal class DecodedValue
    {
        public bool[] DecodedData_001_009 = new bool[9];
    }

    internal class DisposableAction : IDisposable
    {
        private CommonTypes.Action action;

        public DisposableAction(CommonTypes.Action action)
        {
            this.action = action;
        }

        public void Dispose()
        {
            if (action != null)
                action();
            action = null;
        }
    }

    internal class EmptyDisposableType : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
