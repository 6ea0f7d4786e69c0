// Stand-in for DSkin.Controls.DSkinPictureBox of the closed DSkin skin library: a plain WinForms
// PictureBox, since the callers use only what PictureBox has.
namespace DSkin.Controls
{
    public class DSkinPictureBox : System.Windows.Forms.PictureBox
    {
    }
}
