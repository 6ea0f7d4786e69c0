/*
 * Event data for a finished object search: the IObject2D list that was found and a Point. The
 * setters are protected, so outside code can only read; the protected empty constructor leaves the
 * list null and the point at (0,0) for subclasses to fill.
 */
using BlackBoardControl.Model.Object;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BlackBoardControl.Event {
    public class FindObject2DFinishedEventArgs : EventArgs {
        private List<IObject2D> _object2Ds;
        private Point _location;

        public FindObject2DFinishedEventArgs(List<IObject2D> object2Ds, Point location) {
            this.Object2Ds = object2Ds;
            this.Location = location;
        }

        protected FindObject2DFinishedEventArgs() {
        }

        public List<IObject2D> Object2Ds {
            get { return _object2Ds; }
            protected set { _object2Ds = value; }
        }

        public Point Location {
            get { return _location; }
            protected set { _location = value; }
        }
    }
}
