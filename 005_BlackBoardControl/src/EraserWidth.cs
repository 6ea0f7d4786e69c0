/*
 * Pairs an eraser size name with its width and the cursor shown while erasing at that size;
 * EraserWidthFactory builds six of these, and the setters let callers change any part later.
 */
using System.Windows.Forms;

namespace BlackBoardControl {
    /// <summary>
    /// 橡皮宽度类
    /// </summary>
    public class EraserWidth {
        private string _name;
        private float _width;
        private Cursor _cursor;

        /// <summary>
        /// Stores the arguments as given, null included.
        /// </summary>
        public EraserWidth(string name, float width, Cursor cursor) {
            _name = name;
            _width = width;
            _cursor = cursor;
        }

        #region Public Properties

        public string Name {
            get { return _name; }
            set { _name = value; }
        }

        public float Width {
            get { return _width; }
            set { _width = value; }
        }

        public Cursor Cursor {
            get { return _cursor; }
            set { _cursor = value; }
        }

        #endregion
    }
}
