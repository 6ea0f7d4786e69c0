using System.Drawing;

namespace BlackBoardControl.Model
{
    /// <summary>
    /// The cached picture of one layer of a page; IsDirty is set when the layer changes, so the
    /// next capture draws it again.
    /// </summary>
    internal class Screenshot
    {
        public Bitmap Bitmap;
        public bool IsDirty = true;
    }
}
