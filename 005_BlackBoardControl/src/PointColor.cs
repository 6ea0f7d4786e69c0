/*
 * Pairs a System.Drawing.Point with a one-byte alpha value, held by its type to 0..255, and lets
 * both be replaced through properties.
 */
namespace BlackBoardControl
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public class PointColor
    {
        private byte _alpha;
        private Point _point;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointColor(Point point, byte alpha)
        {
            this._point = point;
            this._alpha = alpha;
        }

        /// <summary>
        /// Point is a struct, so the getter returns a copy; changing X on that copy leaves the
        /// stored point as it was.
        /// </summary>
        public Point Point
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._point; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._point = value; }
        }

        public byte Alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._alpha; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._alpha = value; }
        }
    }
}
