using System;
using System.Drawing;
using System.Windows.Forms;
using BlackBoardControl;
using BlackBoardControl.Controller;
using BlackBoardControl.Model;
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
        private readonly IDocument _document = Document.CreateDocument(new Size(1024, 700));
        private readonly TransparentWorkbench _board = new TransparentWorkbench();

        public FrmMain()
        {
            Text = "WeiKe";
            Width = 1024;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;

            // The blackboard: the first page of a new document, drawn with the black medium pen.
            _board.Dock = DockStyle.Fill;
            _board.BackColor = Color.White;
            _board.Paper = _document.PapersInternal[0];
            _board.Mode = ControllerMode.DrawPen;
            _board.PenColor = PenColorFactory.Instance.GetPenColorByName("黑色").Color;
            _board.PenWidth = PenWidthFactory.Instance.GetPenWidth("medium").Width;
            _board.EraserWidth = EraserWidthFactory.Instance.GetEraserWidth("迷你").Width;
            Controls.Add(_board);

            // The Tm phone link: its protocol and web servers run while the window is open.
            _tmContext.StartServers();
            FormClosed += (sender, e) =>
            {
                _tmContext.StopServers();
                _document.Dispose();
            };
        }
    }
}
