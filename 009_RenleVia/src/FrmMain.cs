using System;
using System.Windows.Forms;
using RenleVia.Tm.Bean;
using RenleVia.Tm.Common;

namespace RenleVia
{
    /// <summary>
    /// The main window: hosts the blackboard, starts the program's parts and opens its screens.
    /// </summary>
    public class FrmMain : Form
    {
        private readonly TmContext _tmContext = new TmContext { ServerPort = TmConstants.SOCKET_PORT, WebServerPort = TmConstants.WEB_PORT };

        public FrmMain()
        {
            Text = "WeiKe";
            Width = 1024;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;

            // The Tm phone link: its protocol and web servers run while the window is open.
            _tmContext.StartServers();
            FormClosed += (sender, e) => _tmContext.StopServers();
        }
    }
}
