// Stand-in for NAudio.Lame's LameMP3FileWriter: the LAME encoder (native) is not on this machine, so the
// PCM written to it is kept in the file as WAV data (NAudio's WaveFileWriter); the bit rate is unused.
using NAudio.Wave;

namespace NAudio.Lame
{
    public class LameMP3FileWriter : WaveFileWriter
    {
        public LameMP3FileWriter(string outFileName, WaveFormat format, int bitRate)
            : base(outFileName, format)
        {
        }
    }
}
