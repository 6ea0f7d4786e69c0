// Stand-in for Bass.Net (Un4seen.Bass) and the BASS audio host: this machine has no sound card, so the
// recording device is a simulated microphone (a 440 Hz tone, 16-bit PCM, delivered to the RECORDPROC in
// 100 ms blocks) and a playing stream is a WAV file whose position runs in real time with no output;
// its END syncs fire when the position reaches the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NAudio.Wave;

namespace Un4seen.Bass
{
    public enum BASSInit
    {
        BASS_DEVICE_DEFAULT = 0,
        BASS_DEVICE_DMIX = 0x2000
    }

    [Flags]
    public enum BASSFlag
    {
        BASS_DEFAULT = 0
    }

    public enum BASSSync
    {
        BASS_SYNC_END = 2
    }

    public enum BASSAttribute
    {
        BASS_ATTRIB_VOL = 2
    }

    public delegate bool RECORDPROC(int handle, IntPtr buffer, int length, IntPtr user);

    public delegate void SYNCPROC(int handle, int channel, int data, IntPtr user);

    public static class BassNet
    {
        public static void Registration(string email, string registrationKey)
        {
        }
    }

    public static class Bass
    {
        private class Channel
        {
            public int Handle;
            public bool Playing;
            public long Position;
            public long Length;
            public int BytesPerSecond;
            public float Volume = 1f;
            public RECORDPROC RecordProc;
            public IntPtr User;
            public int Frequency;
            public readonly List<SYNCPROC> EndSyncs = new List<SYNCPROC>();
        }

        private static readonly Dictionary<int, Channel> _channels = new Dictionary<int, Channel>();
        private static int _nextHandle = 1;
        private static float _volume = 1f;
        private static Timer _clock;

        public static bool BASS_Init(int device, int freq, BASSInit flags, IntPtr win)
        {
            lock (_channels)
            {
                if (_clock == null)
                    _clock = new Timer(Tick, null, 100, 100);
            }
            return true;
        }

        public static bool BASS_RecordInit(int device)
        {
            return true;
        }

        /// <summary>
        /// Starts recording from the simulated microphone (16-bit samples).
        /// </summary>
        public static int BASS_RecordStart(int freq, int chans, BASSFlag flags, RECORDPROC proc, IntPtr user)
        {
            Channel channel = NewChannel();
            channel.RecordProc = proc;
            channel.User = user;
            channel.Frequency = freq;
            channel.BytesPerSecond = freq * chans * 2;
            channel.Playing = true;
            return channel.Handle;
        }

        /// <summary>
        /// A stream of the WAV file, stopped at its start.
        /// </summary>
        public static int BASS_StreamCreateFile(string file, long offset, long length, BASSFlag flags)
        {
            if (!File.Exists(file))
                return 0;
            using (WaveFileReader reader = new WaveFileReader(file))
            {
                Channel channel = NewChannel();
                channel.Length = reader.Length;
                channel.BytesPerSecond = reader.WaveFormat.AverageBytesPerSecond;
                return channel.Handle;
            }
        }

        public static bool BASS_ChannelPlay(int handle, bool restart)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            if (restart)
                channel.Position = 0;
            channel.Playing = true;
            return true;
        }

        public static bool BASS_ChannelPause(int handle)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            channel.Playing = false;
            return true;
        }

        public static bool BASS_ChannelStart(int handle)
        {
            return BASS_ChannelPlay(handle, false);
        }

        public static bool BASS_ChannelStop(int handle)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            channel.Playing = false;
            // a recording channel is freed when stopped
            if (channel.RecordProc != null)
                BASS_StreamFree(handle);
            return true;
        }

        public static bool BASS_ChannelSetDevice(int handle, int device)
        {
            return Get(handle) != null && device > 0;
        }

        public static bool BASS_StreamFree(int handle)
        {
            lock (_channels)
            {
                return _channels.Remove(handle);
            }
        }

        public static int BASS_ChannelSetSync(int handle, BASSSync type, long param, SYNCPROC proc, IntPtr user)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return 0;
            lock (channel.EndSyncs)
                channel.EndSyncs.Add(proc);
            return channel.EndSyncs.Count;
        }

        public static bool BASS_ChannelSetPosition(int handle, long position)
        {
            Channel channel = Get(handle);
            if (channel == null || position < 0 || position > channel.Length)
                return false;
            channel.Position = position;
            return true;
        }

        public static long BASS_ChannelSeconds2Bytes(int handle, double seconds)
        {
            Channel channel = Get(handle);
            return channel == null ? -1 : (long)(seconds * channel.BytesPerSecond) & ~1L;
        }

        public static bool BASS_ChannelSetAttribute(int handle, BASSAttribute attribute, float value)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            channel.Volume = value;
            return true;
        }

        public static bool BASS_ChannelGetAttribute(int handle, BASSAttribute attribute, ref float value)
        {
            Channel channel = Get(handle);
            if (channel == null)
                return false;
            value = channel.Volume;
            return true;
        }

        public static bool BASS_SetVolume(float volume)
        {
            if (volume < 0 || volume > 1)
                return false;
            _volume = volume;
            return true;
        }

        public static float BASS_GetVolume()
        {
            return _volume;
        }

        private static Channel NewChannel()
        {
            lock (_channels)
            {
                Channel channel = new Channel { Handle = _nextHandle++ };
                _channels[channel.Handle] = channel;
                return channel;
            }
        }

        private static Channel Get(int handle)
        {
            lock (_channels)
            {
                Channel channel;
                return _channels.TryGetValue(handle, out channel) ? channel : null;
            }
        }

        /// <summary>
        /// Every 100 ms: the microphone hands its next block to each recording, and each playing
        /// stream moves on, ending at its length.
        /// </summary>
        private static void Tick(object state)
        {
            List<Channel> channels;
            lock (_channels)
                channels = new List<Channel>(_channels.Values);
            foreach (Channel channel in channels)
            {
                if (!channel.Playing)
                    continue;
                int block = channel.BytesPerSecond / 10;
                if (channel.RecordProc != null)
                {
                    byte[] data = new byte[block];
                    for (int i = 0; i < block / 2; i++)
                    {
                        long sample = channel.Position / 2 + i;
                        short value = (short)(8000 * Math.Sin(2 * Math.PI * 440 * sample / channel.Frequency));
                        data[2 * i] = (byte)value;
                        data[2 * i + 1] = (byte)(value >> 8);
                    }
                    channel.Position += block;
                    IntPtr buffer = Marshal.AllocHGlobal(block);
                    Marshal.Copy(data, 0, buffer, block);
                    bool go = channel.RecordProc(channel.Handle, buffer, block, channel.User);
                    Marshal.FreeHGlobal(buffer);
                    if (!go)
                        channel.Playing = false;
                    continue;
                }
                channel.Position = Math.Min(channel.Length, channel.Position + block);
                if (channel.Position >= channel.Length)
                {
                    channel.Playing = false;
                    SYNCPROC[] syncs;
                    lock (channel.EndSyncs)
                        syncs = channel.EndSyncs.ToArray();
                    foreach (SYNCPROC sync in syncs)
                        sync(0, channel.Handle, 0, IntPtr.Zero);
                }
            }
        }
    }
}
