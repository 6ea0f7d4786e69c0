using System.Drawing;

namespace RenleVia
{
    public class SimpleImageUtil
    {
        /// <summary>
        /// 单色图片
        /// </summary>
        public static Image SolidImage(int width, int height, Color color)
        {
            var image = new Bitmap(width, height);
            using (var g = Graphics.FromImage(image))
            {
                g.Clear(color);
            }
            return image;
        }
    }
}
