using System;
using System.Windows.Forms;

namespace Locales
{
    /// <summary>
    /// Language changes for WinForms windows, made on the thread that owns the window.
    /// </summary>
    public static class BackendWinform
    {
        public static void SetWindwosLanguageOnUiThread(Form form)
        {
            if (form.InvokeRequired)
                form.Invoke(new Action(() => LocalResources.ApplyResourceFormResources(form)));
            else
                LocalResources.ApplyResourceFormResources(form);
        }
    }
}
