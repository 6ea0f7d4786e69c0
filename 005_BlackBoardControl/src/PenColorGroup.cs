namespace BlackBoardControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Indexes one palette both by colour name and by colour value, both ignoring case.
    /// </summary>
    public class PenColorGroup
    {
        private IDictionary<string, PenColor> _penColorNameMapping =
            new Dictionary<string, PenColor>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Keyed by the colour value string, so two entries with the same RGB collide on this key.
        /// </summary>
        private IDictionary<string, PenColor> _penColorValueMapping =
            new Dictionary<string, PenColor>(StringComparer.InvariantCultureIgnoreCase);

        private string _name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColorGroup(string name, List<PenColor> penColors)
        {
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByName(string colorName)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(string colorString)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(Color color)
        {
            return null;
        }
    }
}
