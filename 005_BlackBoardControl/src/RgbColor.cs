/*
 * A serializable value type holding red, green and blue as plain int fields, with conversions to
 * and from System.Drawing.Color, and to and from HsvColor by way of Color.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace BlackBoardControl
{
    [Serializable]
    public struct RgbColor
    {
        /// <summary>
        /// No range check is made here. Color.FromArgb in ToColor throws ArgumentException if a
        /// field lies outside 0..255.
        /// </summary>
        public int Red;
        public int Green;
        public int Blue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RgbColor(int R, int G, int B)
            : this()
        {
            Red = R;
            Green = G;
            Blue = B;
        }

        public static RgbColor FromColor(Color color)
        {
            // Alpha is dropped.
            return new RgbColor(color.R, color.G, color.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RgbColor FromHsv(HsvColor hsv)
        {
            return FromColor(hsv.ToColor());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color ToColor()
        {
            return Color.FromArgb(Red, Green, Blue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public HsvColor ToHsv()
        {
            return HsvColor.FromColor(ToColor());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // For example, (212, 48, 48) gives "r212 g48 b48".
            return String.Format("r{0} g{1} b{2}", Red, Green, Blue);
        }
    }
}
