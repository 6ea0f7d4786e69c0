using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;

namespace RenleVia
{
    /// <summary>
    /// 图片与base64文本的转换
    /// </summary>
    public class ImageHelper
    {
        private static readonly ImageHelper _instance = new ImageHelper();

        public static ImageHelper Instance
        {
            get { return _instance; }
        }

        public string GetBase64PNG(Image image)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }

        public Image GetImageFromBase64StringJpg(string base64)
        {
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)));
        }
    }

    /// <summary>
    /// deflate压缩数据解压后的内存流
    /// </summary>
    public class DeflateMemoryStream : MemoryStream
    {
        public DeflateMemoryStream(byte[] deflateData)
            : base(Inflate(deflateData))
        {
        }

        private static byte[] Inflate(byte[] deflateData)
        {
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(deflateData), CompressionMode.Decompress))
            using (MemoryStream result = new MemoryStream())
            {
                deflate.CopyTo(result);
                return result.ToArray();
            }
        }
    }
}
