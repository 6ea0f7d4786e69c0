using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BlackBoardControl
{
    /// <summary>
    /// Components are plain ints, so nothing keeps them within 0..255; ToColor gets the values
    /// exactly as stored.
    /// </summary>
    [Serializable]
    public struct RgbColor
    {
        public int Red;
        public int Green;
        public int Blue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RgbColor(int R, int G, int B)
            : this()
        {
        }

        /// <summary>
        /// Conversion between HSV and RGB in both directions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RgbColor FromHsv(HsvColor hsv)
        {
            return default(RgbColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ToColor()
        {
            return default(Color);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HsvColor ToHsv()
        {
            return default(HsvColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
