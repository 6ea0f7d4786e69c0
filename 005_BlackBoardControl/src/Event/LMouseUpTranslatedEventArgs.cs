using System;
using System.Drawing;

namespace BlackBoardControl.Event {
    public delegate void LMouseUpTranslatedEventHandler(object sender, LMouseUpTranslatedEventArgs e);

    /// <summary>
    /// The point where the left button was released, in paper coordinates.
    /// </summary>
    public class LMouseUpTranslatedEventArgs : EventArgs {
        private PointF _location;

        public LMouseUpTranslatedEventArgs(PointF location) {
            this._location = location;
        }

        public PointF Location {
            get { return _location; }
        }
    }
}
