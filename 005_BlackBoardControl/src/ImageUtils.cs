/*
 * Image helpers for files and in-memory copies; GetImageSafe replaces any load failure with the
 * ImgMissing resource.
 */
using BlackBoardControl.Properties;
using System.Drawing;
using System.IO;

namespace BlackBoardControl {
    class ImageUtils {
        public static Size GetImageDimensions(string fileName) {
            // Loads the whole image only to read its size, then disposes it so the file is
            // released.
            using (var img = GetImage(fileName)) {
                return img.Size;
            }
        }

        public static Image GetImage(string fileName) {
            var img = Image.FromFile(fileName);
            return img;
        }

        public static Image GetImageSafe(string fileName) {
            try {
                return GetImage(fileName);
            }
            catch {
                return Resources.ImgMissing;
            }
        }

        public static Image CloneImage(Image image) {
            byte[] imageBuffer;
            using (MemoryStream stream = new MemoryStream()) {
                image.Save(stream, image.RawFormat);
                imageBuffer = stream.ToArray();
            }
            // GDI+ needs the source stream open for the image's lifetime, so this MemoryStream is
            // left undisposed; re-encoding in RawFormat gives a copy that does not depend on the
            // original image or its file.
            return Image.FromStream(new MemoryStream(imageBuffer));
        }

        /// <summary>
        /// Taking the reference by ref lets it null the caller's variable, so a second call does
        /// nothing.
        /// </summary>
        public static void DisposeImage(ref Image image) {
            if (image != null) {
                image.Dispose();
                image = null;
            }
        }

        public static void DisposeImage(ref Bitmap image) {
            if (image != null) {
                image.Dispose();
                image = null;
            }
        }
    }
}
