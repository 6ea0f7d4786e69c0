using System;
using System.Windows.Forms;

namespace RenleVia
{
    /// <summary>
    /// The main window: hosts the blackboard, starts the program's parts and opens its screens.
    /// </summary>
    public class FrmMain : Form
    {
        public FrmMain()
        {
            Text = "WeiKe";
            Width = 1024;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
