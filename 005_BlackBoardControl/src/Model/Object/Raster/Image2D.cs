using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BlackBoardControl.Model.Object.Raster
{
    /// <summary>
    /// A picture on the page: the image drawn into the rectangle at m_origin, under the object's
    /// transform.
    /// </summary>
    [Serializable]
    internal class Image2D : Object2D
    {
        protected PointF m_origin;
        protected float m_width;
        protected float m_height;
        protected string m_fullFileName;
        protected Size m_imageSize;

        public Image2D(IPaper argPaper, PointF argPosition, string argImageFullFileName, Size argImageSize, Image argImage)
            : base(argPaper)
        {
            this.m_origin = argPosition;
            this.m_fullFileName = argImageFullFileName;
            this.m_imageSize = argImageSize;
            this.m_width = argImageSize.Width;
            this.m_height = argImageSize.Height;
            this.m_image = argImage;
            this.m_bound = new RectangleF(argPosition, argImageSize);
        }

        protected Image2D()
        {
        }

        public override float Width
        {
            get { return this.m_width; }
        }

        public Image Image
        {
            get { return this.m_image; }
            set { this.m_image = value; }
        }

        public string FullFileName
        {
            get { return this.m_fullFileName; }
            set { this.m_fullFileName = value; }
        }

        private RectangleF Rect
        {
            get { return new RectangleF(this.m_origin.X, this.m_origin.Y, this.m_width, this.m_height); }
        }

        public override GraphicsPath RotatedBound
        {
            get
            {
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(this.Rect);
                path.Transform(this.TransformMatrix);
                return path;
            }
        }

        public override void Render(Graphics argGraphics)
        {
            if (this.m_image == null)
            {
                return;
            }
            GraphicsState state = argGraphics.Save();
            argGraphics.MultiplyTransform(this.TransformMatrix);
            argGraphics.DrawImage(this.m_image, this.Rect);
            argGraphics.Restore(state);
            this.Rendered = true;
        }

        public override bool Contains(PointF argPoint)
        {
            using (GraphicsPath path = this.RotatedBound)
            {
                return path.IsVisible(argPoint);
            }
        }

        public override bool IntersectsWith(RectangleF argRect)
        {
            using (GraphicsPath path = this.RotatedBound)
            using (Region region = new Region(path))
            {
                return region.IsVisible(argRect);
            }
        }

        protected override void Transform(Matrix argMatrix)
        {
            base.Transform(argMatrix);
            using (GraphicsPath path = this.RotatedBound)
            {
                this.m_bound = path.GetBounds();
            }
        }

        public override object Clone()
        {
            return base.Clone();
        }
    }
}
