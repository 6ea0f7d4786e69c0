using System.IO;
using OnlineEditor.Utils;
using Xunit;

namespace Tests.OnlineEditorUtils
{
    public class FileUtilTests
    {
        [Fact]
        public void DownloadFolderHoldsCopiesAndIsDeleted()
        {
            // a plain file in the folder's place gives way
            File.WriteAllText(System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "file", "");
            Assert.True(FileUtil.creatDownloadFileDir());
            Assert.True(Directory.Exists(FileUtil.getDownloadFilePath("")));
            string a = FileUtil.getDownloadFilePath("a.txt"), b = FileUtil.getDownloadFilePath("b.txt");
            File.WriteAllText(a, "");
            Assert.False(FileUtil.checkFileIsExit(a));
            File.WriteAllText(a, "downloaded");
            Assert.True(FileUtil.checkFileIsExit(a));

            FileUtil.copyFile(a, b);
            Assert.Equal("downloaded", File.ReadAllText(b));
            FileUtil.deleteDownloadFile(b);
            Assert.False(File.Exists(b));

            FileUtil.deleteDownloadFileDir();
            Assert.False(Directory.Exists(FileUtil.getDownloadFilePath("")));
        }
    }
}
