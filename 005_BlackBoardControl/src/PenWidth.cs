namespace BlackBoardControl
{
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// A width preset: nominal Width, a Min..Max range for pressure-based drawing, a step between
    /// levels, and one width per pressure level.
    /// </summary>
    public class PenWidth
    {
        private float _minWidth;
        private float _maxWidth;
        private string _name;
        /// <summary>
        /// One width per pressure level, ordered from light to heavy pressure.
        /// </summary>
        private List<float> _pressureWidths;
        private float _stepWidth;
        private float _width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenWidth(string name, float width, float minWidth, float maxWidth, float stepWidth, List<float> pressureWidths)
        {
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public float Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public float MinWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public float MaxWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public float StepWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public List<float> PressureWidths
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
