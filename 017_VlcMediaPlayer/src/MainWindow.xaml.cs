/*
 * Plays a local video file through a VLC player control and keeps the buttons, sliders and time
 * labels in step with the player's events. Play checks the file, records the path and flags, then
 * stops any running playback and starts the new file on a worker thread. Player events can arrive
 * off the UI thread, so each handler runs its UI work directly when CheckAccess is true and
 * through Dispatcher.Invoke otherwise. The flags _isPlaying, _isPause, _isQuite, _isMouseDown and
 * _isMouseEnter are shared between button and slider handlers and those player events. Closing the
 * window stops playback and hides the window instead of closing it.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Vlc.DotNet.Core;
using Vlc.DotNet.Core.Interops;
using Vlc.DotNet.Forms;
using System.Windows.Threading;
using System.Threading;
using Application = System.Windows.Application;

namespace VlcMediaPlayer
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>
        /// 视频整个时长（单位为毫秒）
        /// </summary>
        private float _fullTimeMilliseconds;

        /// <summary>
        /// 是否鼠标按下状态
        /// </summary>
        private bool _isMouseDown;

        /// <summary>
        /// 鼠标是否进入状态
        /// </summary>
        private bool _isMouseEnter;

        /// <summary>
        /// 是否静音
        /// </summary>
        private bool _isQuite;

        /// <summary>
        /// 是否播放中
        /// </summary>
        private bool _isPlaying;

        /// <summary>
        /// 是否暂停
        /// </summary>
        private bool _isPause;

        /// <summary>
        /// 上一次窗体状态
        /// </summary>
        private WindowState _lastWindowState;

        /// <summary>
        /// 播放图片画刷
        /// </summary>
        private ImageBrush _imageBrushPlay;

        /// <summary>
        /// 播放图片画刷
        /// </summary>
        private ImageBrush ImageBrushPlay
        {
            // Built on the first read and cached in the field, so each resource bitmap is
            // converted once; the pause, stop, quiet and volume brush properties below follow the
            // same pattern.
            get
            {
                if (_imageBrushPlay == null)
                {
                    _imageBrushPlay = GetImageBrush(Properties.Resources.play);
                }

                return _imageBrushPlay;
            }
        }

        /// <summary>
        /// 暂停图片画刷
        /// </summary>
        private ImageBrush _imageBrushPause;

        /// <summary>
        /// 暂停图片画刷
        /// </summary>
        private ImageBrush ImageBrushPause
        {
            get
            {
                if (_imageBrushPause == null)
                {
                    _imageBrushPause = GetImageBrush(Properties.Resources.pause);
                }

                return _imageBrushPause;
            }
        }

        /// <summary>
        /// 停止图片画刷
        /// </summary>
        private ImageBrush _imageBrushStop;

        /// <summary>
        /// 停止图片画刷
        /// </summary>
        private ImageBrush ImageBrushStop
        {
            get
            {
                if (_imageBrushStop == null)
                {
                    _imageBrushStop = GetImageBrush(Properties.Resources.stop);
                }

                return _imageBrushStop;
            }
        }

        /// <summary>
        /// 静音图片画刷
        /// </summary>
        private ImageBrush _imageBrushQuiet;

        /// <summary>
        /// 静音图片画刷
        /// </summary>
        private ImageBrush ImageBrushQuiet
        {
            get
            {
                if (_imageBrushQuiet == null)
                {
                    _imageBrushQuiet = GetImageBrush(Properties.Resources.quiet);
                }

                return _imageBrushQuiet;
            }
        }

        /// <summary>
        /// 音量图片画刷
        /// </summary>
        private ImageBrush _imageBrushVolume;

        /// <summary>
        /// 音量图片画刷
        /// </summary>
        private ImageBrush ImageBrushVolume
        {
            get
            {
                if (_imageBrushVolume == null)
                {
                    _imageBrushVolume = GetImageBrush(Properties.Resources.volume);
                }

                return _imageBrushVolume;
            }
        }

        /// <summary>
        /// 获取画刷
        /// </summary>
        private ImageBrush GetImageBrush(Bitmap bitMap)
        {
            var imageBrush = new ImageBrush();
            // GetHbitmap gives a GDI bitmap handle, which CreateBitmapSourceFromHBitmap turns into
            // a WPF image source covering the whole bitmap (Int32Rect.Empty) with default sizing.
            var intPtr = bitMap.GetHbitmap();
            imageBrush.ImageSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                intPtr,
                IntPtr.Zero,
                Int32Rect.Empty,
                BitmapSizeOptions.FromEmptyOptions());
            return imageBrush;
        }

        /// <summary>
        /// Lets Window_Loaded attach the slider handlers only once, even if Loaded is raised again.
        /// </summary>
        private bool isFirstLoaded = true;

        /// <summary>
        /// 上一次播放视频地址
        /// </summary>
        private string _lastVideoPath = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // The handlers, including the library-directory one, are attached between BeginInit
            // and EndInit, so they are in place when initialization completes.
            vlcControl.MediaPlayer.BeginInit();
            vlcControl.MediaPlayer.VlcLibDirectoryNeeded += OnVlcControlNeedsLibDirectory;
            vlcControl.MediaPlayer.Stopped += OnVlcStopped;
            vlcControl.MediaPlayer.EndReached += OnVlcEndReached;
            vlcControl.MediaPlayer.LengthChanged += OnVlcMediaLengthChanged;
            vlcControl.MediaPlayer.Paused += OnVlcPaused;
            vlcControl.MediaPlayer.Playing += OnVlcPlaying;
            vlcControl.MediaPlayer.VideoOutChanged += MediaPlayer_VideoOutChanged;
            vlcControl.MediaPlayer.PositionChanged += OnVlcPositionChanged;
            vlcControl.MediaPlayer.EndInit();
        }

        /// <summary>
        /// 视频输出通道改变事件
        /// </summary>
        private void MediaPlayer_VideoOutChanged(object sender, VlcMediaPlayerVideoOutChangedEventArgs e)
        {
            // CheckAccess is true on the window's UI thread; otherwise Dispatcher.Invoke runs the
            // same work synchronously on that thread. The other player handlers repeat this
            // pattern.
            if (CheckAccess())
            {
                OnVlcMediaPlayNew();
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    OnVlcMediaPlayNew();
                }));
            }
        }

        /// <summary>
        /// 正在播放时事件
        /// </summary>
        private void OnVlcPlaying(object sender, VlcMediaPlayerPlayingEventArgs e)
        {
            // Playing is set again here: a new file played over a playing one first stops it, and
            // that Stopped event clears the flag that Play had set.
            _isPlaying = true;

            if (CheckAccess())
            {
                // The Stop button becomes usable and the Play button shows the pause image, since
                // a click now pauses.
                btnStop.IsEnabled = true;
                btnPlay.Background = ImageBrushPause;
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    btnStop.IsEnabled = true;
                    btnPlay.Background = ImageBrushPause;
                }));
            }
        }

        /// <summary>
        /// 暂停时事件
        /// </summary>
        private void OnVlcPaused(object sender, VlcMediaPlayerPausedEventArgs e)
        {
            if (CheckAccess())
            {
                // The Play button shows the play image, since a click now resumes.
                btnPlay.Background = ImageBrushPlay;
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    btnPlay.Background = ImageBrushPlay;
                }));
            }
        }

        /// <summary>
        /// 被停止时事件
        /// </summary>
        private void OnVlcStopped(object sender, VlcMediaPlayerStoppedEventArgs e)
        {
            // A manual stop and the end of the media are reset the same way, through PlayStoped.
            PlayStoped();
        }

        /// <summary>
        /// 停止播放事件
        /// </summary>
        private void OnVlcEndReached(object sender, VlcMediaPlayerEndReachedEventArgs e)
        {
            PlayStoped();
        }

        /// <summary>
        /// 当前播放位置修改
        /// </summary>
        private void OnVlcPositionChanged(object sender, VlcMediaPlayerPositionChangedEventArgs e)
        {

            // NewPosition is a fraction of the length, so with a length of 120000 ms a position of
            // 0.25 gives 30000 ms.
            float currentTime = this._fullTimeMilliseconds * e.NewPosition;

            if (this.CheckAccess())
            {
                lock (locker)
                {
                    // The milliseconds become a time of day, formatted with the current culture's
                    // long time pattern; a length of 24 hours or more wraps, because only the time
                    // of day is shown.
                    this.lblCurrentTime.Content = new DateTime(TimeSpan.FromMilliseconds(currentTime).Ticks).ToString("T");

                    // The slider is not moved while the pointer is over it or pressing it;
                    // otherwise a drag would be overwritten, and while pressed the ValueChanged
                    // handler would turn this update into a seek.
                    if (!this._isMouseDown && !this._isMouseEnter)
                    {
                        this.sliderProgress.Value = currentTime;
                    }
                }
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    lock (locker)
                    {
                        this.lblCurrentTime.Content = new DateTime(TimeSpan.FromMilliseconds(currentTime).Ticks).ToString("T");

                        if (!this._isMouseDown && !this._isMouseEnter)
                        {
                            this.sliderProgress.Value = currentTime;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// 播放长度改变
        /// </summary>
        private void OnVlcMediaLengthChanged(object sender, VlcMediaPlayerLengthChangedEventArgs e)
        {
            // NewLength is in milliseconds and becomes the slider maximum, so slider values and
            // seek times share that unit.
            _fullTimeMilliseconds = e.NewLength;

            if (this.CheckAccess())
            {
                lblFullTime.Content = new DateTime(TimeSpan.FromMilliseconds(_fullTimeMilliseconds).Ticks).ToString("T");
                sliderProgress.Maximum = e.NewLength;
                // When new media reports its length, volume and Topmost are applied again.
                OnVlcMediaPlayNew();
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    lblFullTime.Content = new DateTime(TimeSpan.FromMilliseconds(_fullTimeMilliseconds).Ticks).ToString("T");
                    sliderProgress.Maximum = e.NewLength;
                    OnVlcMediaPlayNew();
                }));
            }
        }

        /// <summary>
        /// 指定libvlc.dll/libvlccore.dll从目标文件夹
        /// </summary>
        private void OnVlcControlNeedsLibDirectory(object sender, VlcLibDirectoryNeededEventArgs e)
        {
            var currentAssembly = Assembly.GetEntryAssembly();

            // If the entry assembly's directory can't be found, no library directory is set.
            if (new FileInfo(currentAssembly.Location).DirectoryName is not { } currentDirectory)
            {
                return;
            }

            var assemblyName =
                System.Reflection.AssemblyName.GetAssemblyName(currentAssembly.Location);

            // ProcessorArchitecture comes from the entry assembly's build target rather than from
            // the running process: only X86 selects vlc\x86, and every other value, such as MSIL
            // for an AnyCPU build, selects vlc\x64.
            e.VlcLibDirectory = assemblyName.ProcessorArchitecture == ProcessorArchitecture.X86
                ? new DirectoryInfo(Path.Combine(currentDirectory, @".\vlc\x86\"))
                : new DirectoryInfo(Path.Combine(currentDirectory, @".\vlc\x64\"));
        }

        /// <summary>
        /// 窗体加载时
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (isFirstLoaded)
            {
                // The true argument makes these handlers run even when the slider's own parts have
                // already marked the event handled.
                sliderProgress.AddHandler(MouseUpEvent, new MouseButtonEventHandler(sliderProgress_MouseUp), true);
                sliderProgress.AddHandler(MouseDownEvent, new MouseButtonEventHandler(sliderProgress_MouseDown), true);
                sliderProgress.AddHandler(TouchDownEvent, new EventHandler<TouchEventArgs>(sliderProgress_TouchDown), true);
                sliderProgress.AddHandler(TouchUpEvent, new EventHandler<TouchEventArgs>(sliderProgress_TouchUp), true);
                sliderProgress.AddHandler(TouchLeaveEvent, new EventHandler<TouchEventArgs>(sliderProgress_TouchLeave), true);
                isFirstLoaded = false;
            }
        }

        /// <summary>
        /// 播放按扭按下时
        /// </summary>
        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // While playing, each click calls Pause and flips _isPause with it, so the button
            // image follows the pause toggle. When not playing, the last path is replayed; before
            // any file has been played that path is empty, so Play shows its file-not-found
            // message.
            if (_isPlaying)
            {
                vlcControl.MediaPlayer.Pause();
                _isPause = !_isPause;

                if (_isPause)
                {
                    btnPlay.Background = ImageBrushPlay;
                }
                else
                {
                    btnPlay.Background = ImageBrushPause;
                }
            }
            else
            {
                Play(_lastVideoPath);
            }
        }

        /// <summary>
        /// 停止按扭按下时
        /// </summary>
        private void btnStop_Click(object sender, RoutedEventArgs e)
        {
            StopMediaPlayer();
        }

        /// <summary>
        /// 鼠标滑过进度条时
        /// </summary>
        private void sliderProgress_MouseEnter(object sender, MouseEventArgs e)
        {
            // While the pointer is over the progress slider, position updates leave the slider
            // alone.
            _isMouseEnter = true;
        }

        /// <summary>
        /// 鼠标从进度条移走时
        /// </summary>
        private void sliderProgress_MouseLeave(object sender, MouseEventArgs e)
        {
            _isMouseEnter = false;
        }

        /// <summary>
        /// 鼠标在进度条上松开时
        /// </summary>
        private void sliderProgress_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the pointer ends the drag and seeks to the slider's final value.
            _isMouseDown = false;
            ChangeProgerss();
        }

        private void sliderProgress_TouchUp(object sender, EventArgs e)
        {
            _isMouseDown = false;
            // A lifted touch ends the drag and seeks, just like a mouse release.
            ChangeProgerss();
        }


        private void sliderProgress_TouchLeave(object sender, TouchEventArgs e)
        {
            _isMouseDown = false;
            // A touch that leaves the slider also ends the drag and seeks to the value reached.
            ChangeProgerss();
        }
        /// <summary>
        /// 鼠标在进度条上按下时
        /// </summary>
        private void sliderProgress_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // While pressed, each change of slider value seeks at once through
            // sliderProgress_ValueChanged.
            _isMouseDown = true;
        }


        private void sliderProgress_TouchDown(object sender, TouchEventArgs e)
        {
            _isMouseDown = true;
        }

        /// <summary>
        /// 修改进度
        /// </summary>
        private void ChangeProgerss()
        {
            // The slider value is in milliseconds, the same unit as the time handed to the player.
            vlcControl.MediaPlayer.Time = (long)sliderProgress.Value;
        }

        /// <summary>
        /// 进度条值修改事件
        /// </summary>
        private void sliderProgress_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Only changes made during a press seek; values set by position updates happen only
            // when not pressed, so they never feed back into a seek.
            if (_isMouseDown)
            {
                ChangeProgerss();
            }
        }

        /// <summary>
        /// 音量按扭按下时
        /// </summary>
        private void btnVolume_Click(object sender, RoutedEventArgs e)
        {
            // Muting sets the player volume to 0 and locks the volume slider; unmuting restores
            // the slider's value, truncated by the cast, so 57.8 becomes 57.
            _isQuite = !_isQuite;

            if (_isQuite)
            {
                vlcControl.MediaPlayer.Audio.Volume = 0;
                sliderVolume.IsEnabled = false;
                btnVolume.Background = ImageBrushQuiet;
            }
            else
            {
                vlcControl.MediaPlayer.Audio.Volume = (int)sliderVolume.Value;
                sliderVolume.IsEnabled = true;
                btnVolume.Background = ImageBrushVolume;
            }
        }

        /// <summary>
        /// 音量滑动条值修改时
        /// </summary>
        private void sliderVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Changes while muted are not sent, and neither are changes raised before the window
            // has loaded.
            if (!_isQuite && this.IsLoaded)
            {
                vlcControl.MediaPlayer.Audio.Volume = (int)sliderVolume.Value;
            }
        }

        /// <summary>
        /// 播放完成时
        /// </summary>
        private void PlayStoped()
        {
            // Only _isPlaying is cleared here; _isPause keeps its value until the next Play resets
            // it.
            _isPlaying = false;

            if (this.CheckAccess())
            {
                lblCurrentTime.Content = "0:00:00";
                sliderProgress.Value = 0;
                btnStop.IsEnabled = false;
                btnPlay.Background = ImageBrushPlay;
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    lblCurrentTime.Content = "0:00:00";
                    sliderProgress.Value = 0;
                    btnStop.IsEnabled = false;
                    btnPlay.Background = ImageBrushPlay;
                }));
            }
        }

        #region 播放视频文件

        /// <summary>
        /// 播放视频文件
        /// </summary>
        /// <param name="videoPath">视频绝对路径</param>
        private void Play(string videoPath)
        {
            // For a missing file a message is shown, and the last path and all flags stay as they
            // were.
            if (!File.Exists(videoPath))
            {
                System.Windows.MessageBox.Show("文件未找到(File not found)：" + videoPath);
                return;
            }

            _lastVideoPath = videoPath;
            _isPlaying = true;
            // A new playback starts unpaused, even when the last one was stopped or replaced while paused.
            _isPause = false;

            if (CheckAccess())
            {
                Activate();

                // A minimized window is restored to the last non-minimized state recorded by
                // Window_StateChanged; before any change is recorded that state is Normal, the
                // enum's default.
                if (WindowState == WindowState.Minimized)
                {
                    WindowState = _lastWindowState;
                }
            }
            else
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    Activate();

                    if (WindowState == WindowState.Minimized)
                    {
                        WindowState = _lastWindowState;
                    }
                }));
            }

            // The player calls run on a separate thread so they don't block the UI thread. Media
            // that is playing is stopped first, but paused media is not. The thread reads
            // _lastVideoPath when it runs.
            var thread = new Thread(() =>
            {
                if (vlcControl.MediaPlayer.State == Signatures.MediaStates.Playing)
                {
                    vlcControl.MediaPlayer.Stop();
                }

                vlcControl.MediaPlayer.Play(new FileInfo(_lastVideoPath));
            });

            thread.Start();
        }

        /// <summary>
        /// 设置新视频路径
        /// </summary>
        public void SetNewVideoPath(string[] args)
        {
            // args[0] is the video path and args[1], if present, becomes the window title; an
            // empty array hides the window instead of playing anything.
            if (args.Length > 0)
            {
                if (CheckAccess())
                {
                    Show();
                    Activate();
                    Play(args[0]);

                    if (args.Length >= 2)
                    {
                        Title = args[1];
                    }
                }
                else
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        Show();
                        Activate();
                        Play(args[0]);

                        if (args.Length >= 2)
                        {
                            Title = args[1];
                        }
                    }));
                }
            }
            else
            {
                if (CheckAccess())
                {
                    Hide();
                }
                else
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        Hide();
                    }));
                }
            }
        }

        #endregion

        /// <summary>
        /// 窗体关闭时
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Topmost = false;
            // Closing is cancelled: playback stops and the window is only hidden, so
            // SetNewVideoPath can show it again with a new file.
            e.Cancel = true;
            StopMediaPlayer();
            Hide();
        }

        /// <summary>
        /// 窗体状态发生改变时
        /// </summary>
        private void Window_StateChanged(object sender, EventArgs e)
        {
            // Only non-minimized states are stored, so Play always has a state to restore a
            // minimized window to.
            if (WindowState != WindowState.Minimized)
            {
                _lastWindowState = WindowState;
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        private void StopMediaPlayer()
        {
            // Stop runs on a worker thread and only when the player reports Playing or Paused; the
            // player's Stopped event then resets the UI through PlayStoped.
            if (_isPlaying)
            {
                var thread = new Thread(() =>
                {
                    if (vlcControl.MediaPlayer.State == Signatures.MediaStates.Playing ||
                        vlcControl.MediaPlayer.State == Signatures.MediaStates.Paused)
                    {
                        vlcControl.MediaPlayer.Stop();
                    }
                });

                thread.Start();
            }
        }

        private void OnVlcMediaPlayNew()
        {
            // New media brings the window to the top, and the current mute state or slider volume
            // is applied to the player again.
            Topmost = true;

            if (_isQuite)
            {
                vlcControl.MediaPlayer.Audio.Volume = 0;
            }
            else
            {
                vlcControl.MediaPlayer.Audio.Volume = (int)sliderVolume.Value;
            }
        }

        /// <summary>
        /// Static, so every window instance shares this one lock object.
        /// </summary>
        private static readonly object locker = new();
    }
}
