/*
 * Stores an integer x, y position with an integer pressure and formats the three as
 * comma-separated text.
 */
namespace BlackBoardControl
{
    using System.Runtime.CompilerServices;

    public class PressurePoint
    {
        private int _pressure;
        private int _x;
        private int _y;

        /// <summary>
        /// Private, so code outside this class must always supply coordinates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PressurePoint()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PressurePoint(int x, int y)
            : this(x, y, 0)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PressurePoint(int x, int y, int pressure)
        {
            this._x = x;
            this._y = y;
            this._pressure = pressure;
        }

        public int X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._x; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._x = value; }
        }

        public int Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._y; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._y = value; }
        }

        public int Pressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._pressure; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._pressure = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // No spaces, and the pressure is always written: (10, 20, 512) gives "10,20,512", and
            // the two-argument constructor gives "10,20,0".
            return string.Format("{0},{1},{2}", this._x, this._y, this._pressure);
        }
    }
}
