/*
 * Runs an action on the control's UI thread, queued with BeginInvoke from other threads, otherwise
 * run at once.
 */
using System;
using System.Windows.Forms;

namespace StartUpdate
{
    public static class ControlExtensions
    {
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
