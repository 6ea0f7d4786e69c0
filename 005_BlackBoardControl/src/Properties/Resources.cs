using System.Drawing;

namespace BlackBoardControl.Properties
{
    /// <summary>
    /// The assembly's resources; ImgMissing is the placeholder shown for an image that fails to
    /// load (a blank light-grey tile).
    /// </summary>
    internal class Resources
    {
        internal static Image ImgMissing
        {
            get
            {
                Bitmap bitmap = new Bitmap(32, 32);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.LightGray);
                }
                return bitmap;
            }
        }
    }
}
