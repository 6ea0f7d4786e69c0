// Stand-in for the PlaySound player library: plays a file as a BASS stream (see the Bass stand-in) and
// sets its position and volumes.
using System;
using Un4seen.Bass;

namespace PlaySound
{
    public interface PlaySounder : IDisposable
    {
        int PlayHandle { get; }

        TimeSpan PlayPosition { set; }

        /// <summary>
        /// Opens the file and plays it.
        /// </summary>
        void Load(string fileName);

        void GetGlobalVolume(ref float volume);

        int SetGlobalVolume(float volume);

        void GetVolume(ref float volume);

        int SetVolume(float volume);
    }

    /// <summary>
    /// The player's event handler of the course player.
    /// </summary>
    public class MoocHandler
    {
    }

    public class Player : PlaySounder
    {
        private readonly MoocHandler _handler;

        public Player(MoocHandler handler)
        {
            _handler = handler;
        }

        public int PlayHandle { get; private set; }

        public TimeSpan PlayPosition
        {
            set { Bass.BASS_ChannelSetPosition(PlayHandle, Bass.BASS_ChannelSeconds2Bytes(PlayHandle, value.TotalSeconds)); }
        }

        public void Load(string fileName)
        {
            Dispose();
            PlayHandle = Bass.BASS_StreamCreateFile(fileName, 0, 0, BASSFlag.BASS_DEFAULT);
            Bass.BASS_ChannelPlay(PlayHandle, false);
        }

        /// <summary>
        /// Volumes are 0-100.
        /// </summary>
        public void GetGlobalVolume(ref float volume)
        {
            volume = Bass.BASS_GetVolume() * 100;
        }

        public int SetGlobalVolume(float volume)
        {
            return Bass.BASS_SetVolume(volume / 100) ? 1 : 0;
        }

        public void GetVolume(ref float volume)
        {
            float value = 0;
            Bass.BASS_ChannelGetAttribute(PlayHandle, BASSAttribute.BASS_ATTRIB_VOL, ref value);
            volume = value * 100;
        }

        public int SetVolume(float volume)
        {
            return Bass.BASS_ChannelSetAttribute(PlayHandle, BASSAttribute.BASS_ATTRIB_VOL, volume / 100) ? 1 : 0;
        }

        public void Dispose()
        {
            if (PlayHandle != 0)
                Bass.BASS_StreamFree(PlayHandle);
            PlayHandle = 0;
        }
    }
}
