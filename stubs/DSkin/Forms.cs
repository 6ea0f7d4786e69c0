// Stand-in for DSkin.Forms.DSkinForm of the closed DSkin skin library: a plain WinForms Form with the
// skin switches the forms set, and the two look-ups they call (the button images, a control by name).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Forms
{
    public class DSkinForm : Form
    {
        public bool CanResize { get; set; }

        public bool TitleCenter { get; set; }

        public bool UseCustomCloseAnimation { get; set; }

        public bool UseCustomMaxiAnimation { get; set; }

        public bool UseCustomMiniAnimation { get; set; }

        public bool UseCustomRestoreAnimation { get; set; }

        /// <summary>
        /// The images a button shows, its background first, at the button's size.
        /// </summary>
        public ImageList LookupIconButton(DuiButton button)
        {
            ImageList images = new ImageList { ImageSize = new Size(Math.Min(256, Math.Max(1, button.Width)), Math.Min(256, Math.Max(1, button.Height))) };
            Bitmap face = new Bitmap(images.ImageSize.Width, images.ImageSize.Height);
            button.DrawToBitmap(face, new Rectangle(Point.Empty, face.Size));
            images.Images.Add(face);
            return images;
        }

        /// <summary>
        /// The control of that name anywhere in the form, or null.
        /// </summary>
        public Control LookupControl(string name)
        {
            return Controls.Find(name, true).FirstOrDefault();
        }

        /// <summary>
        /// Runs the action on the form's thread.
        /// </summary>
        protected void _UiThread(Action action)
        {
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// A skinned form redraws all it holds when it is invalidated.
        /// </summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            foreach (Control control in Controls)
                control.Invalidate(true);
        }
    }
}
