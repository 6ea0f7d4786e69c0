using System;
using System.Windows.Forms;

namespace DorroTec.Controls
{
    /// <summary>
    /// 控件扩展
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// UI线程上运行Action
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
        {
            // See http://msdn.microsoft.com/en-us/library/system.windows.forms.control.invokerequired.aspx

            if (control.InvokeRequired)
                control.BeginInvoke(action);
                // Use BeginInvoke instead of Invoke to avoid deadlocks.
            else
                action();
        }
    }
}
