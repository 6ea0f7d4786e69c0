using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace BlackBoardControl.Model.Object
{
    /// <summary>
    /// 折线对象: a line through its points on the page. Two polylines with the same points are
    /// equal, so AppUtils.FindObject finds the one picked before among newly found objects.
    /// </summary>
    [Serializable]
    public class Object2DPolyline : Object2D
    {
        private PointF[] m_points;
        private Color m_color;

        public Object2DPolyline(IPaper argPaper, PointF[] argPoints, Color argColor, float argLineWidth)
            : base(argPaper)
        {
            this.m_points = argPoints;
            this.m_color = argColor;
            this.m_lineWidth = argLineWidth;
            this.UpdateBound();
        }

        public override void Render(Graphics argGraphics)
        {
            using (Pen pen = new Pen(this.m_color, this.m_lineWidth))
            {
                argGraphics.DrawLines(pen, this.m_points);
            }
            this.Rendered = true;
        }

        public override bool Contains(PointF argPoint)
        {
            using (GraphicsPath path = new GraphicsPath())
            using (Pen pen = new Pen(this.m_color, Math.Max(this.m_lineWidth, 1f)))
            {
                path.AddLines(this.m_points);
                return path.IsOutlineVisible(argPoint, pen);
            }
        }

        public override bool IntersectsWith(RectangleF argRect)
        {
            return this.m_bound.IntersectsWith(argRect);
        }

        protected override void Transform(Matrix argMatrix)
        {
            base.Transform(argMatrix);
            this.m_points = (PointF[])this.m_points.Clone();
            argMatrix.TransformPoints(this.m_points);
            this.UpdateBound();
        }

        public override bool Equals(object obj)
        {
            Object2DPolyline other = obj as Object2DPolyline;
            return other != null && other.m_points.SequenceEqual(this.m_points);
        }

        public override int GetHashCode()
        {
            return this.m_points.Length;
        }

        private void UpdateBound()
        {
            float left = this.m_points.Min(p => p.X), top = this.m_points.Min(p => p.Y);
            this.m_bound = new RectangleF(left, top, this.m_points.Max(p => p.X) - left, this.m_points.Max(p => p.Y) - top);
        }
    }
}
