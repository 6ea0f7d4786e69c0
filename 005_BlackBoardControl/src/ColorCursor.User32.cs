using System.Windows.Forms;

namespace BlackBoardControl {
    /// <summary>
    /// Stand-in for user32's GetForegroundWindow, which this platform lacks: the handle of the
    /// application's active form, 0 when none is active.
    /// </summary>
    public partial class ColorCursor {
        private static int GetForegroundWindow() {
            Form form = Form.ActiveForm;
            return form == null ? 0 : form.Handle.ToInt32();
        }
    }
}
