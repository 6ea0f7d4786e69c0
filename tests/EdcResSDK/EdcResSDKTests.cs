using System;
using System.IO;
using System.Text;
using EdcResSDK;
using Xunit;

namespace Tests.EdcResSDK
{
    public class EdcResSDKTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public EdcResSDKTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        string WriteFile(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void OnlineResourceDecryptsWithItsWrappedKeyAndRefusesAnother()
        {
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.EDCInit(""));
            string file = WriteFile("lesson.txt", "a lesson resource");
            string key = EdcResSDKAPI.GenerateKey();
            string pri = null, pub = null;
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.GenerateAppKeyPair(ref pri, ref pub));
            string wrapped = EdcResSDKAPI.EncryptKey(key, pub);
            Assert.Equal(key, EdcResSDKAPI.DecryptKey(wrapped, pri));

            string enc = Path.Combine(dir, "lesson.edc");
            using (var s = File.Create(enc))
                Assert.Equal(ErrorCode.OK, EdcResSDKAPI.GenerateOnlineEncryptRes(file, key, s, "fid-7"));
            var plain = new MemoryStream();
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.DecryptRes(enc, wrapped, pri, plain));
            Assert.Equal(File.ReadAllBytes(file), plain.ToArray());

            ResInfo info = EdcResSDKAPI.GetResInfo(enc, wrapped, pri);
            Assert.Equal(((int)ErrorCode.RES_TYPE_ONLINE).ToString(), info.resType);
            Assert.Equal("fid-7", info.fid);
            Assert.Equal(17, info.length);

            // another key is refused and nothing is written
            var refused = new MemoryStream();
            string other = EdcResSDKAPI.EncryptKey(EdcResSDKAPI.GenerateKey(), pub);
            Assert.Equal(ErrorCode.INVALID_RES_KEY, EdcResSDKAPI.DecryptRes(enc, other, pri, refused));
            Assert.Equal(0, refused.Length);
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.EDCFini());
        }

        [Fact]
        public void OfflineResourceDecryptsWithoutKeyAndIsNotEncryptedTwice()
        {
            string file = WriteFile("offline.txt", "offline bytes");
            string enc = Path.Combine(dir, "offline.edc");
            using (var s = File.Create(enc))
                Assert.Equal(ErrorCode.OK, EdcResSDKAPI.GenerateOfflineEncryptRes(file, s));
            var plain = new MemoryStream();
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.DecryptRes(enc, "", "", plain));
            Assert.Equal("offline bytes", Encoding.UTF8.GetString(plain.ToArray()));

            var again = new MemoryStream();
            Assert.Equal(ErrorCode.RES_HAS_BEEN_ENCRYPTED, EdcResSDKAPI.GenerateOfflineEncryptRes(enc, again));
            Assert.Equal(0, again.Length);
            Assert.Equal(ErrorCode.INVALID_FILE_PATH, EdcResSDKAPI.GenerateOfflineEncryptRes(Path.Combine(dir, "none"), again));
        }

        [Fact]
        public void KeyPairFilesAreFilledOnlyWhenBothExist()
        {
            string pri = Path.Combine(dir, "app.pri"), pub = WriteFile("app.pub", "");
            Assert.Equal(ErrorCode.INVALID_FILE_PATH, EdcResSDKAPI.GenerateAppKeyPairFile(pri, pub));
            File.WriteAllText(pri, "");
            Assert.Equal(ErrorCode.OK, EdcResSDKAPI.GenerateAppKeyPairFile(pri, pub));

            string key = EdcResSDKAPI.GenerateKey();
            string wrapped = EdcResSDKAPI.EncryptKey(key, File.ReadAllText(pub));
            Assert.Equal(key, EdcResSDKAPI.DecryptKey(wrapped, File.ReadAllText(pri)));
            Assert.Equal("", EdcResSDKAPI.DecryptKey(wrapped, File.ReadAllText(pub)));
        }
    }
}
