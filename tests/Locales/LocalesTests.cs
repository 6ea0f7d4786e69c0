using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LocaleResources;
using Locales;
using Xunit;

namespace Tests.Locales
{
    public class LocalesTests
    {
        [Fact]
        public void DumperPrintsEverySectionAndKeyOfTestIni()
        {
            // C:\test.ini reaches the INI stand-in as C:/test.ini, under the working folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "C:"));
            File.WriteAllText(Path.Combine(dir, "C:", "test.ini"), "[One]\na=1\nb = two words\n\n[Two]\nc=3\n");
            string exe = Path.Combine(Path.GetDirectoryName(typeof(SR).Assembly.Location), "Locales.exe");
            var start = new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.Equal("One\n a = 1\n b = two words\nTwo\n c = 3\n", output.Replace("\r\n", "\n"));
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SetCultureSwitchesTheTextsAndRaisesLanguageChanged()
        {
            Assert.Equal("en-US", LanguageResources.Instance.Cultures["English"]);
            LanguageResources.SetCulture(new CultureInfo("zh-CN"));
            var changes = new List<string>();
            EventHandler<LanguageChangedEventArgs> handler = (sender, e) => changes.Add(e.CultureName + ":" + e.Success);
            LocalAgent.Instance.LanguageChanged += handler;
            try
            {
                LanguageResources.SetCulture(new CultureInfo("en-US"));
                Assert.Equal("WPS Writer is not installed.", SR.GetString("Doc_WpsNotInstall"));
                Assert.Equal("Close", LocalAgent.Instance.GetString("3fef2a17278711e7b847c4d987f755c5"));

                // bo-CN has no file of its own: the Chinese texts are merged under its name.
                LanguageResources.SetCulture(new CultureInfo("bo-CN"));
                Assert.Equal("未安装WPS演示", SR.GetString("Doc_WppNotInstall"));
                Assert.Equal("微课下载成功", LanguageResources.GetString(LanguageResources.MainForm_DownloadMicroCourseSuccess));
                Assert.True(LanguageResources.IsBo_CN);

                LanguageResources.SetCulture(new CultureInfo("zh-CN"));
                Assert.Equal(new[] { "en-US:True", "bo-CN:True", "zh-CN:True" }, changes);
            }
            finally
            {
                LocalAgent.Instance.LanguageChanged -= handler;
            }
        }

        class FrmDesktop : Form
        {
            public Label lblTitle = new Label { Text = "XXXXXXX" };
            public Label lblOther = new Label { Text = "kept" };
        }

        [Fact]
        public void FormTextsComeFromTheSectionOfTheFormClass()
        {
            LanguageResources.SetCulture(new CultureInfo("en-US"));
            using (var form = new FrmDesktop())
            {
                BackendWinform.SetWindwosLanguageOnUiThread(form);
                Assert.Equal("Desktop", form.Text);
                Assert.Equal("Desktop", form.lblTitle.Text);
                Assert.Equal("kept", form.lblOther.Text);
            }
        }

        [Fact]
        public void EveryImageAndIconOfIRLoads()
        {
            int count = 0;
            foreach (PropertyInfo property in typeof(IR).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (property.PropertyType == typeof(Bitmap) || property.PropertyType == typeof(Icon))
                {
                    Assert.NotNull(property.GetValue(null));
                    count++;
                }
            }
            Assert.Equal(226, count);
        }
    }
}
