using System.Drawing;
using System.Windows.Forms;

namespace RenleVia
{
    /// <summary>
    /// Shows an uploaded record list so its courseware information can be edited.
    /// </summary>
    public class FrmUpdateCoursewareInfo : Form
    {
        public FrmUpdateCoursewareInfo(RecordListToJsonFormat recordList, bool isRecord)
        {
            Text = "课件信息";
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = recordList, HelpVisible = isRecord });
        }
    }
}
