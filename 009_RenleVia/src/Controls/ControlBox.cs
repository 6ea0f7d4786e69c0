/*
 * Provides a 90×30 window control strip made of three 30-pixel DuiButtons: minimize,
 * maximize/restore and close. Each button acts on the form that contains this control. Tooltips
 * come from LocalAgent by key and are refreshed each time the shared LanguageChanged event reports
 * success. The constructor subscribes to that event and Dispose removes the subscription, since
 * LocalAgent.Instance would otherwise keep a reference to the control. Setting Theme alone changes
 * nothing on screen; ThemeChanged must be called to apply it.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using DorroTec;
using DorroTec.Controls;
using Locales;
using RenleVia.Controls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace RenleVia.Controls
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design ")] 
    [Designer(typeof(ControlBoxDesigner))]
    public sealed class ControlBox : DSkinBaseControl
    {
        public enum ControlBoxTheme
        {
            Default,
            White
        }

        private ControlBoxTheme _Theme;

        private DuiButton btnControlBoxMinimize;
        private DuiButton btnControlBoxMaximize;
        private DuiButton btnControlBoxClose;

        [Description("样式风格")]
        [Category("ControlBox")]
        [DefaultValue(typeof(ControlBoxTheme), "Default")]
        public ControlBoxTheme Theme
        {
            get { return _Theme; }
            // Only stores the value. Images and backgrounds change when ThemeChanged runs.
            set { _Theme = value; }
        }

        public ControlBox()
        {
            Init();
            LocalAgent.Instance.LanguageChanged += OnLanguageChanged;
        }

        private void OnLanguageChanged(object sender, LanguageChangedEventArgs e)
        {
            // Tooltips are refreshed only after a successful language change; a failed switch
            // keeps the old text.
            if (e.Success)
            {
                OnLocaleChanged();
            }
        }

        private void OnLocaleChanged()
        {
            UpdateToolTips();
        }

        protected override void Dispose(bool disposing)
        {
            // The event is removed before base disposal so the language event no longer calls into
            // a disposed control.
            LocalAgent.Instance.LanguageChanged -= OnLanguageChanged;
            
            base.Dispose(disposing);

        }
        #region Auto-Generated

        private void Init()
        {
            // The buttons sit side by side at x = 0, 30 and 60, which fills the 90-pixel width set
            // below.
            btnControlBoxMinimize = new DuiButton { Name = "btnControlBoxMinimize", Size = new Size(30, 30), Location = new Point(0, 0) };
            btnControlBoxMaximize = new DuiButton { Name = "btnControlBoxMaximize", Size = new Size(30, 30), Location = new Point(30, 0) };
            btnControlBoxClose = new DuiButton { Name = "btnControlBoxClose", Size = new Size(30, 30), Location = new Point(60, 0) };
            btnControlBoxMinimize.MouseClick += btnControlBoxMinimize_MouseClick;
            btnControlBoxMaximize.MouseClick += btnControlBoxMaximize_MouseClick;
            btnControlBoxClose.MouseClick += btnControlBoxClose_MouseClick;
            Controls.Add(btnControlBoxMinimize);
            Controls.Add(btnControlBoxMaximize);
            Controls.Add(btnControlBoxClose);
            Size = new Size(90, 30);
            UpdateToolTips();
        }

        private void btnControlBoxMinimize_MouseClick(object sender, DuiMouseEventArgs e)
        {
            FindForm().WindowState = FormWindowState.Minimized;
        }

        private void btnControlBoxMaximize_MouseClick(object sender, DuiMouseEventArgs e)
        {
            Form form = FindForm();
            // Toggles between states: a maximized form returns to Normal, and Normal or Minimized
            // becomes Maximized.
            form.WindowState = form.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void btnControlBoxClose_MouseClick(object sender, DuiMouseEventArgs e)
        {
            FindForm().Close();
        }

        #endregion

        public void ThemeChanged()
        {
            // Backgrounds are reset for every theme, but new images are loaded only for White.
            // Under Default the buttons keep whatever images they already had.
            btnControlBoxMinimize.BackColor = Color.Transparent;
            btnControlBoxMaximize.BackColor = Color.Transparent;
            btnControlBoxClose.BackColor = Color.Transparent;

            if (_Theme == ControlBoxTheme.White)
            {
                btnControlBoxMinimize.Image = Properties.Resources.btnUpKeBianTuoBian_min;
                btnControlBoxMaximize.Image = Properties.Resources.btnUpKeBianTuoBian_max;
                btnControlBoxClose.Image = Properties.Resources.xian1;
            }
        }

        private void UpdateToolTips()
        {
            btnControlBoxMinimize.ToolTipText = LocalAgent.Instance.GetString("3c672c07eccc11e4b99da45d36c2e6d1" /*Minimize*/);
            // This text is set only on init and on a language change, so it does not follow the
            // form state when the button toggles.
            btnControlBoxMaximize.ToolTipText = LocalAgent.Instance.GetString("3c670f71eccc11e4b99da45d36c2e6d1" /*Restore*/);
            btnControlBoxClose.ToolTipText = LocalAgent.Instance.GetString("3fef2a17278711e7b847c4d987f755c5" /*Close*/);
        }
    }

    internal class ControlBoxDesigner : ControlDesigner
    {
        private ControlBox controlBox;
        private int index;

        public override void Initialize(IComponent component)
        {
            // The cast means this designer works only on a ControlBox; any other component throws
            // InvalidCastException.
            this.controlBox = (ControlBox)component;
            base.Initialize(component);
        }
    }

}
