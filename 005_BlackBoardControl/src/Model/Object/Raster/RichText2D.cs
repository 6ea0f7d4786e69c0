/*
 * Holds a rich-text string alongside the picture that Image2D draws. Either public constructor
 * sets the string once and RichText reads it back; Clone builds a new object of this type one
 * hundred units right of and below this one, carrying the same text.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace BlackBoardControl.Model.Object.Raster
{
    internal class RichText2D : Image2D
    {
        /// <summary>
        /// Set only by the constructors; nothing in this class changes it afterwards.
        /// </summary>
        private string m_richText;//RichText富文本

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RichText2D(IPaper argPaper, PointF argPosition, string argImageFullFileName, Size argImageSize, Image argImage,string richText)
            : base(argPaper, argPosition, argImageFullFileName, argImageSize, argImage)
        {
            this.m_richText = richText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RichText2D(IPaper argPaper, PointF argOrigin, string argImageFullFileName,Size argImageSize,Image argImage, string richText,bool isOrigin) 
            : base(argPaper,argOrigin,argImageFullFileName,argImageSize,argImage)
        {
            this.m_richText = richText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RichText2D()
        {
        }

        public string RichText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_richText;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            try
            {
                using (Region region = new Region(new RectangleF(this.m_origin.X, this.m_origin.Y, this.m_width, this.m_height)))
                {
                    // The copy's origin is this origin plus 100 on each axis, so a copy of an
                    // object at (20, 30) lands at (120, 130) rather than exactly over the one it
                    // came from.
                    return new RichText2D(this.m_paper, new PointF(this.m_origin.X + 100f, this.m_origin.Y + 100f), this.m_fullFileName,
                        this.m_imageSize, this.m_image,this.m_richText);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The text where it is, with its name and transform.
        /// </summary>
        internal override object Copy()
        {
            return base.Clone();
        }
    }
}
