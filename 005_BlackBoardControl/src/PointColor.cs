namespace BlackBoardControl
{
    using System.Drawing;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A screen point with an alpha byte from 0 to 255.
    /// </summary>
    public class PointColor
    {
        private byte _alpha;
        private Point _point;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PointColor(Point point, byte alpha)
        {
        }

        public Point Point
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return default(Point); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public byte Alpha
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
