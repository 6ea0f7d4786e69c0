// Stand-in for Vlc.DotNet.Core (the VLC player engine, not served): the player states and the event
// arguments of the player events that 017_VlcMediaPlayer's window listens to. Nothing is decoded.
using System;

namespace Vlc.DotNet.Core.Interops
{
    /// <summary>
    /// Player signatures: the states a player can be in.
    /// </summary>
    public static class Signatures
    {
        public enum MediaStates
        {
            NothingSpecial,
            Playing,
            Paused,
            Stopped
        }
    }
}

namespace Vlc.DotNet.Core
{
    public class VlcMediaPlayerVideoOutChangedEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerPlayingEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerPausedEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerStoppedEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerEndReachedEventArgs : EventArgs
    {
    }

    public class VlcMediaPlayerPositionChangedEventArgs : EventArgs
    {
        public VlcMediaPlayerPositionChangedEventArgs(float newPosition)
        {
            NewPosition = newPosition;
        }

        /// <summary>
        /// Position as a fraction of the length, from 0 to 1.
        /// </summary>
        public float NewPosition { get; }
    }

    public class VlcMediaPlayerLengthChangedEventArgs : EventArgs
    {
        public VlcMediaPlayerLengthChangedEventArgs(float newLength)
        {
            NewLength = newLength;
        }

        /// <summary>
        /// Length in ticks of 100 ns (milliseconds × 10000), the unit of the window's slider.
        /// </summary>
        public float NewLength { get; }
    }

    /// <summary>
    /// Audio of a player.
    /// </summary>
    public class VlcAudio
    {
        /// <summary>
        /// Volume from 0 to 100.
        /// </summary>
        public int Volume { get; set; }
    }
}
