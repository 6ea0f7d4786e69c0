using System;
using System.IO;

namespace TelleNia.Media
{
    /// <summary>
    /// 音频文件: 读出PCM WAV文件头里的时长
    /// </summary>
    public class AudioPlayer
    {
        private string _fileName;

        public void Open(string fileName)
        {
            _fileName = fileName;
        }

        /// <summary>
        /// 时长(毫秒); 不是WAV文件时为0
        /// </summary>
        public int GetAudioLength()
        {
            using (var reader = new BinaryReader(File.OpenRead(_fileName)))
            {
                if (reader.BaseStream.Length < 44 || new string(reader.ReadChars(4)) != "RIFF")
                {
                    return 0;
                }
                reader.BaseStream.Position = 28;
                int byteRate = reader.ReadInt32();
                reader.BaseStream.Position = 40;
                long dataSize = reader.ReadUInt32();
                return byteRate == 0 ? 0 : (int)(dataSize * 1000 / byteRate);
            }
        }
    }
}
