using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace MediaHelper
{
    /// <summary>
    /// 截取主窗体
    /// </summary>
    public static class CaptureHelper
    {
        /// <summary>
        /// 截图保存的目录
        /// </summary>
        public static string CapturePath { get; set; } = Path.Combine(Path.GetTempPath(), "WeiKe", "Capture");

        /// <summary>
        /// 第formIndex个打开的窗体存为 CapturePath/timestamp.png; 返回文件名, 无窗体时为null
        /// </summary>
        public static string CaptureForm(int formIndex, uint timestamp)
        {
            if (Application.OpenForms.Count <= formIndex)
                return null;
            Form form = Application.OpenForms[formIndex];
            string fileName = Path.Combine(CapturePath, timestamp + ".png");
            Directory.CreateDirectory(CapturePath);
            form.Invoke((MethodInvoker)delegate
            {
                using (Bitmap bitmap = new Bitmap(form.Width, form.Height))
                {
                    form.DrawToBitmap(bitmap, new Rectangle(0, 0, form.Width, form.Height));
                    bitmap.Save(fileName, ImageFormat.Png);
                }
            });
            return fileName;
        }
    }
}
