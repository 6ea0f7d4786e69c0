namespace BlackBoardControl
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// An integer tablet sample: position plus raw pressure.
    /// </summary>
    public class PressurePoint
    {
        private int _pressure;
        private int _x;
        private int _y;

        /// <summary>
        /// The parameterless constructor is private, so any outside code has to give both a
        /// position and a pressure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PressurePoint()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PressurePoint(int x, int y, int pressure)
        {
        }

        public int X
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public int Y
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public int Pressure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }
    }
}
