/*
 * Runs a maximized layered overlay in which the mouse selects and draws on a rectangle of the
 * screen, and reports the outcome to WorkCompleted subscribers. Initialize does the setup (login
 * prompt, InitMember, a near-invisible first frame), and then ShowMe starts the left-button mouse
 * hook; HideMe stops the hook but keeps the form, while ExitMe releases the hook and closes. Mouse
 * events on imageProcessBox1 go to m_ST first, after which the handlers rebuild m_bmpLayerShow
 * with LampThroughClear. Once a selection is finished they go through btnBoard_MouseClick, which
 * hides the overlay and raises WorkCompleted with a clone of the base image. OpenLamp, CloseLamp
 * and MaximizeBoardClick switch what the layered window shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using DSkin.DirectUI;
using RenleVia.Api;
using RenleVia.Event;
using RenleVia.Properties;
using RenleVia.Tm;
using SpotlightToolbarLib = RenleVia.Lib.Spotlight.SpotlightToolbarLib;
using ScreenCapture;

namespace RenleVia
{
    using RenleVia.Components;
    using System.Linq;
    using ScreenHelp = RenleVia.Components.ScreenHelp;

    public partial class FrmSpotlight : DSkin.Forms.DSkinForm
    {
        /// <summary>
        /// Created anew by each InitMember and set to null by DelResource. A null hook makes ShowMe
        /// and HideMe skip their hook steps, and makes FormClosing let a user close go ahead.
        /// </summary>
        private MouseHook m_MHook;
        /// <summary>
        /// True while the hook is started, so ShowMe and HideMe each call Start or Stop only once
        /// per switch.
        /// </summary>
        private bool m_isUseMouseHook;
        private bool m_isHideMe;
        /// <summary>
        /// Set when a press starts a stroke, and cleared on release, on leaving the box and in
        /// HideMe. MouseMove forwards motion to imageProcessBox1 only while it is set.
        /// </summary>
        private bool m_isStartDraw;
        /// <summary>
        /// The press point after m_ST.MouseDown may have moved it. MouseUp compares it with the
        /// release point and then resets it to Point.Empty, a value that also feeds IsChanged.
        /// </summary>
        private Point m_ptOriginal;
        private Point m_ptCurrent;
        private Bitmap m_bmpLayerCurrent;
        private Bitmap m_bmpLayerShow;
        private int m_logicalScreenWidth;
        private int m_physicalScreenWidth;
        private float m_screenScalingFactor;
        /// <summary>
        /// Picks the first hit-test type passed to m_ST on each mouse event, and makes the layered
        /// paint copy the screen into m_bmpLayerCurrent. InitMember sets it true, and the
        /// ShowMe(false) in Initialize clears it again.
        /// </summary>
        private bool m_panelShow;
        /// <summary>
        /// Gates the DrawToGraphHotPot step of the layered paint. Initialize turns it on last,
        /// after InitMember has reset it, and MaximizeBoardClick toggles it.
        /// </summary>
        private bool m_isMagnifier;
        private EventHandler<SpotlightWorkCompletedEventArgs> m_workCompleted;
        private IContainer components;
        private DSkin.Controls.DSkinPanel panel1;
        private RenleVia.Controls.ImageProcessBox imageProcessBox1;
        private DSkin.Controls.DSkinBaseControl baseControlToolbar;
        private DSkin.Controls.DSkinBaseControl baseControlMax;
        private DSkin.Controls.DSkinBaseControl baseControlLeftClose;
        private DSkin.Controls.DSkinBaseControl baseControlRightClose;
        private DSkin.DirectUI.DuiButton btnLeftClose;
        private DSkin.DirectUI.DuiButton btnRightClose;
        private DSkin.DirectUI.DuiButton btnLeftBoard;
        private DSkin.DirectUI.DuiButton btnRightBoard;
        private DSkin.DirectUI.DuiButton btnOpenLamp;
        private DSkin.DirectUI.DuiButton btnMaximize;
        private DSkin.DirectUI.DuiButton btnBoard;
        private DSkin.DirectUI.DuiButton btnExit;
        private System.Windows.Forms.Timer timerCapture;

        /// <summary>
        /// Add and remove swap the combined delegate under lock(this), so two threads subscribing
        /// at once cannot overwrite each other's change.
        /// </summary>
        public event EventHandler<SpotlightWorkCompletedEventArgs> WorkCompleted
        {
            add
            {
                lock (this)
                {
                    this.m_workCompleted = (EventHandler<SpotlightWorkCompletedEventArgs>)Delegate.Combine(this.m_workCompleted, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.m_workCompleted = (EventHandler<SpotlightWorkCompletedEventArgs>)Delegate.Remove(this.m_workCompleted, value);
                }
            }
        }

        public FrmSpotlight()
        {
            InitializeComponent();
        }

        private void FrmSpotlight_Load(object sender, EventArgs e)
        {
            ScreenCapture.User32.RegisterShellHookWindow(IntPtr.Zero);
        }

        private void FrmSpotlight_SizeChanged(object sender, EventArgs e)
        {
        }

        private void FrmSpotlight_FormClosing(object sender, FormClosingEventArgs e)
        {
            // IsChanged is false only when m_ptOriginal is Point.Empty and m_ptCurrent equals the
            // form size, e.g. (1920, 1080) on a 1920 by 1080 form; any other pair reports a
            // change. The base image is cloned, so handlers get a bitmap of their own.
            SpotlightWorkCompletedEventArgs e2 = new SpotlightWorkCompletedEventArgs
            {
                IsChanged = (this.m_ptOriginal != Point.Empty || this.m_ptCurrent != new Point(this.Width, this.Height)),
                SelectedRect = this.m_ST.ST_SelectRect,
                BaseImage = (Image)this.GetBaseImage().Clone()
            };
            // A user-initiated close is cancelled, so the overlay stays open and the result goes
            // to WorkCompleted instead. Closes for other reasons go ahead, and so does ExitMe's
            // Close (also a UserClosing), which has released the mouse hook first.
            if (e.CloseReason == CloseReason.UserClosing && this.m_MHook != null)
            {
                e.Cancel = true;
                this.OnWorkCompleted(e2);
            }
            // The layers are released only when the form closes; the open overlay still draws on
            // them.
            if (this.m_bmpLayerShow != null && !e.Cancel)
            {
                this.m_bmpLayerShow.Dispose();
                this.m_bmpLayerShow = null;
            }
            if (this.m_bmpLayerCurrent != null && !e.Cancel)
            {
                this.m_bmpLayerCurrent.Dispose();
                this.m_bmpLayerCurrent = null;
            }
            // Runs even when the close was cancelled. m_MHook becomes null, so the next user close
            // is no longer cancelled and goes through, unless Initialize recreates the hook first.
            this.DelResource();
        }

        private void FrmSpotlight_LayeredPaintEvent(object sender, PaintEventArgs e)
        {
            // Drawing errors are swallowed, so the layered surface is still pushed on every paint.
            try
            {
                if (this.m_panelShow)
                {
                    ScreenHelp.DrawToBitmap(this.m_bmpLayerCurrent, new Rectangle(0, 0, this.Width, this.Height));
                }
                if (this.m_isMagnifier)
                {
                    this.m_ST.ScreenDraw.DrawToGraphHotPot();
                }
            }
            catch
            {
            }
            UpdateLayeredSurface();
        }

        private void FrmSpotlight_LayeredInvalidated(object sender, InvalidateEventArgs e)
        {
            RefreshLayeredSurface();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                return base.CreateParams;
            }
        }

        public void Initialize()
        {
            // While the form is visible with a handle, a call returns at once instead of
            // rebuilding the overlay.
            if (this.IsHandleCreated && this.Visible)
            {
                return;
            }
            if (!Api.ApiContext.GetInstance().IsLogin())
            {
                this.btnOpenLamp.Visible = false;
                // TopMost is dropped so the question box is not kept behind the overlay. On Cancel
                // the method returns before InitMember and leaves TopMost false.
                this.TopMost = false;
                string str;
                if (API2.GetInstance().StandAbout.地区 == Abroad.国外地区)
                {
                    str = Resources.strCheckLoginAbroad;
                }
                else
                {
                    str = Resources.strCheckLogin;
                }
                if (MessageBox.Show(str, Resources.MessageToast, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                {
                    return;
                }
                // After OK, setup proceeds without checking the login again.
                this.TopMost = true;
            }
            // InitMember must run first: it creates the hook that ShowMe starts below, and it
            // resets flags that this method sets afterwards.
            this.InitMember();
            UpdateSpotLightPenColors();
            using (Bitmap bitmapImage = new Bitmap(Width, Height,PixelFormat.Format32bppArgb))
            {
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                using (Graphics g = Graphics.FromImage(bitmapImage))
                {
                    // Alpha 1 instead of 0 keeps the first frame almost invisible. Its pixels
                    // still take part in hit testing of the per-pixel-alpha layered window, so
                    // clicks reach the overlay.
                    g.Clear(Color.FromArgb(1, 255, 255,255));
                }
                ScreenHelp.UpdateLayeredWindow(Handle, ref rect, bitmapImage);
            }
            this.LamPAuxiliary(this.m_bmpLayerShow);
            this.imageProcessBox1.SetImageList(this.GetBaseImageList());            
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Maximized;
            base.Show();
            this.m_isHideMe = false;
            // ShowMe(false) starts the hook and clears m_panelShow, which InitMember had set true.
            this.ShowMe(false);
            this.m_isMagnifier = true;
        }

        public void ShowMe(bool showPanel)
        {
            if (this.m_MHook != null && !this.m_isUseMouseHook)
            {
                this.m_MHook.Start();
                this.m_isUseMouseHook = true;
                this.Activate();
            }
            Application.DoEvents();
            this.imageProcessBox1.Focus();
            base.Cursor = Cursors.Default;
            this.m_isHideMe = false;
            this.m_panelShow = showPanel;
            if (this.m_bmpLayerShow != null)
            {
                this.m_bmpLayerShow.MakeTransparent();
            }
            this.Invalidate();
        }

        public void HideMe()
        {
            this.HideMe(null);
        }

        /// <summary>
        /// Leaves the form open and only stops the hook and resets the press and close-panel state.
        /// WorkCompleted is raised last, and only when e is not null, so HideMe() raises nothing.
        /// </summary>
        public void HideMe(SpotlightWorkCompletedEventArgs e)
        {
            if (this.m_MHook != null && this.m_isUseMouseHook)
            {
                this.m_MHook.Stop();
                this.m_isUseMouseHook = false;
                Cursor.Show();
            }
            this.m_isHideMe = true;
            this.ShowInTaskbar = false;
            this.baseControlLeftClose.Visible = false;
            this.baseControlRightClose.Visible = false;
            this.baseControlLeftClose.OffsetLocationLeft = 0;
            this.baseControlRightClose.OffsetLocationLeft = 0;
            this.imageProcessBox1.MousePressed = false;
            this.m_isStartDraw = false;
            if (this.m_bmpLayerShow != null)
            {
                this.m_bmpLayerShow.MakeTransparent();
            }
            this.Invalidate();
            if (e != null)
            {
                this.OnWorkCompleted(e);
            }
        }

        public void ExitMe()
        {
            this.ExitMe(null);
        }

        /// <summary>
        /// Resources are released before Close, so FormClosing lets it proceed although its
        /// reason is UserClosing. WorkCompleted is raised afterwards only when args are passed.
        /// </summary>
        public void ExitMe(SpotlightWorkCompletedEventArgs e)
        {
            this.DelResource();
            Close();
            if (e != null)
            {
                this.OnWorkCompleted(e);
            }
        }

        public void SetDefaultSelectRect()
        {
            // Restores the selection, its colour and its line width from the Last values, then
            // rebuilds the show layer from them.
            this.m_ST.ST_SelectRect = this.m_ST.ST_LastSelectRect;
            this.m_ST.ST_RectColor = this.m_ST.ST_LastRectColor;
            this.m_ST.ST_RectLineWidth = this.m_ST.ST_LastRectLineWidth;
            this.m_bmpLayerShow = this.LampThroughClear();
            this.Invalidate();
        }

        private void DelResource()
        {
            // A second call finds m_MHook null and does nothing. ExitMe relies on this, because
            // the Close that follows it reaches FormClosing, which calls this method again.
            if (this.m_MHook != null)
            {
                this.m_MHook.Stop();
                this.m_MHook.MHookEvent -= this.m_MHook_MHookEvent;
                this.m_MHook = null;
            }
        }

        private void InitMember()
        {
            this.baseControlLeftClose.Visible = false;
            this.baseControlRightClose.Visible = false;
            this.baseControlLeftClose.OffsetLocationLeft = 0;
            this.baseControlRightClose.OffsetLocationLeft = 0;
            // A new hook is created on every call, so a hook released by DelResource is replaced
            // on the next Initialize.
            this.m_MHook = new MouseHook(MouseButtons.Left);
            this.m_MHook.MHookEvent += this.m_MHook_MHookEvent;
            // Clearing the cache makes the next ClearDrawResumeCapture take a fresh screen
            // capture.
            CommonHelpers.CacheImage = null;
            this.m_ST.ST_ScreenWidth = ClientSize.Width;
            this.m_ST.ST_ScreenHeight = ClientSize.Height;
            this.m_isStartDraw = false;
            this.m_isMagnifier = false;
            this.m_panelShow = true;
            this.m_isHideMe = true;
            this.m_isUseMouseHook = false;
            // Ratio of the primary screen's bounds width to the primary monitor width, e.g. 1920 /
            // 1920 gives 1.0.
            this.m_screenScalingFactor = Screen.PrimaryScreen.Bounds.Width / (float)SystemInformation.PrimaryMonitorSize.Width;
            // Defaults are written only on first use: a rectangle a third of the form in each
            // direction, centred, e.g. location (640, 360) and size (640, 360) on a 1920 by 1080
            // form, with a yellow 3-pixel pen.
            if (!IccConfigHelper.ST_IsUseSpotlight)
            {
                IccConfigHelper.ST_IsUseSpotlight = true;
                IccConfigHelper.ST_SpotlightRect = new Rectangle(new Point(base.Width / 3, base.Height / 3), new Size(base.Width / 3, base.Height / 3));
                IccConfigHelper.ST_PenColor = Color.Yellow;
                IccConfigHelper.ST_PenSize = 3;
            }
            this.SetDefaultSelectRect();
        }

        private void m_MHook_MHookEvent(object sender, MHookEventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Returning true marks every key-down that reaches pre-processing as handled, so no
            // shortcut or navigation key reaches the form or its controls.
            return true;
        }

        private void imageProcessBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.m_bmpLayerShow == null)
            {
                return;
            }
            this.baseControlToolbar.Visible = false;
            Point point = e.Location;
            WasherType greenType = this.m_panelShow ? WasherType.RectAnyButton : WasherType.NormalAnyButton;
            WasherType greenType2 = this.m_panelShow ? WasherType.NormalAnyButton : WasherType.NormalAnyButton;
            // m_ST.MouseDown may move point through ref, and the steps below use that adjusted
            // point rather than e.Location.
            this.m_ST.MouseDown(e.X, e.Y, e.Button, ref point, greenType, greenType2);
            Application.DoEvents();
            // A hit on the whole rectangle finishes the work through btnBoard_MouseClick, which
            // hides the overlay and raises WorkCompleted; no stroke starts.
            if (this.m_ST.GreenType == WasherType.RectAnyButton)
            {
                this.btnBoard_MouseClick(null, null);
                return;
            }
            this.m_isStartDraw = true;
            // A pending capture is settled first: the selection is clipped and cached, and the
            // maximize button takes the colour of pixel (1, 1) of its first icon image as
            // background, together with the right-arrow image.
            if (this.m_ST.IsCapture)
            {
                this.ClearDrawResumeCapture();
                this.btnMaximize.BackColor = (base.LookupIconButton(this.btnMaximize).Images[0] as Bitmap).GetPixel(1, 1);
                this.SetButtonImage(this.btnMaximize, Resources.SpotlightToolbarArrowRight);
            }
            // On the first press, drawing starts at m_ST's coordinates. A right-button press sets
            // MousePressed until the release clears it, and a press arriving meanwhile takes the
            // btnBoard_MouseClick branch below.
            if (!this.imageProcessBox1.MousePressed)
            {
                this.baseControlRightClose.Visible = false;
                this.baseControlRightClose.ResetOffset();
                this.baseControlToolbar.Visible = false;
                this.imageProcessBox1.MouseDownAt(this.m_ST.ST_X, this.m_ST.ST_Y);
                if (e.Button == MouseButtons.Right)
                {
                    this.imageProcessBox1.MousePressed = true;
                }
                this.m_ptOriginal = point;
                return;
            }
            this.btnBoard_MouseClick(null, null);
        }

        private void imageProcessBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.m_bmpLayerShow == null)
            {
                return;
            }
            Point point = e.Location;
            // A move reported at client point (0, 0) is ignored.
            if (!point.Equals(Point.Empty))
            {
                WasherType greenType = this.m_panelShow ? WasherType.RectAnyButton : WasherType.NormalAnyButton;
                WasherType greenType2 = this.m_panelShow ? WasherType.NormalAnyButton : WasherType.NormalAnyButton;
                this.m_ST.MouseMove(e.X, e.Y, e.Button, ref point, this.m_bmpLayerShow, greenType, greenType2);
                Bitmap bmpLayerShow = this.m_bmpLayerShow;
                // Fbi draws on the show layer; any other tool draws on m_bmpLayerCurrent, which is
                // made transparent first.
                if (this.m_ST.ST_SelectedToolType != ToolType.Fbi)
                {
                    this.m_bmpLayerCurrent.MakeTransparent();
                    bmpLayerShow = this.m_bmpLayerCurrent;
                }
                Application.DoEvents();
                // Eraser movement is never forwarded to imageProcessBox1.
                if (this.m_ST.ST_SelectedToolType != ToolType.Eraser && this.m_isStartDraw)
                {
                    this.imageProcessBox1.MouseMoveTo(point.X, point.Y, ref bmpLayerShow);
                }
                // When m_ST changed the point, the system cursor is moved to it.
                if (point != e.Location)
                {
                    Cursor.Position = point;
                }
            }
        }

        private void imageProcessBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.m_bmpLayerShow == null)
            {
                return;
            }
            Point point = e.Location;
            WasherType greenType = this.m_panelShow ? WasherType.RectAnyButton : WasherType.NormalAnyButton;
            WasherType greenType2 = this.m_panelShow ? WasherType.NormalAnyButton : WasherType.NormalAnyButton;
            this.m_ST.MouseUp(e.X, e.Y, e.Button, ref point, greenType, greenType2);
            if (point != e.Location)
            {
                Cursor.Position = point;
            }
            this.m_isStartDraw = false;
            // A left release finishes the work when the pointer moved since the press or the
            // selection differs from the last one. E.g. a press and a release both at (100, 100)
            // with an unchanged rectangle keep the overlay open.
            if (e.Button == MouseButtons.Left)
            {
                Application.DoEvents();
                if (this.m_ptOriginal != e.Location)
                {
                    this.btnBoard_MouseClick(null, null);
                }
                else if (this.m_ST.ST_SelectRect != this.m_ST.ST_LastSelectRect)
                {
                    this.btnBoard_MouseClick(null, null);
                }
            }
            // The toolbar comes back only for a non-empty selection outside a resize, and only if
            // m_ST reports a selected tool button.
            if (this.m_ST.HaveSelectedToolButton() && this.m_ST.ST_SelectRect != Rectangle.Empty && !this.m_ST.ST_Resizing)
            {
                this.baseControlToolbar.Visible = true;
            }
            // These steps run after any btnBoard_MouseClick above. They turn back on the taskbar
            // entry that HideMe turned off, and maximize and activate the form again.
            this.m_bmpLayerShow = this.LampThroughClear();
            this.imageProcessBox1.MousePressed = false;
            this.m_ptOriginal = Point.Empty;
            this.m_ST.GreenType = WasherType.PaintPicturesAnyButton;
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Maximized;
            base.Activate();
            this.Invalidate();
        }

        private void imageProcessBox1_MouseLeave(object sender, EventArgs e)
        {
            if (this.m_bmpLayerShow == null)
            {
                return;
            }
            // Leaving the box mid-stroke ends the stroke and rebuilds the show layer; leaving
            // without a stroke changes nothing.
            if (this.m_isStartDraw)
            {
                base.Cursor = Cursors.Default;
                this.m_isStartDraw = false;
                this.m_bmpLayerShow = this.LampThroughClear();
                this.imageProcessBox1.MousePressed = false;
                this.Invalidate();
            }
        }

        private void imageProcessBox1_Paint(object sender, PaintEventArgs e)
        {
            if (!this.m_bmpLayerShow.IsValidImage())
            {
                return;
            }
            // The cursor follows the hit type. Corners give diagonal arrows, edge centres give
            // vertical or horizontal ones, and the whole rectangle gives the move cursor; any
            // other type keeps the current cursor.
            switch (this.m_ST.GreenType)
            {
                case WasherType.RectAnyButton:
                    base.Cursor = Cursors.SizeAll;
                    break;
                case WasherType.RectLeftTop:
                case WasherType.RectRightBottom:
                    base.Cursor = Cursors.SizeNWSE;
                    break;
                case WasherType.RectRightTop:
                case WasherType.RectLeftBottom:
                    base.Cursor = Cursors.SizeNESW;
                    break;
                case WasherType.RectCenterTop:
                case WasherType.RectCenterBottom:
                    base.Cursor = Cursors.SizeNS;
                    break;
                case WasherType.RectCenterLeft:
                case WasherType.RectCenterRight:
                    base.Cursor = Cursors.SizeWE;
                    break;
            }
            // DrawImage at a point scales by the image's stored resolution, so fixing it at 96 DPI
            // keeps the layer at its pixel size on a standard-DPI surface.
            this.m_bmpLayerShow.SetResolution(96, 96);
            e.Graphics.DrawImage(this.m_bmpLayerShow, Point.Empty);
        }

        private void imageProcessBox1_LayeredPaintEvent(object sender, PaintEventArgs e)
        {
            this.LamPAuxiliary(this.m_bmpLayerShow);
            this.UpdateLayeredSurface();
        }

        protected virtual void OnWorkCompleted(SpotlightWorkCompletedEventArgs e)
        {
            // Handlers run synchronously on the calling thread, with the form as sender; nothing
            // happens when none is subscribed.
            if (this.m_workCompleted != null)
            {
                this.m_workCompleted(this, e);
            }
        }

        private void SetToolBarLocation()
        {
            this.baseControlToolbar.Bounds = this.m_ST.ToolBarLocation(this.baseControlToolbar.Bounds, this.panel1.RenderSize, new Size(Width, Height));
        }

        private bool HaveSelectedToolButton()
        {
            return true;
        }

        private void ClearDrawResumeCapture()
        {
            // The selection is clipped to the form, and if either side is then 10 pixels or less
            // the last rectangle is used instead. E.g. (1910, 100, 60, 50) on a 1920-wide form
            // clips to width 10 and falls back.
            this.m_ST.ST_SelectRect = Rectangle.Intersect(this.m_ST.ST_SelectRect, new Rectangle(0, 0, Width, Height));
            if (this.m_ST.ST_SelectRect.Width <= 10 || this.m_ST.ST_SelectRect.Height <= 10)
            {
                this.m_ST.ST_SelectRect = this.m_ST.ST_LastSelectRect;
            }
            // The screen under the selection is captured only when no cached image exists.
            // InitMember clears the cache, so the first call after each Initialize captures again.
            if (CommonHelpers.CacheImage == null)
            {
                CommonHelpers.CacheImage = ScreenHelp.GetScreen(m_ST.ST_SelectRect).ToDrawingBitmap();
                m_ST.CreateCacheImage();
            }
            this.m_ST.IsCapture = false;
        }

        private void LayoutPanelButton()
        {
        }

        private void btnOpenLamp_MouseClick(object sender, DuiMouseEventArgs e)
        {
            this.SwitchLampStatus();
        }

        private void btnExit_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // The exit args carry IsSpotlightPanel and no base image. By the time the lines after
            // ExitMe run, the form has closed and handlers have already received the args.
            SpotlightWorkCompletedEventArgs e2 = new SpotlightWorkCompletedEventArgs
            {
                IsChanged = (this.m_ptOriginal != Point.Empty || this.m_ptCurrent != new Point(this.Width, this.Height)),
                SelectedRect = this.m_ST.ST_SelectRect,
                IsSpotlightPanel = true
            };
            this.ExitMe(e2);
            this.m_isHideMe = true;
            this.baseControlToolbar.Visible = false;
            this.imageProcessBox1.Invalidate();
            Thread.Sleep(100);
        }

        private void btnMaximize_MouseClick(object sender, DuiMouseEventArgs e)
        {
            this.MaximizeBoardClick();
        }

        private void btnBoard_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Unlike the exit buttons, this keeps the form open and passes a cloned base image.
            // Every finished selection from the mouse handlers and from the side board buttons
            // comes through here.
            SpotlightWorkCompletedEventArgs e2 = new SpotlightWorkCompletedEventArgs
            {
                IsChanged = (this.m_ptOriginal != Point.Empty || this.m_ptCurrent != new Point(this.Width, this.Height)),
                SelectedRect = this.m_ST.ST_SelectRect,
                BaseImage = (Image)this.GetBaseImage().Clone()
            };
            this.HideMe(e2);
        }

        private void btnLeftClose_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Builds the same args as btnExit_MouseClick and closes through ExitMe, then pauses 10
            // ms instead of 100.
            SpotlightWorkCompletedEventArgs e2 = new SpotlightWorkCompletedEventArgs
            {
                IsChanged = (this.m_ptOriginal != Point.Empty || this.m_ptCurrent != new Point(this.Width, this.Height)),
                SelectedRect = this.m_ST.ST_SelectRect,
                IsSpotlightPanel = true
            };
            this.ExitMe(e2);
            this.m_isHideMe = true;
            Thread.Sleep(10);
        }

        private void btnRightClose_MouseClick(object sender, DuiMouseEventArgs e)
        {
            // Same as btnLeftClose_MouseClick, for the right-hand panel.
            SpotlightWorkCompletedEventArgs e2 = new SpotlightWorkCompletedEventArgs
            {
                IsChanged = (this.m_ptOriginal != Point.Empty || this.m_ptCurrent != new Point(this.Width, this.Height)),
                SelectedRect = this.m_ST.ST_SelectRect,
                IsSpotlightPanel = true
            };
            this.ExitMe(e2);
            this.m_isHideMe = true;
            Thread.Sleep(10);
        }

        private void btnLeftBoard_MouseClick(object sender, DuiMouseEventArgs e)
        {
            this.btnBoard_MouseClick(null, null);
        }

        private void btnRightBoard_MouseClick(object sender, DuiMouseEventArgs e)
        {
            this.btnBoard_MouseClick(null, null);
        }

        private void MaximizeBoardClick()
        {
            if (this.m_bmpLayerShow == null)
            {
                return;
            }
            // Does nothing while the hit type is NormalAnyButton or RectAnyButton, or while a
            // resize is in progress.
            switch (this.m_ST.GreenType)
            {
                case WasherType.NormalAnyButton:
                case WasherType.RectAnyButton:
                    return;
            }
            if (!this.m_ST.ST_Resizing)
            {
                // Without a cached image the mode is forced on; otherwise it flips. Off becomes
                // on, on with a cache becomes off, and on without a cache stays on.
                this.m_isMagnifier = (!this.m_isMagnifier || CommonHelpers.CacheImage == null);
                if (this.m_isMagnifier)
                {
                    this.m_ST.SetCacheImageHighlight();
                    this.SetButtonImage(this.btnMaximize, Resources.SpotlightToolbarArrowLeft);
                    this.m_ST.CaptureMouseHandlePoint();
                }
                else
                {
                    this.m_ST.SetCacheImageNormalHighlight();
                    this.SetButtonImage(this.btnMaximize, Resources.SpotlightToolbarArrowRight);
                    this.imageProcessBox1.Invalidate();
                }
                // IsCapture mirrors the mode, so after switching on, the next press in the box
                // runs ClearDrawResumeCapture.
                this.m_ST.IsCapture = this.m_isMagnifier;
                this.Invalidate();
            }
        }

        public void OpenLamp()
        {
            // Copies the current selection, colour and line width into the spotlight settings,
            // then pushes a hole image of the selection to the layered window at that rectangle.
            this.m_ST.ST_IsUseSpotlight = true;
            this.m_ST.ST_SpotlightRect = this.m_ST.ST_SelectRect;
            this.m_ST.ST_PenColor = m_ST.ST_RectColor;
            this.m_ST.ST_PenSize = m_ST.ST_RectLineWidth;
            using (Bitmap bmp = CommonHelpers.ST_CreateHoleImage(m_ST.ST_SelectRect)) 
            {
                Rectangle spotlightRect = this.m_ST.ST_SpotlightRect;
                ScreenHelp.UpdateLayeredWindow(Handle, ref spotlightRect, bmp);
            }
            this.Invalidate();
        }

        public void CloseLamp()
        {
            this.m_ST.ST_IsUseSpotlight = false;
            this.m_ST.ST_SpotlightRect = this.m_ST.ST_SelectRect;
            this.m_ST.ST_PenColor = m_ST.ST_RectColor;
            this.m_ST.ST_PenSize = m_ST.ST_RectLineWidth;
            // With IccConfigHelper.ST_IsUseDoubleScreen, the cleared area is 1.5 times the form
            // width, e.g. 2880 for a 1920-wide form. The white fill at alpha 10 stays faintly
            // visible.
            var rectangle = new Rectangle(0,0, IccConfigHelper.ST_IsUseDoubleScreen ? (int)(Width * 1.5) : this.Width, Height);
            using (var g = GetScreenGraphics())
            {
                g.Clear(Color.FromArgb(10, 255, 255, 255));
                ScreenHelp.UpdateLayeredWindow(Handle,ref rectangle);
            }
            this.Invalidate();
        }

        private void SwitchLampStatus()
        {
            if (IccConfigHelper.ST_IsUseSpotlight)
                this.CloseLamp();
            else
                this.OpenLamp();
            // Waits half a second on the UI thread before repainting the box.
            Thread.Sleep(500);
            this.imageProcessBox1.Invalidate();
        }

        public void ZoomIn(bool showCloseButton)
        {
            this.baseControlRightClose.Visible = showCloseButton;
            Size proportionSize = ScreenHelp.PrimaryScreen.WorkingArea.Size.ProportionSize(ClientSize);
            Size size = new Size(460, 46);
            this.ShowMe(false);
            // m_bmpLayerShow must already exist from Initialize, since Graphics.FromImage rejects
            // null.
            using (Graphics graphics = Graphics.FromImage(this.m_bmpLayerShow))
            {
                // Shift binds looser than subtraction, so x is (width - 460) >> 1. For a
                // proportional size of 1920 by 1080 this gives a 460 by 46 rectangle at (730,
                // 965), centred and 115 pixels above the bottom.
                this.m_ST.ST_SelectRect = new Rectangle(new Point(proportionSize.Width - size.Width >> 1, proportionSize.Height - 115), size);
                this.LampThroughClear(graphics);
            }
            this.Invalidate();
        }

        private Image GetSelectedRectImage()
        {
            return null;
        }

        private void SetButtonImage(DuiButton button, Image image)
        {
            button.BackgroundImage = image;
        }

        public void SetClickThrough(bool isClickThrough)
        {
            // Reads the window long at index -20 and writes it back. Enabling ORs two flag bits
            // into the current value, and disabling ANDs it with a mask, so bits outside these are
            // kept.
            int x = GetWindowLong(Handle, -20);
            if (isClickThrough)
            {
                SetWindowLong(Handle, -20, x | 524288 | 32);               
            }
            else
            {
                SetWindowLong(Handle, -20, x & -536870945);               
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ((RenleVia.Controls.DrawingBoard)base.LookupControl("drawingBoard")).Invalidate();
        }

        private void timerCapture_Tick(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The box's layered events go to the form-level handlers, and four size events share
        /// FrmSpotlight_SizeChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new DSkin.Controls.DSkinPanel();
            this.imageProcessBox1 = new RenleVia.Controls.ImageProcessBox();
            this.baseControlToolbar = new DSkin.Controls.DSkinBaseControl();
            this.btnOpenLamp = new DSkin.DirectUI.DuiButton();
            this.btnExit = new DSkin.DirectUI.DuiButton();
            this.baseControlMax = new DSkin.Controls.DSkinBaseControl();
            this.btnMaximize = new DSkin.DirectUI.DuiButton();
            this.baseControlLeftClose = new DSkin.Controls.DSkinBaseControl();
            this.btnBoard = new DSkin.DirectUI.DuiButton();
            this.btnLeftClose = new DSkin.DirectUI.DuiButton();
            this.btnLeftBoard = new DSkin.DirectUI.DuiButton();
            this.baseControlRightClose = new DSkin.Controls.DSkinBaseControl();
            this.btnRightClose = new DSkin.DirectUI.DuiButton();
            this.btnRightBoard = new DSkin.DirectUI.DuiButton();
            this.timerCapture = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.baseControlToolbar.SuspendLayout();
            this.baseControlMax.SuspendLayout();
            this.baseControlLeftClose.SuspendLayout();
            this.baseControlRightClose.SuspendLayout();
            this.SuspendLayout();
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.imageProcessBox1);
            this.panel1.Controls.Add(this.baseControlToolbar);
            this.panel1.Controls.Add(this.baseControlLeftClose);
            this.panel1.Controls.Add(this.baseControlRightClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10);
            this.panel1.Size = new System.Drawing.Size(1194, 707);
            this.panel1.TabIndex = 0;
            this.panel1.TransparencyKey = System.Drawing.Color.FromArgb(244, 235, 185);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.imageProcessBox1.BackColor = System.Drawing.Color.FromArgb(1, 255, 255, 255);
            this.imageProcessBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageProcessBox1.Location = new System.Drawing.Point(10, 10);
            this.imageProcessBox1.Name = "imageProcessBox1";
            this.imageProcessBox1.Size = new System.Drawing.Size(1174, 687);
            this.imageProcessBox1.TabIndex = 1;
            this.imageProcessBox1.LayeredInvalidated += new System.Windows.Forms.InvalidateEventHandler(this.FrmSpotlight_LayeredInvalidated);
            this.imageProcessBox1.LayeredPaintEvent += new System.Windows.Forms.PaintEventHandler(this.FrmSpotlight_LayeredPaintEvent);
            this.imageProcessBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imageProcessBox1_MouseDown);
            this.imageProcessBox1.MouseLeave += new System.EventHandler(this.imageProcessBox1_MouseLeave);
            this.imageProcessBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imageProcessBox1_MouseMove);
            this.imageProcessBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imageProcessBox1_MouseUp);
            this.imageProcessBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.imageProcessBox1_Paint);
            this.baseControlToolbar.Controls.Add(this.btnOpenLamp);
            this.baseControlToolbar.Controls.Add(this.btnExit);
            this.baseControlToolbar.Controls.Add(this.baseControlMax);
            this.baseControlToolbar.Location = new System.Drawing.Point(614, 439);
            this.baseControlToolbar.Name = "baseControlToolbar";
            this.baseControlToolbar.Size = new System.Drawing.Size(460, 46);
            this.baseControlToolbar.TabIndex = 0;
            this.btnOpenLamp.BackColor = System.Drawing.Color.FromArgb(0, 161, 232);
            this.btnOpenLamp.BackgroundImage = Resources.SpotlightToolbarLampClose;
            this.btnOpenLamp.BorderColor = System.Drawing.Color.Empty;
            this.btnOpenLamp.Location = new System.Drawing.Point(4, 6);
            this.btnOpenLamp.Name = "btnOpenLamp";
            this.btnOpenLamp.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnOpenLamp.NormalFore = System.Drawing.Color.White;
            this.btnOpenLamp.NormalImage = null;
            this.btnOpenLamp.Size = new System.Drawing.Size(36, 33);
            this.btnOpenLamp.TabIndex = 3;
            this.btnOpenLamp.Text = "btnLamp";
            this.btnOpenLamp.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnOpenLamp_MouseClick);
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnExit.BackgroundImage = Resources.SpotlightToolbarExit;
            this.btnExit.BorderColor = System.Drawing.Color.Empty;
            this.btnExit.Location = new System.Drawing.Point(409, 6);
            this.btnExit.Name = "btnExit";
            this.btnExit.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnExit.NormalFore = System.Drawing.Color.White;
            this.btnExit.NormalImage = null;
            this.btnExit.Size = new System.Drawing.Size(22, 33);
            this.btnExit.TabIndex = 1;
            this.btnExit.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnExit_MouseClick);
            this.baseControlMax.Controls.Add(this.btnMaximize);
            this.baseControlMax.Location = new System.Drawing.Point(0, 8);
            this.baseControlMax.Name = "baseControlMax";
            this.baseControlMax.Size = new System.Drawing.Size(21, 29);
            this.baseControlMax.TabIndex = 2;
            this.btnMaximize.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMaximize.BackgroundImage = Resources.SpotlightToolbarLampOpen;
            this.btnMaximize.BorderColor = System.Drawing.Color.Empty;
            this.btnMaximize.Location = new System.Drawing.Point(0, 0);
            this.btnMaximize.Name = "btnMaximize";
            this.btnMaximize.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnMaximize.NormalFore = System.Drawing.Color.White;
            this.btnMaximize.NormalImage = null;
            this.btnMaximize.Size = new System.Drawing.Size(21, 29);
            this.btnMaximize.TabIndex = 0;
            this.btnMaximize.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnMaximize_MouseClick);
            this.baseControlLeftClose.Controls.Add(this.btnBoard);
            this.baseControlLeftClose.Controls.Add(this.btnLeftClose);
            this.baseControlLeftClose.Controls.Add(this.btnLeftBoard);
            this.baseControlLeftClose.Location = new System.Drawing.Point(289, 137);
            this.baseControlLeftClose.Name = "baseControlLeftClose";
            this.baseControlLeftClose.Size = new System.Drawing.Size(50, 208);
            this.baseControlLeftClose.TabIndex = 1;
            this.btnBoard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnBoard.BackgroundImage = Resources.SpotlightToolbarArrowLeft;
            this.btnBoard.BorderColor = System.Drawing.Color.Empty;
            this.btnBoard.Location = new System.Drawing.Point(0, 0);
            this.btnBoard.Name = "btnBoard";
            this.btnBoard.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnBoard.NormalFore = System.Drawing.Color.White;
            this.btnBoard.NormalImage = null;
            this.btnBoard.Size = new System.Drawing.Size(50, 208);
            this.btnBoard.TabIndex = 4;
            this.btnLeftClose.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLeftClose.BackgroundImage = Resources.SpotlightTooltipClose;
            this.btnLeftClose.BorderColor = System.Drawing.Color.Empty;
            this.btnLeftClose.Location = new System.Drawing.Point(11, 145);
            this.btnLeftClose.Name = "btnLeftClose";
            this.btnLeftClose.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnLeftClose.NormalFore = System.Drawing.Color.White;
            this.btnLeftClose.NormalImage = null;
            this.btnLeftClose.Size = new System.Drawing.Size(31, 28);
            this.btnLeftClose.TabIndex = 2;
            this.btnLeftClose.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnLeftClose_MouseClick);
            this.btnLeftBoard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLeftBoard.BackgroundImage = Resources.SpotlightToolbarFBI;
            this.btnLeftBoard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnLeftBoard.BorderColor = System.Drawing.Color.Empty;
            this.btnLeftBoard.Location = new System.Drawing.Point(0, 0);
            this.btnLeftBoard.Name = "btnLeftBoard";
            this.btnLeftBoard.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnLeftBoard.NormalFore = System.Drawing.Color.White;
            this.btnLeftBoard.NormalImage = null;
            this.btnLeftBoard.Size = new System.Drawing.Size(50, 208);
            this.btnLeftBoard.TabIndex = 3;
            this.btnLeftBoard.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnLeftBoard_MouseClick);
            this.baseControlRightClose.Controls.Add(this.btnRightClose);
            this.baseControlRightClose.Controls.Add(this.btnRightBoard);
            this.baseControlRightClose.Location = new System.Drawing.Point(889, 137);
            this.baseControlRightClose.Name = "baseControlRightClose";
            this.baseControlRightClose.Size = new System.Drawing.Size(50, 208);
            this.baseControlRightClose.TabIndex = 2;
            this.btnRightClose.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRightClose.BackgroundImage = Resources.SpotlightTooltipClose;
            this.btnRightClose.BorderColor = System.Drawing.Color.Empty;
            this.btnRightClose.Location = new System.Drawing.Point(7, 145);
            this.btnRightClose.Name = "btnRightClose";
            this.btnRightClose.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnRightClose.NormalFore = System.Drawing.Color.White;
            this.btnRightClose.NormalImage = null;
            this.btnRightClose.Size = new System.Drawing.Size(31, 28);
            this.btnRightClose.TabIndex = 4;
            this.btnRightClose.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnRightClose_MouseClick);
            this.btnRightBoard.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRightBoard.BackgroundImage = Resources.SpotlightToolbarFBI;
            this.btnRightBoard.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRightBoard.BorderColor = System.Drawing.Color.Empty;
            this.btnRightBoard.Location = new System.Drawing.Point(0, 0);
            this.btnRightBoard.Name = "btnRightBoard";
            this.btnRightBoard.NormalBorderColor = System.Drawing.Color.Empty;
            this.btnRightBoard.NormalFore = System.Drawing.Color.White;
            this.btnRightBoard.NormalImage = null;
            this.btnRightBoard.Size = new System.Drawing.Size(50, 208);
            this.btnRightBoard.TabIndex = 5;
            this.btnRightBoard.MouseClick += new DSkin.DirectUI.DuiMouseEventHandler(this.btnRightBoard_MouseClick);
            this.timerCapture.Interval = 1000;
            this.timerCapture.Tick += new System.EventHandler(this.timerCapture_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.ClientSize = new System.Drawing.Size(1194, 707);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.ResizeBegin += new System.EventHandler(this.FrmSpotlight_SizeChanged);
            this.ResizeEnd += new System.EventHandler(this.FrmSpotlight_SizeChanged);
            this.ClientSizeChanged += new System.EventHandler(this.FrmSpotlight_SizeChanged);
            this.SizeChanged += new System.EventHandler(this.FrmSpotlight_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSpotlight_FormClosing);
            this.Load += new System.EventHandler(this.FrmSpotlight_Load);
            this.panel1.ResumeLayout(false);
            this.baseControlToolbar.ResumeLayout(false);
            this.baseControlMax.ResumeLayout(false);
            this.baseControlLeftClose.ResumeLayout(false);
            this.baseControlRightClose.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
