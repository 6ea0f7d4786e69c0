/*
 * Indexes a list of PenColor entries two ways, by name and by RGB hex string, so a colour can be
 * found from either. Both dictionaries are filled once in the constructor, compare keys ignoring
 * case, and refer to the same PenColor objects. Lookups return null rather than throwing when a
 * key is missing.
 */
namespace BlackBoardControl
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class PenColorGroup
    {
        private IDictionary<string, PenColor> _penColorNameMapping =
            new Dictionary<string, PenColor>(StringComparer.InvariantCultureIgnoreCase);

        private IDictionary<string, PenColor> _penColorValueMapping =
            new Dictionary<string, PenColor>(StringComparer.InvariantCultureIgnoreCase);

        private string _name;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColorGroup(string name, List<PenColor> penColors)
        {
            this._name = name;
            foreach (PenColor penColor in penColors)
            {
                // Uses indexer assignment, so a later entry with the same name or the same RGB
                // replaces the earlier one instead of throwing.
                this._penColorNameMapping[penColor.Name] = penColor;
                this._penColorValueMapping[ToHex(penColor.Color)] = penColor;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this._name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this._name = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByName(string colorName)
        {
            PenColor penColor;
            // A null name makes the dictionary throw ArgumentNullException.
            return this._penColorNameMapping.TryGetValue(colorName, out penColor) ? penColor : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(string colorString)
        {
            PenColor penColor;
            return this._penColorValueMapping.TryGetValue(colorString, out penColor) ? penColor : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(Color color)
        {
            // Two colours that differ only in alpha map to the same key.
            return this.GetPenColorByColor(ToHex(color));
        }

        /// <summary>
        /// The colour value string: "#RRGGBB" (as PenColorFactory.ConvertColor2Hex).
        /// </summary>
        private static string ToHex(Color color)
        {
            return String.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }
}
