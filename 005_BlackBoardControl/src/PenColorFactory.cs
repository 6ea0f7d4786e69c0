/*
 * Holds the preset pen colour palettes and hex conversion helpers behind a single shared instance.
 * The static constructor builds two named groups, Default with eight colours and Unblack with
 * seven, in a case-insensitive dictionary. All three instance lookups read the Default group and
 * return null when nothing matches. The instance lives in the nested Nest class, whose static
 * constructor creates it on first access to Instance; the private constructor keeps other code
 * from making more.
 */
namespace BlackBoardControl
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.CompilerServices;

    public class PenColorFactory
    {
        private static IDictionary<string, PenColorGroup> _penColorGroupMapping;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PenColorFactory()
        {
            PenColorGroup group;
            var list2 = new List<PenColor>();
            // Case-insensitive, so "default" finds the same group. Add throws if a group name
            // repeats.
            _penColorGroupMapping = new Dictionary<string, PenColorGroup>(StringComparer.InvariantCultureIgnoreCase);
            // Black here is (26, 26, 26) rather than pure black, so
            // GetPenColorByColor(Color.Black) looks up "#000000" and gets null from this group.
            list2.Add(new PenColor("黑色", Color.FromArgb(26, 26, 26), CustomCursors.PenColor1));
            list2.Add(new PenColor("灰色", Color.FromArgb(128, 128, 128), CustomCursors.PenColor2));
            list2.Add(new PenColor("深红", Color.FromArgb(212, 48, 48), CustomCursors.PenColor3));
            list2.Add(new PenColor("蓝色", Color.FromArgb(52, 103, 171), CustomCursors.PenColor4));
            list2.Add(new PenColor("绿色", Color.FromArgb(35, 159, 31), CustomCursors.PenColor5));
            list2.Add(new PenColor("橙色", Color.FromArgb(252, 143, 0), CustomCursors.PenColor6));
            list2.Add(new PenColor("紫色", Color.FromArgb(163, 73, 164), CustomCursors.PenColor7));
            list2.Add(new PenColor("蜡白", Color.FromArgb(0xff, 0xff, 0xff), CustomCursors.PenColor8));
            group = new PenColorGroup("Default", list2);
            _penColorGroupMapping.Add(group.Name, group);
            // A fresh list for each group, since PenColorGroup indexes the list it is given.
            list2 = new List<PenColor>();
            list2.Add(new PenColor("黑色", Color.FromArgb(0, 0, 0), CustomCursors.PenColor1));
            list2.Add(new PenColor("灰色", Color.FromArgb(170, 170, 170), CustomCursors.PenColor2));
            list2.Add(new PenColor("深红", Color.FromArgb(0xff, 0x2d, 60), CustomCursors.PenColor3));
            list2.Add(new PenColor("蓝色", Color.FromArgb(0, 0x7a, 0xff), CustomCursors.PenColor4));
            list2.Add(new PenColor("绿色", Color.FromArgb(0x4c, 0xd9, 0), CustomCursors.PenColor5));
            list2.Add(new PenColor("橙色", Color.FromArgb(0xff, 210, 0), CustomCursors.PenColor6));
            list2.Add(new PenColor("蜡白", Color.FromArgb(0xff, 0xff, 0xff), CustomCursors.PenColor8));
            group = new PenColorGroup("Unblack", list2);
            _penColorGroupMapping.Add(group.Name, group);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PenColorFactory()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Init()
        {
        }

        public static PenColorFactory Instance
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Nest.Instance; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByName(string colorName)
        {
            return _penColorGroupMapping["Default"].GetPenColorByName(colorName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(string colorString)
        {
            // Expects "#RRGGBB". The group compares it ignoring case, so "#d43030" finds the same
            // entry as "#D43030".
            return _penColorGroupMapping["Default"].GetPenColorByColor(colorString);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PenColor GetPenColorByColor(Color color)
        {
            // Alpha is ignored, because the colour is reduced to its RGB hex before lookup.
            return _penColorGroupMapping["Default"].GetPenColorByColor(color);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertColor2Hex(Color argcolor)
        {
            // Drops alpha and pads each channel to two upper-case hex digits: (212, 48, 48) gives
            // "#D43030", and (0, 122, 255) gives "#007AFF".
            return String.Format("#{0:X2}{1:X2}{2:X2}", argcolor.R, argcolor.G, argcolor.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Color ConvertHex2Color(string hexColor)
        {
            // ColorTranslator.FromHtml also accepts HTML colour names, not only "#RRGGBB".
            return ColorTranslator.FromHtml(hexColor);
        }

        /// <summary>
        /// Holds the single instance. The runtime runs Nest's static constructor once, the first
        /// time Instance reads it.
        /// </summary>
        private class Nest
        {
            private static PenColorFactory _instance;

            [MethodImpl(MethodImplOptions.NoInlining)]
            private Nest()
            {
            }

            public static PenColorFactory Instance
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get { return _instance; }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            static Nest()
            {
                _instance = new PenColorFactory();
            }
        }
    }
}
