using Un4seen.Bass;
using System;
using NAudio.Lame;
using NAudio.Wave;    //需要安装NuGet组件
using TelleNia.Common;
using System.Runtime.InteropServices;
using PlaySound;

namespace RenleVia
{
    /// <summary>
    /// Records microphone input to an MP3 file and plays it back through the PlaySound player.
    /// </summary>
    public class SoundRecPlayer
    {
        /// <summary>
        /// 播放录音的接口
        /// </summary>
        private PlaySound.PlaySounder _player;
        /// <summary>
        /// 需要保存录音的文件名带路径的
        /// </summary>
        private string _recordFileName;
        /// <summary>
        /// MP3录音的输出流
        /// </summary>
        private LameMP3FileWriter _writer;//录制MP3
        /// <summary>
        /// 是否录制暂停
        /// </summary>
        private bool _isRecordPause;
        /// <summary>
        /// 录制流句柄
        /// </summary>
        private int _recHandle;// the recording handle
        /// <summary>
        /// 播放流句柄
        /// </summary>
        private int _playHandle = -1;
        /// <summary>
        /// 录制流的回调
        /// </summary>
        private RECORDPROC _recProc;// recording callback function
        /// <summary>
        /// 播放流结束的回调
        /// </summary>
        private SYNCPROC _syncEndProc;
        /// <summary>
        /// 播放流是否结束的标志
        /// </summary>
        bool _playEnded = false;
        /// <summary>
        /// 录制的音频数据
        /// </summary>
        private static byte[] locRecArray = new byte[0];
        /// <summary>
        /// 加载的交互库授权
        /// </summary>
        static SoundRecPlayer()
        {
            // BASS registration must run before any Bass call, which the static constructor
            // ensures.
            BassNet.Registration("user@example.com", "<BASS_REGISTRATION_KEY>");
        }

        public SoundRecPlayer(string recordFileName)
        {
            this._recordFileName = recordFileName;
        }

        /// <summary>
        /// 初始化Bass流(再初始化前判断以前是否加载，然后先释放后加载)
        /// </summary>
        /// <returns></returns>
        public MethodResult SoundInitial()
        {
            string result = "";
            try
            {
                // Uses the default output device at 44.1 kHz. Failure returns code 90000 and
                // success returns 111.
                if (!Bass.BASS_Init(-1, 44100, BASSInit.BASS_DEVICE_DMIX, IntPtr.Zero))
                {
                    System.Windows.Forms.MessageBox.Show("Can't initialize device");

                    result = "Can't initialize device";
                    return new MethodResult(false, 90000, result);
                }
                Bass.BASS_RecordInit(-1);
                _player = new Player(new MoocHandler());
                return new MethodResult(true, 111, "录音设备初始化成功...");
            }
            catch (Exception ex)
            {
                result = "Error:" + " " + ex.Message;
                return new MethodResult(false, 90000, result);
            }
        }
        /// <summary>
        /// 开始录制
        /// </summary>
        public SoundRecState SoundRecord()
        {
            try
            {
                this._isRecordPause = false;
                // Must match BASS_RecordStart below: 44.1 kHz, mono, 16-bit. The MP3 is written at
                // 192 kbps.
                WaveFormat format = new WaveFormat(44100, 16, 1);
                _writer = new LameMP3FileWriter(_recordFileName, format, 192);
                // Each recording starts with an empty buffer.
                locRecArray = new byte[0];
                // The delegate is kept in a field so the garbage collector does not free it while
                // native code still calls it.
                _recProc = RecordingHandler;
                _recHandle = Bass.BASS_RecordStart(44100, 1, BASSFlag.BASS_DEFAULT, _recProc, IntPtr.Zero);
                // A handle of 0 means the recording did not start.
                return _recHandle == 0 ? SoundRecState.RECORD_EXECPTION : SoundRecState.RECORD_SUCCESS;
            }
            catch(Exception ex)
            {
                return SoundRecState.RECORD_EXECPTION;
            }
        }

        /// <summary>
        /// 暂停
        /// </summary>
        public void SoundRecPause()
        {
            this._isRecordPause = true;
        }
        /// <summary>
        /// 继续
        /// </summary>
        public void SoundRecContinue()
        {
            this._isRecordPause = false;
        }
        /// <summary>
        /// 停止
        /// </summary>
        public void SoundRecStop()
        {
            // Stopping ends the recording channel and writes the recorded data to the file.
            Bass.BASS_ChannelStop(_recHandle);
            FinalizeWaveFile();
        }

        /// <summary>
        /// 暂停播放
        /// </summary>
        public void SoundPlayerPause()
        {
            // -1 marks a missing play channel, and such a handle is not passed to Bass.
            if (_playHandle != -1)
            {
                Bass.BASS_ChannelPause(_playHandle);
            }
        }

        /// <summary>
        /// 继续播放
        /// </summary>
        public void SoundPlayerContinue()
        {
            if (_playHandle != -1)
            {
                Bass.BASS_ChannelStart(_playHandle);
            }
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        public void SoundPlayerStop()
        {
            if (_playHandle != -1)
            {
                Bass.BASS_ChannelStop(_playHandle);
            }
        }

        /// <summary>
        /// 播放
        /// </summary>
        public void SoundPlay()
        {
            // Kept in a field for the same reason as _recProc.
            if (_syncEndProc == null)
                _syncEndProc = SyncEndHandler;
            _player.Load(_recordFileName);
            _playHandle = _player.PlayHandle;
            _playEnded = false;
            Bass.BASS_ChannelSetSync(_playHandle, BASSSync.BASS_SYNC_END, 0, _syncEndProc, IntPtr.Zero);

            // Device 1 is the first real output device (0 is "no sound").
            Bass.BASS_ChannelSetDevice(_playHandle, 1);
        }

        /// <summary>
        /// 释放播放器
        /// </summary>
        public void SoundPlayDispose()
        {
            if (null != this._player)
                this._player.Dispose();
            _playEnded = false;
        }

        /// <summary>
        /// 改变进度
        /// </summary>
        /// <param name="seconds"></param>
        public void SoundPlaySeek(double seconds)
        {
            // Seconds are cut to whole seconds before conversion to ticks. For example, 2.7 gives
            // 2 s, which is 20,000,000 ticks.
            TimeSpan ts = new TimeSpan((long)seconds * 1000 * 10000);
            _player.PlayPosition = ts;
        }

        /// <summary>
        /// 获取主音量
        /// </summary>
        /// <returns>主音量(0-100)</returns>
        public float GetGlobalSoundVolume()
        {
            float v1 = 0f;
            _player.GetGlobalVolume(ref v1);
            return v1;
        }

        /// <summary>
        /// 设置主音量
        /// </summary>
        /// <param name="volume">主音量(0-100)</param>
        public bool SetGlobalSoundVolume(float volume)
        {
            // The player reports success as 1.
            return _player.SetGlobalVolume(volume)==1;
        }

        /// <summary>
        /// 获取音量
        /// </summary>
        /// <returns></returns>
        public float GetSoundVolume()
        {
            float v1 = 0f;
            _player.GetVolume(ref v1);
            return v1;
        }

        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="volume"></param>
        public bool SetSoundVolume(float volume)
        {
            return _player.SetVolume(volume) == 1;
        }

        /// <summary>
        /// 播放是否结束
        /// </summary>
        /// <returns></returns>
        public bool SoundPlayEnded()
        {
            return _playEnded;
        }

        #region 播放流事件回调

        /// <summary>
        /// 结束同步事件回调
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="channel"></param>
        /// <param name="data"></param>
        /// <param name="user"></param>
        private void SyncEndHandler(int handle, int channel, int data, IntPtr user)
        {
            _playEnded = true;
        }


        /// <summary>
        /// 释放资源
        /// </summary>
        private void Cleanup()
        {
            Bass.BASS_StreamFree(_recHandle);
            _recHandle = 0;
            GC.Collect();
        }

        /// <summary>
        /// 由内存写入到文件
        /// </summary>
        private void FinalizeWaveFile()
        {
            // Writes the whole accumulated PCM array.
            _writer.Write(locRecArray, 0, (int)locRecArray.Length); //写入流
            _writer.Flush();
            _writer.Close();
            _writer.Dispose();
            _writer = null;
        }

        /// <summary>
        /// Native recording callback. While paused, data is dropped. Each block is appended by
        /// copying into a new, larger array. Returning true keeps recording going.
        /// </summary>
        private bool RecordingHandler(int handle, IntPtr buffer, int length, IntPtr user)
        {
            if (null != _writer && !_isRecordPause)
            {
                byte[] recbuffer = new byte[length];
                Marshal.Copy(buffer, recbuffer, 0, length);

                byte[] temp = new byte[recbuffer.Length + locRecArray.Length];
                Array.Copy(locRecArray, temp, locRecArray.Length);
                Array.Copy(recbuffer, 0, temp, locRecArray.Length, recbuffer.Length);
                locRecArray = temp;
                
            }
            return true; // continue recording
        }

        /// <summary>
        /// 右边检测音量大小
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static int GetRightLevel(int intValue)
        {
            // The level value packs the right channel in its high 16 bits. Example: 0x00050003
            // gives right 5.
            int iRight = intValue >> 16;
            return iRight;
        }

        /// <summary>
        /// 左边检测音量大小
        /// </summary>
        /// <param name="intValue"></param>
        /// <returns></returns>
        public static int GetLeftLevel(int intValue)
        {
            // The left channel is the low 16 bits, sign-extended by the shifts. Example:
            // 0x00050003 gives left 3.
            int ileft = (intValue << 16) >> 16;
            return ileft;
        }


        /// <summary>
        /// 如果想要设置声卡的输入设置，先调用这个方法然后在调用某些方法
        /// </summary>
        private WaveInCapabilities? GetWaveInCapabilities()
        {
            // Returns the first input device whose product name matches this exact text, or null
            // if none does.
            for (int n = 0; n < WaveIn.DeviceCount; n++)
            {
                WaveInCapabilities wic = WaveIn.GetCapabilities(n);
                if (wic.ProductName == "立体声混音 (Realtek High Definiti")
                {
                    return wic;
                }
            }
            return null;
        }
        #endregion
    }
}
