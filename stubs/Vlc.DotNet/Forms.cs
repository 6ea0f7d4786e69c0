// Stand-in for Vlc.DotNet.Forms (the VLC player engine, not served): the WinForms player control with the
// members 017_VlcMediaPlayer calls. It decodes no video and plays no sound: it keeps the state its calls set
// (state, time, volume) and raises the player events on the calling thread, as the engine raises them on its
// own threads. With nothing decoded a media has no length (LengthChanged gives 0), its position stays at the
// start and it never reaches its end, so EndReached is not raised.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops;

namespace Vlc.DotNet.Forms
{
    public class VlcLibDirectoryNeededEventArgs : EventArgs
    {
        /// <summary>
        /// Folder of the native libvlc libraries, set by the handler.
        /// </summary>
        public DirectoryInfo VlcLibDirectory { get; set; }
    }

    public class VlcControl : Control, ISupportInitialize
    {
        private readonly object _locker = new object();

        public VlcControl()
        {
            BackColor = System.Drawing.Color.Black;
        }

        public event EventHandler<VlcLibDirectoryNeededEventArgs> VlcLibDirectoryNeeded;
        public event EventHandler<VlcMediaPlayerStoppedEventArgs> Stopped;
        public event EventHandler<VlcMediaPlayerEndReachedEventArgs> EndReached;
        public event EventHandler<VlcMediaPlayerLengthChangedEventArgs> LengthChanged;
        public event EventHandler<VlcMediaPlayerPausedEventArgs> Paused;
        public event EventHandler<VlcMediaPlayerPlayingEventArgs> Playing;
        public event EventHandler<VlcMediaPlayerVideoOutChangedEventArgs> VideoOutChanged;
        public event EventHandler<VlcMediaPlayerPositionChangedEventArgs> PositionChanged;

        /// <summary>
        /// Folder of the native libraries, asked of VlcLibDirectoryNeeded in EndInit (none is loaded here).
        /// </summary>
        public DirectoryInfo VlcLibDirectory { get; private set; }

        public VlcAudio Audio { get; } = new VlcAudio();

        public Signatures.MediaStates State { get; private set; } = Signatures.MediaStates.NothingSpecial;

        /// <summary>
        /// Current time in milliseconds; setting it seeks.
        /// </summary>
        public long Time { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            var e = new VlcLibDirectoryNeededEventArgs();
            VlcLibDirectoryNeeded?.Invoke(this, e);
            VlcLibDirectory = e.VlcLibDirectory;
        }

        public void Play(FileInfo file)
        {
            lock (_locker)
            {
                Time = 0;
                State = Signatures.MediaStates.Playing;
            }

            VideoOutChanged?.Invoke(this, new VlcMediaPlayerVideoOutChangedEventArgs());
            LengthChanged?.Invoke(this, new VlcMediaPlayerLengthChangedEventArgs(0));
            Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
            PositionChanged?.Invoke(this, new VlcMediaPlayerPositionChangedEventArgs(0));
        }

        /// <summary>
        /// Switches between playing and paused.
        /// </summary>
        public void Pause()
        {
            Signatures.MediaStates state;
            lock (_locker)
            {
                if (State == Signatures.MediaStates.Playing)
                {
                    State = Signatures.MediaStates.Paused;
                }
                else if (State == Signatures.MediaStates.Paused)
                {
                    State = Signatures.MediaStates.Playing;
                }

                state = State;
            }

            if (state == Signatures.MediaStates.Paused)
            {
                Paused?.Invoke(this, new VlcMediaPlayerPausedEventArgs());
            }
            else if (state == Signatures.MediaStates.Playing)
            {
                Playing?.Invoke(this, new VlcMediaPlayerPlayingEventArgs());
            }
        }

        public void Stop()
        {
            lock (_locker)
            {
                Time = 0;
                State = Signatures.MediaStates.Stopped;
            }

            Stopped?.Invoke(this, new VlcMediaPlayerStoppedEventArgs());
        }
    }
}
