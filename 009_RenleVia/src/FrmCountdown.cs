/*
 * Counts down from a given number of seconds, one step per timer tick, and shows the remaining
 * time as mm:ss in a window that stays on top.
 */
using System;
using System.Windows.Forms;

namespace RenleVia
{
    public partial class FrmCountdown : DSkin.Forms.DSkinForm
    {
        private int _second;

        public FrmCountdown(int second)
        {
            InitializeComponent();

            _second = second;
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The count drops before it is drawn. With second = 3, the first tick shows 00:02 and
            // the third shows 00:00. Below zero, nothing is redrawn, so 00:00 stays on screen.
            _second--;
            if (_second<0)
            {
                return;
            }

            TimeSpan ts = TimeSpan.FromSeconds(_second);
            timeLabel.Text = ts.Minutes.ToString("00") + ":" + ts.Seconds.ToString("00");

        }
    }
}
