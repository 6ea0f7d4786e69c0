using System.Windows.Forms;

namespace BlackBoardControl
{
    /// <summary>
    /// Bare form titled "画板"; it holds no controls of its own.
    /// </summary>
    public class FormTest : Form
    {
        public FormTest()
        {
            Text = "画板";
        }
    }
}
