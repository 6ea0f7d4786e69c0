/*
 * Every toolbar control only writes a setting onto the workbench, which holds the drawing state;
 * the form keeps the document only so it can dispose it on close. Pen colours, pen widths and
 * eraser sizes come from the three factories, and the combo boxes look names up in them again
 * whenever the choice changes.
 */
using System.Drawing;
using System.Windows.Forms;
using BlackBoardControl.Controller;
using BlackBoardControl.Model;

namespace BlackBoardControl
{
    /// <summary>
    /// The board's test form "画板": a TransparentWorkbench on the first page of a new document,
    /// with the tool mode, pen colour, pen width, eraser size, undo and redo.
    /// </summary>
    public class FormTest : Form
    {
        /// <summary>
        /// The names of the default palette in PenColorFactory, one button each.
        /// </summary>
        private static readonly string[] s_colorNames = { "黑色", "灰色", "深红", "蓝色", "绿色", "橙色", "紫色" };
        private readonly IDocument m_document;
        private readonly TransparentWorkbench m_workbench;

        public FormTest()
        {
            Text = "画板";
            ClientSize = new Size(900, 600);
            // The document page size matches the initial client area, 900 by 600.
            m_document = Document.CreateDocument(new Size(900, 600));
            m_workbench = new TransparentWorkbench();
            m_workbench.Dock = DockStyle.Fill;
            m_workbench.BackColor = Color.White;
            // Falls back to a new paper when the new document starts with none.
            m_workbench.Paper = m_document.Papers.Count > 0 ? m_document.Papers[0] : m_document.NewPaper();
            m_workbench.Mode = ControllerMode.DrawPen;
            m_workbench.PenColor = PenColorFactory.Instance.GetPenColorByName(s_colorNames[0]).Color;
            m_workbench.PenWidth = PenWidthFactory.Instance.GetPenWidth("medium").Width;
            // 迷你 starts the eraser at width 30.
            m_workbench.EraserWidth = EraserWidthFactory.Instance.GetEraserWidth("迷你").Width;

            ToolStrip tools = new ToolStrip();
            tools.Items.Add(ModeButton("选择", ControllerMode.Select));
            tools.Items.Add(ModeButton("画笔", ControllerMode.DrawPen));
            tools.Items.Add(ModeButton("橡皮", ControllerMode.DrawEraser));
            tools.Items.Add(ModeButton("箭头", ControllerMode.DrawArrow));
            tools.Items.Add(new ToolStripSeparator());
            foreach (string name in s_colorNames)
            {
                PenColor penColor = PenColorFactory.Instance.GetPenColorByName(name);
                ToolStripButton button = new ToolStripButton(name);
                button.BackColor = penColor.Color;
                button.ForeColor = Color.White;
                // penColor is declared inside the loop body, so each button's handler captures its
                // own colour.
                button.Click += delegate { m_workbench.PenColor = penColor.Color; };
                tools.Items.Add(button);
            }
            ToolStripComboBox widths = new ToolStripComboBox();
            widths.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (PenWidth penWidth in PenWidthFactory.Instance.GetPenWidths())
            {
                widths.Items.Add(penWidth.Name);
            }
            // Selecting before the handler is attached raises no event; the starting width was
            // already set on the workbench above.
            widths.SelectedItem = "medium";
            widths.SelectedIndexChanged += delegate
            {
                m_workbench.PenWidth = PenWidthFactory.Instance.GetPenWidth((string)widths.SelectedItem).Width;
            };
            tools.Items.Add(widths);
            ToolStripComboBox erasers = new ToolStripComboBox();
            erasers.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (EraserWidth eraserWidth in EraserWidthFactory.Instance.GetEraserWidths())
            {
                erasers.Items.Add(eraserWidth.Name);
            }
            erasers.SelectedItem = "迷你";
            erasers.SelectedIndexChanged += delegate
            {
                // The list holds only names from the same factory, so this lookup does not return
                // null.
                m_workbench.EraserWidth = EraserWidthFactory.Instance.GetEraserWidth((string)erasers.SelectedItem).Width;
            };
            tools.Items.Add(erasers);
            // Invalidate asks the workbench to repaint so the paper's new state is shown.
            tools.Items.Add(new ToolStripButton("撤销", null, delegate { m_workbench.Paper.Undo(); m_workbench.Invalidate(); }));
            tools.Items.Add(new ToolStripButton("重做", null, delegate { m_workbench.Paper.Redo(); m_workbench.Invalidate(); }));

            // The fill-docked workbench is added before the toolstrip. WinForms docks in reverse
            // z-order, so the toolstrip takes its strip at the top first and the workbench fills
            // what is left instead of lying under it.
            Controls.Add(m_workbench);
            Controls.Add(tools);
        }

        private ToolStripButton ModeButton(string text, ControllerMode mode)
        {
            return new ToolStripButton(text, null, delegate { m_workbench.Mode = mode; });
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The document is disposed once the window has closed, before the base class raises
            // FormClosed.
            m_document.Dispose();
            base.OnFormClosed(e);
        }
    }
}
