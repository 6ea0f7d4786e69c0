// Stand-in for DSkin.Forms.DSkinForm of the closed DSkin skin library: a plain WinForms Form
// (the skin's caption and shadow are not drawn).
namespace DSkin.Forms
{
    public class DSkinForm : System.Windows.Forms.Form
    {
    }
}
