using System;
using System.Windows.Forms;
using RenleVia.Controls;

namespace RenleVia
{
    /// <summary>
    /// The right-click menu of the desktop window: show the desktop, and close the desktop window.
    /// One menu serves every desktop window; its texts follow the language (section FrmDesktopMenu).
    /// </summary>
    public class FrmDesktopMenu
    {
        private static readonly FrmDesktopMenu _instance = new FrmDesktopMenu();
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private readonly ToolStripMenuItem _itemShowDesktop = new ToolStripMenuItem { Name = "itemShowDesktop", Text = "显示桌面  Ctrl+D" };
        private readonly ToolStripMenuItem _itemClose = new ToolStripMenuItem { Name = "itemClose", Text = "关闭" };
        private Form _owner;

        public static FrmDesktopMenu Instance
        {
            get { return _instance; }
        }

        private FrmDesktopMenu()
        {
            _menu.Renderer = new CustomRenderer();
            _menu.Items.Add(_itemShowDesktop);
            _menu.Items.Add(_itemClose);
            _itemShowDesktop.Click += (sender, e) => FrmAgent.Instance.ShowDesktopHideAllForm();
            _itemClose.Click += (sender, e) => _owner.Close();
            OnLanguageChanged();
            ControlUtils.SetMenuStripItemWidthByText(_menu);
        }

        public bool Visible
        {
            get { return _menu.Visible; }
        }

        /// <summary>
        /// Opens the menu at the mouse, for the given desktop window.
        /// </summary>
        public void Show(Form owner)
        {
            _owner = owner;
            _menu.Show(owner, owner.PointToClient(Cursor.Position));
        }

        public void OnLanguageChanged()
        {
            foreach (ToolStripItem item in _menu.Items)
            {
                string text = Locales.LanguageResources.GetSectionString(GetType().Name, item.Name);
                if (!string.IsNullOrEmpty(text))
                    item.Text = text;
            }
        }
    }
}
