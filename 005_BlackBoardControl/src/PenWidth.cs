/*
 * Describes one pen size preset: a nominal Width, a minimum, maximum and step, and the
 * PressureWidths table that PaperContext indexes by pen pressure at stroke start. All values are
 * stored exactly as given, with no check that they agree with one another.
 */
namespace BlackBoardControl
{
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class PenWidth
    {
        private float _minWidth;
        private float _maxWidth;
        private string _name;
        private List<float> _pressureWidths;
        private float _stepWidth;
        private float _width;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenWidth(string name, float width, float minWidth, float maxWidth, float stepWidth, List<float> pressureWidths)
        {
            this._name = name;
            this._width = width;
            this._minWidth = minWidth;
            this._maxWidth = maxWidth;
            this._stepWidth = stepWidth;
            this._pressureWidths = pressureWidths;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._name = value; }
        }

        /// <summary>
        /// PenWidthFactory.GetPenWidth(float) matches against this value exactly.
        /// </summary>
        public float Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._width = value; }
        }

        public float MinWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._minWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._minWidth = value; }
        }

        public float MaxWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._maxWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._maxWidth = value; }
        }

        public float StepWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._stepWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._stepWidth = value; }
        }

        /// <summary>
        /// Each entry is one pressure band. With n entries, pressure 0..1023 splits into n equal
        /// bands of 1024 / n, so a four-entry table changes width every 256 pressure units.
        /// </summary>
        public List<float> PressureWidths
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._pressureWidths; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._pressureWidths = value; }
        }
    }
}
