using System.Linq;
using System.Windows.Forms;

namespace RenleVia
{
    /// <summary>
    /// Acts for the program's windows as a whole.
    /// </summary>
    public class FrmAgent
    {
        private static readonly FrmAgent _instance = new FrmAgent();

        public static FrmAgent Instance
        {
            get { return _instance; }
        }

        private FrmAgent()
        {
        }

        /// <summary>
        /// Shows the desktop windows and hides the program's other windows.
        /// </summary>
        public void ShowDesktopHideAllForm()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is FrmDesktop)
                    form.Show();
                else
                    form.Hide();
            }
        }
    }
}
