/*
 * Keeps six preset eraser sizes in two static collections filled by the static constructor: a list
 * in ascending width order and a case-insensitive name index over the same objects. The singleton
 * holds no state of its own and only reads those collections, looking up presets by name or by a
 * width truncated to int.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using BlackBoardControl;

namespace BlackBoardControl
{
    public class EraserWidthFactory
    {
        private static readonly List<EraserWidth> _eraserWidths = new List<EraserWidth>();
        private static IDictionary<string, EraserWidth> _eraserWidthMapping
            = new Dictionary<string, EraserWidth>(StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// Reading CustomCursors here starts its cursor loading, so a failed cursor load also makes
        /// this type fail.
        /// </summary>
        static EraserWidthFactory() {
            //橡皮的大小
            _eraserWidths.Add(new EraserWidth("微小", 10, CustomCursors.Eraser1));
            _eraserWidths.Add(new EraserWidth("迷你", 30, CustomCursors.Eraser2));
            _eraserWidths.Add(new EraserWidth("小号", 60, CustomCursors.Eraser3));
            _eraserWidths.Add(new EraserWidth("中号", 120, CustomCursors.Eraser4));
            _eraserWidths.Add(new EraserWidth("大号", 240, CustomCursors.Eraser5));
            _eraserWidths.Add(new EraserWidth("巨大", 360, CustomCursors.Eraser6));
            for (int i = 0; i < _eraserWidths.Count; i++)
            {
                EraserWidth eW = _eraserWidths[i];
                // Dictionary.Add throws on a repeated name, which would stop the type from
                // initializing.
                _eraserWidthMapping.Add(eW.Name, eW);
            }
        }

        private EraserWidthFactory()
        {
            Init();
        }

        private void Init()
        {
        }
        public static EraserWidthFactory Instance
        {
            get
            {
                return Nest.Instance;
            }
        }

        //内部类，用来实例化类
        private class Nest
        {
            private static EraserWidthFactory _instance;
            private Nest()
            {
            }
            /// <summary>
            /// The nested static constructor creates the instance the first time Instance is read,
            /// and the runtime runs it once, giving a single lazily built instance.
            /// </summary>
            static Nest() {
                _instance = new EraserWidthFactory();
            }
            public static EraserWidthFactory Instance
            {
                get { return _instance; }
            }
        }
        public bool HasEraserWidth(string eraserWidthName)
        {
            // A null name makes ContainsKey throw ArgumentNullException rather than return false.
            if (_eraserWidthMapping.ContainsKey(eraserWidthName))
            {
                return true;
            }
            return false;
        }
        public EraserWidth GetEraserWidth(string eraserWidthName)
        {
            if (_eraserWidthMapping.ContainsKey(eraserWidthName))
            {
                return _eraserWidthMapping[eraserWidthName];
            }
            return null;
        }
        public EraserWidth GetEraserWidth(float eraserWidth)
        {
            for (int i = 0; i < _eraserWidths.Count; i++)
            {
                EraserWidth tempEraserWidth = _eraserWidths[i];
                // Both sides are truncated, so 30.9 matches 迷你 at 30, while 45 matches nothing and
                // falls through to 小号 at 60.
                if ((int)tempEraserWidth.Width == (int)eraserWidth)
                {
                    return tempEraserWidth;
                }
            }
            return GetEraserWidth("小号");
        }
        /// <summary>
        /// Returns the shared list itself rather than a copy, so changes made by a caller affect
        /// every user.
        /// </summary>
        public List<EraserWidth> GetEraserWidths() {
            return _eraserWidths;
        }
    }
}
