// Stand-in for Vlc.DotNet.Wpf (the VLC player engine, not served): the WPF control that 017_VlcMediaPlayer's
// MainWindow.xaml places; it hosts the WinForms player control of Forms.cs and hands it out as MediaPlayer.
using System.Windows.Forms.Integration;

namespace Vlc.DotNet.Wpf
{
    public class VlcControl : WindowsFormsHost
    {
        public VlcControl()
        {
            Child = MediaPlayer;
        }

        public Forms.VlcControl MediaPlayer { get; } = new Forms.VlcControl();
    }
}
