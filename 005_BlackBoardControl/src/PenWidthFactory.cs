/*
 * Provides six preset pen widths, from fine to heavy, through one shared instance. The static
 * constructor fills an ordered list and a case-insensitive name dictionary over the same PenWidth
 * objects. Lookups by name or by nominal width return null on a miss. As in PenColorFactory, the
 * nested Nest class creates the only instance on first access to Instance.
 */
namespace BlackBoardControl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class PenWidthFactory
    {
        /// <summary>
        /// Keeps the presets in ascending width order, which is the order GetPenWidths returns and
        /// Find searches.
        /// </summary>
        private static readonly List<PenWidth> _penWidths = new List<PenWidth>();

        private static IDictionary<string, PenWidth> _penWidthMapping =
            new Dictionary<string, PenWidth>(StringComparer.InvariantCultureIgnoreCase);

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PenWidthFactory()
        {
            _penWidths.Add(new PenWidth("fine", 1f, 0.75f, 0.9f, 0.15f, new List<float> { 0.75f, 0.8f, 0.85f, 0.9f }));
            _penWidths.Add(new PenWidth("small", 2f, 1.35f, 1.8f, 0.15f, new List<float> { 1.35f, 1.5f, 1.65f, 1.8f }));
            _penWidths.Add(new PenWidth("medium", 4f, 1.7f, 3.8f, 0.7f, new List<float> { 1.7f, 2.4f, 3.1f, 3.8f }));
            _penWidths.Add(new PenWidth("large", 6f, 2.8f, 5.8f, 1f, new List<float> { 2.8f, 3.8f, 4.8f, 5.8f }));
            _penWidths.Add(new PenWidth("extra large", 8f, 4.8f, 7.8f, 1.2f, new List<float> { 4.8f, 5.8f, 6.8f, 7.8f }));
            _penWidths.Add(new PenWidth("heavy", 10f, 6.8f, 9.8f, 1.4f, new List<float> { 6.8f, 7.8f, 8.8f, 9.8f }));

            for (int i = 0; i < _penWidths.Count; i++)
            {
                var dt = _penWidths[i];
                // Add throws on a repeated name, so names must stay distinct even when case is
                // ignored.
                _penWidthMapping.Add(dt.Name, dt);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PenWidthFactory()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
        }

        public static PenWidthFactory Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Nest.Instance; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasPenWidth(string penWidthName)
        {
            // Case-insensitive: "Medium" and "medium" both match.
            return _penWidthMapping.ContainsKey(penWidthName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenWidth GetPenWidth(string penWidthName)
        {
            PenWidth penWidth;
            return _penWidthMapping.TryGetValue(penWidthName, out penWidth) ? penWidth : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenWidth GetPenWidth(float penWidth)
        {
            // Exact float comparison against Width: 4f returns medium, while 4.5f returns null.
            // The first preset with that width wins.
            return _penWidths.Find(w => w.Width == penWidth);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<PenWidth> GetPenWidths()
        {
            // Returns a new list each call, so callers may reorder or remove entries without
            // touching the presets. The PenWidth objects themselves are shared, so changing one
            // changes the preset.
            return new List<PenWidth>(_penWidths);
        }

        private class Nest
        {
            private static PenWidthFactory _instance;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private Nest()
            {
            }

            public static PenWidthFactory Instance
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _instance; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static Nest()
            {
                _instance = new PenWidthFactory();
            }
        }
    }
}
