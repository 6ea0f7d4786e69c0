using System.Drawing;

namespace VlcMediaPlayer.Properties
{
    /// <summary>
    /// The button images of MainWindow. The images are not in the repository: the embedded blank
    /// placeholder Resources/blank.png stands for each of them.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap play => GetBitmap();

        internal static Bitmap pause => GetBitmap();

        internal static Bitmap stop => GetBitmap();

        internal static Bitmap quiet => GetBitmap();

        internal static Bitmap volume => GetBitmap();

        private static Bitmap GetBitmap()
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("VlcMediaPlayer.Resources.blank.png"));
        }
    }
}
