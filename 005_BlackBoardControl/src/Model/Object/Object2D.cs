using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BlackBoardControl.Model.Object
{
    /// <summary>
    /// Base of the page objects: the state every object has, and the transform that Translate,
    /// Scale and RotateAt add to. Subclasses draw themselves and keep m_bound current.
    /// </summary>
    [Serializable]
    public abstract class Object2D : IObject2D
    {
        protected IPaper m_paper;
        /// <summary>
        /// The object's rendered picture (raster objects: the image itself).
        /// </summary>
        [NonSerialized]
        protected Image m_image;
        protected float m_lineWidth;
        protected RectangleF m_bound;
        [NonSerialized]
        private Matrix m_transformMatrix;

        protected Object2D(IPaper argPaper)
        {
            this.m_paper = argPaper;
        }

        protected Object2D()
        {
        }

        public IPaper Owner { get { return this.m_paper; } set { this.m_paper = value; } }
        public List<LinkedListNode<IObject2D>> OwnerGroup { get; set; }
        public Layer OwnerLayer { get; set; }
        public int Order { get; set; }
        public bool Locked { get; set; }
        public virtual float Width { get { return this.m_lineWidth; } }
        public int Zindex { get; set; }
        public string Name { get; set; }
        public bool Rendered { get; set; }
        public virtual bool IsNeedRender { get { return !this.Rendered; } }
        public object BusinessData { get; set; }
        public Entity.Bean.BusinessType BusinessType { get; set; }
        public object BusinessDataTag { get; set; }
        public Entity.Bean.PictureSourceType PictureSourceType { get; set; }
        public string PictureSourceId { get; set; }
        public string Src { get; set; }

        public virtual RectangleF Bound { get { return this.m_bound; } }

        public virtual GraphicsPath RotatedBound
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(this.Bound);
                return path;
            }
        }

        /// <summary>
        /// Translate, Scale and RotateAt accumulated since the object was made.
        /// </summary>
        protected Matrix TransformMatrix
        {
            get
            {
                if (this.m_transformMatrix == null)
                {
                    this.m_transformMatrix = new Matrix();
                }
                return this.m_transformMatrix;
            }
        }

        public abstract void Render(Graphics argGraphics);

        public virtual void RenderImage(Graphics argGraphics)
        {
            this.Render(argGraphics);
        }

        public abstract bool Contains(PointF argPoint);

        public abstract bool IntersectsWith(RectangleF argRect);

        public virtual void Translate(float argOffsetX, float argOffsetY)
        {
            using (Matrix matrix = new Matrix())
            {
                matrix.Translate(argOffsetX, argOffsetY);
                this.Transform(matrix);
            }
        }

        public virtual void Scale(PointF argAnchor, float argScaleX, float argScaleY)
        {
            using (Matrix matrix = new Matrix())
            {
                matrix.Translate(-argAnchor.X, -argAnchor.Y);
                matrix.Scale(argScaleX, argScaleY, MatrixOrder.Append);
                matrix.Translate(argAnchor.X, argAnchor.Y, MatrixOrder.Append);
                this.Transform(matrix);
            }
        }

        public virtual void RotateAt(float argAngle, PointF argCenter)
        {
            using (Matrix matrix = new Matrix())
            {
                matrix.RotateAt(argAngle, argCenter);
                this.Transform(matrix);
            }
        }

        /// <summary>
        /// Adds one step to the transform; vector objects also move their own points.
        /// </summary>
        protected virtual void Transform(Matrix argMatrix)
        {
            this.TransformMatrix.Multiply(argMatrix, MatrixOrder.Append);
            this.Rendered = false;
        }

        public virtual void Dispose()
        {
            if (this.m_transformMatrix != null)
            {
                this.m_transformMatrix.Dispose();
                this.m_transformMatrix = null;
            }
        }

        /// <summary>
        /// A copy with its own transform; subclasses copy what else they own.
        /// </summary>
        public virtual object Clone()
        {
            Object2D copy = (Object2D)this.MemberwiseClone();
            copy.m_transformMatrix = this.m_transformMatrix == null ? null : this.m_transformMatrix.Clone();
            copy.OwnerGroup = null;
            return copy;
        }

        /// <summary>
        /// The object exactly as it is, for undo snapshots and page copies; Clone may place a
        /// copy aside for pasting.
        /// </summary>
        internal virtual object Copy()
        {
            return this.Clone();
        }
    }
}
