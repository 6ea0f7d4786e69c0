/*
 * Holds the four InkPoints of a cubic Bezier segment. The four-point constructor takes explicit
 * control points, while the two-point constructor puts each control point on its nearest endpoint,
 * which makes the curve the straight segment from start to end. PathLen measures ink by walking
 * the start point's Path entries and adding up the Length of each key.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BlackBoardControl {
    class BezierCurve {
        private InkPoint _startPoint;
        private InkPoint _controlPoint1;
        private InkPoint _controlPoint2;
        private InkPoint _endPoint;

        public BezierCurve(InkPoint startPoint, InkPoint controlPoint1, InkPoint controlPoint2,
                           InkPoint endPoint) {
            this._startPoint = startPoint;
            this._controlPoint1 = controlPoint1;
            this._controlPoint2 = controlPoint2;
            this._endPoint = endPoint;
        }

        /// <summary>
        /// Control point 1 equals the start and control point 2 equals the end, so all four points
        /// lie on one line.
        /// </summary>
        public BezierCurve(InkPoint startPoint, InkPoint endPoint) {
            this._startPoint = startPoint;
            this._controlPoint1 = startPoint;
            this._controlPoint2 = endPoint;
            this._endPoint = endPoint;
        }

        public InkPoint StartPoint {
            get { return this._startPoint; }
            set { this._startPoint = value; }
        }

        public InkPoint ControlPoint1 {
            get { return this._controlPoint1; }
            set { this._controlPoint1 = value; }
        }

        public InkPoint ControlPoint2 {
            get { return this._controlPoint2; }
            set { this._controlPoint2 = value; }
        }

        public InkPoint EndPoint {
            get { return this._endPoint; }
            set { this._endPoint = value; }
        }

        /// <summary>
        /// Reads only the start point's Path; an empty Path gives 0, and the other three points
        /// never affect the result.
        /// </summary>
        public float PathLen() {
            float len = 0;
            foreach (var ink in this._startPoint.Path) {
                var path = ink.Key;
                var width = ink.Value;
                len += path.Length;
            }

            return len;
        }

        private Rectangle GetBezierBoundingBox(PointF startPoint, PointF controlPoint1, PointF controlPoint2,
                                               PointF endPoint, float width)
        {
            return new Rectangle();
        }
    }
}
