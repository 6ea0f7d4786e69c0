using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using RenleVia.Components;
using SpotlightToolbarLib = RenleVia.Lib.Spotlight.SpotlightToolbarLib;

namespace RenleVia
{
    /// <summary>
    /// The spotlight's layers: the screen picture taken when it opens, and the shown layer that
    /// dims all but the rectangle (lamp on) or only tints it (lamp off), with the rectangle's frame
    /// and handles.
    /// </summary>
    public partial class FrmSpotlight
    {
        private readonly SpotlightToolbarLib m_ST = new SpotlightToolbarLib();
        private Bitmap m_bmpBase;

        private Size LayerSize
        {
            get { return Screen.PrimaryScreen.Bounds.Size; }
        }

        /// <summary>
        /// The screen as it was when the spotlight opened.
        /// </summary>
        private Image GetBaseImage()
        {
            return m_bmpBase ?? (m_bmpBase = ScreenHelp.GetScreen(new Rectangle(Point.Empty, LayerSize)).ToDrawingBitmap());
        }

        /// <summary>
        /// Takes the screen picture (the overlay is not shown yet) and makes the current layer.
        /// </summary>
        private List<Image> GetBaseImageList()
        {
            // the windows under the overlay repaint first (a message box may just have closed)
            Application.DoEvents();
            if (m_bmpBase != null)
                m_bmpBase.Dispose();
            m_bmpBase = null;
            m_bmpLayerCurrent = new Bitmap(LayerSize.Width, LayerSize.Height, PixelFormat.Format32bppArgb);
            return new List<Image> { GetBaseImage(), m_bmpLayerCurrent };
        }

        private void UpdateSpotLightPenColors()
        {
            m_ST.ST_RectColor = IccConfigHelper.ST_PenColor;
            m_ST.ST_RectLineWidth = IccConfigHelper.ST_PenSize;
        }

        private void UpdateLayeredSurface()
        {
            if (m_bmpLayerShow == null)
                return;
            Rectangle rect = new Rectangle(Point.Empty, m_bmpLayerShow.Size);
            ScreenHelp.UpdateLayeredWindow(Handle, ref rect, m_bmpLayerShow);
        }

        /// <summary>
        /// Draws the shown layer again from the rectangle and the lamp, and moves the toolbar to it.
        /// </summary>
        private void RefreshLayeredSurface()
        {
            if (m_bmpLayerShow == null)
                return;
            using (Graphics g = Graphics.FromImage(m_bmpLayerShow))
            {
                LampThroughClear(g);
            }
            LamPAuxiliary(m_bmpLayerShow);
            SetToolBarLocation();
        }

        /// <summary>
        /// The rectangle's eight handles.
        /// </summary>
        private void LamPAuxiliary(Bitmap bitmap)
        {
            Rectangle r = m_ST.ST_SelectRect;
            if (bitmap == null || r.IsEmpty)
                return;
            using (Graphics g = Graphics.FromImage(bitmap))
            using (SolidBrush brush = new SolidBrush(m_ST.ST_RectColor))
            {
                foreach (int x in new[] { r.Left, r.Left + r.Width / 2, r.Right })
                {
                    foreach (int y in new[] { r.Top, r.Top + r.Height / 2, r.Bottom })
                    {
                        if (x != r.Left + r.Width / 2 || y != r.Top + r.Height / 2)
                            g.FillRectangle(brush, x - 3, y - 3, 7, 7);
                    }
                }
            }
        }

        private Bitmap LampThroughClear()
        {
            Bitmap bitmap = new Bitmap(LayerSize.Width, LayerSize.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                LampThroughClear(g);
            }
            return bitmap;
        }

        /// <summary>
        /// Lamp on: the screen dimmed, the rectangle clear. Lamp off: a faint tint that still takes
        /// the mouse. Then the rectangle's frame in its colour and width.
        /// </summary>
        private void LampThroughClear(Graphics g)
        {
            Rectangle r = m_ST.ST_SelectRect;
            g.CompositingMode = CompositingMode.SourceCopy;
            g.Clear(IccConfigHelper.ST_IsUseSpotlight ? IccConfigHelper.ST_ShadowColor : Color.FromArgb(10, 255, 255, 255));
            if (IccConfigHelper.ST_IsUseSpotlight && !r.IsEmpty)
            {
                using (SolidBrush clear = new SolidBrush(Color.Transparent))
                    g.FillRectangle(clear, r);
            }
            g.CompositingMode = CompositingMode.SourceOver;
            if (!r.IsEmpty && m_ST.ST_RectLineWidth > 0)
            {
                using (Pen pen = new Pen(m_ST.ST_RectColor, m_ST.ST_RectLineWidth))
                    g.DrawRectangle(pen, r);
            }
        }

        private Graphics GetScreenGraphics()
        {
            return Graphics.FromImage(m_bmpLayerShow);
        }

        private int GetWindowLong(IntPtr hWnd, int index)
        {
            return ScreenCapture.User32.GetWindowLong(hWnd, index);
        }

        private int SetWindowLong(IntPtr hWnd, int index, int value)
        {
            return ScreenCapture.User32.SetWindowLong(hWnd, index, value);
        }
    }
}
