/*
 * Turns mouse, Anoto pen and Wacom pad input into edits of an IPaper page, and repaints that page
 * through the page's own Render call. Mouse events reach the explicit IController methods, which
 * split them by button and pass them to the handler object of the current ControllerMode, picked
 * by indexing m_eventHandlers with the mode. Drawing handlers and both pen paths build an object
 * in three steps on the page: BeginNewObject once, ModifyNewObject per point, then EndNewObject.
 * The pen paths first scale device units to control pixels and drop points too close to the last
 * kept one. The select handler selects, moves, scales and rotates objects and serves the context
 * menu. A scale matrix and its inverse convert between view and paper points; ScaleBoard and
 * mouse-wheel zoom replace them. Until Paper is set, mouse and pen input changes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
#region uc
using BlackBoardControl.Command;
using BlackBoardControl.Controller;
using BlackBoardControl.Event;
using BlackBoardControl.Model;
using BlackBoardControl.Model.Object;
using BlackBoardControl.Model.Object.TCode;
using BlackBoardControl.Utils;
using BlackBoardControl.View;
using BlackBoardControl.View.Renderer;
using RecordDrawing;
using DSkin.Controls;
using System.Drawing.Drawing2D;
using System.Collections.Concurrent;
#endregion
namespace BlackBoardControl
{
    /// <summary>
    /// Workbench used for create figure element.
    /// </summary>
    public class TransparentWorkbench : DSkinPictureBox, IView, IScaling, IController, IAnotoPenController, IWacomPenController
    {
        #region fetch
        /// <summary>
        /// The page shown and edited. It is null until Paper is set, and while it is null the mouse
        /// dispatch and both pen paths return before touching it.
        /// </summary>
        IPaper m_paper;
        /// <summary>
        /// Used directly as an index into m_eventHandlers, so the order of the enum values must
        /// match the array built in the constructor.
        /// </summary>
        ControllerMode m_controllerMode;
        /// <summary>
        /// Read by StrokeWidth and the Wacom paths: VariableWidth takes widths from pen pressure
        /// and per-point ink data, while ConstWidth keeps PenWidth.
        /// </summary>
        PenWidthMode m_penWidthMode;
        public TransparentWorkbench()
        {
            // InitializeComponent must run first. EventHandlerSelect's constructor subscribes to
            // the context menu items, and those fields are null until InitializeComponent creates
            // them.
            InitializeComponent();
            // One handler per ControllerMode value, in its order; DrawCursor has none.
            m_eventHandlers = new IEventHandler[] { new EventHandlerSelect(this), new EventHandlerDrawPen(this),
                new EventHandlerDrawEraser(this), new EventHandlerDrawImage(this), new EventHandlerDrawArrow(this),
                null, new EventHandlerSmartTag(this) };
            // Both start as identity, so view and paper coordinates are the same until ScaleBoard
            // or the mouse wheel sets a transform.
            m_scaleMatrix = new Matrix();
            m_scaleMatrixRev = new Matrix();
        }
        /// <summary>
        /// The handler of the current mode; none without a paper.
        /// </summary>
        IEventHandler CurrentHandler
        {
            // The mode whose array slot is null behaves like having no page: the mouse methods
            // return at once and the context menu stays shut.
            get { return m_paper == null ? null : m_eventHandlers[(int)m_controllerMode]; }
        }
        private void m_contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // The menu holds select mode's object actions: other modes, and no page, keep it shut.
            e.Cancel = CurrentHandler == null || m_controllerMode != ControllerMode.Select;
            // The handler still sees the opening and may change e.Cancel. The base handler leaves
            // it as set above.
            if (CurrentHandler != null) CurrentHandler.OnContextMenuOpening(sender, e);
        }
        public IPaper Paper
        {
            get
            {
                return m_paper;
            }
            set
            {
                // The page repaints this view (IView.Invalidate) while it changes.
                if (m_paper != null) m_paper.DelViews(this);
                // The old page drops this view before the new page adds it. Setting the same page
                // again detaches it and adds it back.
                m_paper = value;
                if (m_paper != null) m_paper.AddViews(this);
                // Repaints with the new page, or with nothing after null is set.
                Invalidate();
            }
        }
        IntPtr IView.Handle
        {
            get
            {
                // Through IView the board reports no window handle, although the control still has
                // its own Control.Handle.
                return IntPtr.Zero;
            }
        }
        public bool Modifiable
        {
            get
            {
                // Always true, so Dispose disposes the page whenever one is set.
                return true;
            }
        }
        public RecorderPlayer RecPlayer
        {
            set
            {
                // Write-only. EventHandlerDrawPen reads the field to cut and extend the recording,
                // and it skips both while the field is null.
                m_recplayer = value;
            }
        }
        public bool RecordFlag
        {
            get
            {
                return m_recordflag;
            }
            set
            {
                m_recordflag = value;
            }
        }
        public bool MouseTriggerFlag
        {
            get
            {
                // When false, EventHandlerDrawPen stops adding points to the recorder. Strokes are
                // still drawn, and the recorder's tail is still cut at each press.
                return m_mousetriggerflag;
            }
            set
            {
                m_mousetriggerflag = value;
            }
        }
        public bool PaintTriggerFlag
        {
            get
            {
                // When false, Workbench_Paint skips rendering the page.
                return m_painttriggerflag;
            }
            set
            {
                m_painttriggerflag = value;
            }
        }
        public bool OcrFlag
        {
            get
            {
                return m_ocrFlag;
            }
            set
            {
                m_ocrFlag = value;
            }
        }
        public bool MouseDownFlag
        {
            get
            {
                // True from a mouse press until its release or a loss of capture. It is set only
                // for presses that reached a handler, that is, while a page is set and the mode
                // has a handler.
                return m_mousedownflag;
            }
        }
        public Matrix ScaleBoard
        {
            set
            {
                // Both matrices are clones, so the caller keeps the matrix it passes in; the
                // inverse maps view points back to paper points.
                m_scaleMatrix = value.Clone();
                m_scaleMatrixRev = value.Clone();
                // Example: a matrix that scales by 2 has an inverse that scales by 0.5, so view
                // point (100, 40) maps back to paper point (50, 20).
                m_scaleMatrixRev.Invert();
                Invalidate();
            }
        }
        Matrix IScaling.ScaleMatrix
        {
            get
            {
                return m_scaleMatrix;
            }
        }
        Matrix IScaling.ScaleMatrixRev
        {
            get
            {
                return m_scaleMatrixRev;
            }
        }
        public ControllerMode Mode
        {
            get
            {
                return m_controllerMode;
            }
            set
            {
                m_controllerMode = value;
                // The cursor follows the new mode at once, and the next mouse events go to the new
                // mode's handler.
                SetPenCursor();
            }
        }
        public PenWidthMode PenWidthMode
        {
            get
            {
                return m_penWidthMode;
            }
            set
            {
                m_penWidthMode = value;
            }
        }
        #endregion
        /// <summary>
        /// Colour of pen strokes started by BeginStroke and of arrows.
        /// </summary>
        Color m_penColor;
        /// <summary>
        /// Width of pen strokes with ConstWidth, the fallback for VariableWidth, and the width of
        /// arrows.
        /// </summary>
        float m_penWidth;
        /// <summary>
        /// Supplies PressureWidths for VariableWidth strokes. While it is null, StrokeWidth falls
        /// back to m_penWidth.
        /// </summary>
        PenWidth m_penWidthObject;
        #region abnc
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color PenColor
        {
            get
            {
                return m_penColor;
            }
            set
            {
                m_penColor = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float PenWidth
        {
            get
            {
                return m_penWidth;
            }
            set
            {
                m_penWidth = value;
            }
        }
        /// <summary>
        /// Hidden from IntelliSense. It must be set in code for VariableWidth strokes to use
        /// pressure.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PenWidth PenWidthObject
        {
            get
            {
                return m_penWidthObject;
            }
            set
            {
                m_penWidthObject = value;
            }
        }
        /// <summary>
        /// Passed to BeginNewObject for eraser strokes, and to EraserWidthFactory to pick the
        /// eraser cursor.
        /// </summary>
        float m_eraserWidth;
        bool m_ctrlPressed;
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float EraserWidth
        {
            get
            {
                return m_eraserWidth;
            }
            set
            {
                m_eraserWidth = value;
                // Updates the cursor at once, so the eraser cursor matches the new width while in
                // eraser mode.
                SetPenCursor();
            }
        }
        public bool CtrlPressed
        {
            get
            {
                return m_ctrlPressed;
            }
            set
            {
                m_ctrlPressed = value;
            }
        }
        Form ParentForm
        {
            get
            {
                // Null when the control is not hosted in a form.
                return this.TopLevelControl as Form;
            }
        }
        public bool AllowChangeCusor
        {
            get
            {
                return m_allowChangeCusor;
            }
            set
            {
                m_allowChangeCusor = value;
            }
        }
        void IView.Invalidate()
        {
            // The page repaints the board through this explicit member, and it invalidates the
            // whole control.
            Invalidate();
        }
        /// <summary>
        /// The IController mouse methods are explicit implementations. The WinForms mouse events
        /// wired to the Workbench_* handlers reach them too. Each goes to the handler of the
        /// current mode only.
        /// </summary>
        void IController.OnMouseDown(MouseEventArgs argEvent)
        {
            // Read once, so every call below goes to the same handler object.
            IEventHandler handler = CurrentHandler;
            if (handler == null) return;
            // Set for any button, including middle or extra buttons that no handler receives.
            m_mousedownflag = true;
            if (argEvent.Button == MouseButtons.Left)
            {
                // Kept in view coordinates. PastObject pastes at this point.
                m_LMouseLastPoint = argEvent.Location;
                handler.OnLMouseDown(argEvent);
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                handler.OnRMouseDown(argEvent);
            }
        }
        void IController.OnMouseMove(MouseEventArgs argEvent)
        {
            IEventHandler handler = CurrentHandler;
            if (handler == null) return;
            // The move without regard to buttons runs before the button-specific one.
            handler.OnMouseMove(argEvent);
            if (argEvent.Button == MouseButtons.Left)
            {
                handler.OnLMouseMove(argEvent);
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                handler.OnRMouseMove(argEvent);
            }
        }
        void IController.OnMouseUp(MouseEventArgs argEvent)
        {
            IEventHandler handler = CurrentHandler;
            if (handler == null) return;
            // Cleared before dispatch, so a handler reading MouseDownFlag during its release
            // already sees false.
            m_mousedownflag = false;
            if (argEvent.Button == MouseButtons.Left)
            {
                handler.OnLMouseUp(argEvent);
                // Listeners get the release point in paper coordinates, after the handler ran.
                if (LMouseUpTranslated != null)
                    LMouseUpTranslated(this, new LMouseUpTranslatedEventArgs(PaperPoints(argEvent.Location)[0]));
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                handler.OnRMouseUp(argEvent);
            }
        }
        void IController.OnMouseClick(MouseEventArgs argEvent)
        {
            IEventHandler handler = CurrentHandler;
            if (handler == null) return;
            if (argEvent.Button == MouseButtons.Left)
            {
                // Click events arrive separately from the press and release. Of the handlers,
                // EventHandlerSmartTag acts on the left click.
                handler.OnLMouseClick(argEvent);
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                handler.OnRMouseClick(argEvent);
            }
        }
        void IController.OnDoubleMouseClick(MouseEventArgs argEvent)
        {
            IEventHandler handler = CurrentHandler;
            if (handler == null) return;
            if (argEvent.Button == MouseButtons.Left)
            {
                handler.OnLDblMouseClick(argEvent);
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                handler.OnRDblMouseClick(argEvent);
            }
        }
        #endregion
        Matrix m_scaleMatrix;
        Matrix m_scaleMatrixRev;
        /// <summary>
        /// Last left-press location in view coordinates. It stays (0, 0) until the first press.
        /// </summary>
        Point m_LMouseLastPoint = new Point();
        /// <summary>
        /// Built once in the constructor. The handler objects keep their state between events, so
        /// leaving a mode and coming back resumes with that state.
        /// </summary>
        IEventHandler[] m_eventHandlers;
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event LMouseUpTranslatedEventHandler LMouseUpTranslated;
        /// <summary>
        /// Raised by EventHandlerSmartTag when the pointer moves to a new position that has objects
        /// under it.
        /// </summary>
        public event EventHandler<FindObject2DFinishedEventArgs> MouseMoveFindObject2DFinished;
        /// <summary>
        /// Raised by EventHandlerSmartTag when a left click finds objects under the pointer.
        /// </summary>
        public event EventHandler<FindObject2DFinishedEventArgs> MouseClickFindObject2DFinished;
        object m_newObjectLock = new object();
        /// <summary>
        /// Null means no recording: EventHandlerDrawPen neither cuts nor extends anything.
        /// </summary>
        RecorderPlayer m_recplayer = null;
        bool m_mousedownflag;
        /// <summary>
        /// Set from pointer positions by EventHandlerDrawPen: on each move while no stroke is in
        /// progress, and at the end of each stroke.
        /// </summary>
        float m_sx;
        float m_sy;
        bool m_recordflag = true;
        /// <summary>
        /// The trigger flags start on, so painting and mouse recording work without setup.
        /// </summary>
        bool m_mousetriggerflag = true;
        bool m_painttriggerflag = true;
        bool m_ocrFlag = true;
        #region 调试用按钮
        private Button m_debugcontainer = null;

        public Button DebugContainer
        {
            get { return m_debugcontainer; }
            set { m_debugcontainer = value; }
        }
        #endregion
        #region anoto
        #region 变量
        /// <summary>
        /// Set by OnPenDown with a valid colour and cleared by OnPenUp. Coordinates count only
        /// between the two.
        /// </summary>
        private bool   m_anotoPenDownFlag = false;
        /// <summary>
        /// Offset of the Anoto pen on each axis (45 horizontally, 35 vertically). The mapping to
        /// the board (GetAnotoAuToPixel) places the points without it.
        /// </summary>
        private float  m_anotoPenSx       = 45; //鼠标笔偏移
        private float  m_anotoPenSy       = 35; //鼠标笔偏移
        /// <summary>
        /// True from pen-down until the first accepted point starts a stroke. OnPenUp ends a stroke
        /// only once this is false.
        /// </summary>
        private bool   m_anotoPenIsFirstPoint;
        private Point  m_anotoPenDownPoint;
        private Point  m_anotoPenLastPoint;
        private PointF[] m_anotoPenPts   = new PointF[5000];
        /// <summary>
        /// Number of accepted points in the current Anoto stroke, reset to 0 at pen-down.
        /// </summary>
        private int    m_anotoPenCtr     = 0;
        private DashStyle m_anotoPenDashStyle = DashStyle.Solid;
        private int    m_anotoPenPointCount   = 0;
        #endregion
        #endregion
        #region wacom
        private bool m_wacomPenDownFlag;
        private int m_wacomPenSx;
        private int m_wacomPenSy;
        /// <summary>
        /// True until the first point in a drawing mode begins a stroke. OnPenUp ends a stroke only
        /// once it is false.
        /// </summary>
        private bool m_wacomPenIsFirstPoint;
        private Point m_wacomPenDownPoint;
        /// <summary>
        /// Last point received in a drawing mode, in client pixels, even if the same-point check
        /// dropped it. The stroke ends there.
        /// </summary>
        private Point m_wacomPenLastPoint;
        private PointF[] m_wacomPenPts;
        private int m_wacomPenCtr;
        private DashStyle m_wacomPenDashStyle;
        private int m_wacomPenPointCount;
        private InkPoint m_wacomPenDownInkPoint;
        /// <summary>
        /// Ink point paired with m_wacomPenLastPoint, passed to EndNewObject on variable-width
        /// endings.
        /// </summary>
        private InkPoint m_wacomPenLastInkPoint;
        private InkPoint[] m_wacomPenInkPts;
        private int m_wacomPenInkCtr;
        private int m_wacomPenInkPointCount;
        #endregion
        #region anoto

        #region IAnotoPenController 成员
        /// <summary>
        /// An invalid colour clears both tracked points and returns early, so no stroke starts.
        /// The stroke of the current mode starts at the first point inside the control.
        /// </summary>
        void IAnotoPenController.OnPenDown(string deviceSerial, ulong time, byte penDownSeqNbr, bool isValidColor, byte r, byte g, byte b, bool isSpcdGenerated)
        {
            // 现在获取 Anoto 笔颜色功能还不灵光, 用 Anoto 笔颜色陷阱先防着点吧.
            if (!isValidColor)
            {
                m_anotoPenLastPoint = m_anotoPenDownPoint = new Point(0, 0);
                return;
            }
            // The board takes the keyboard focus at each valid pen-down.
            this.Focus();
            m_anotoPenDownPoint = new Point();
            m_anotoPenLastPoint = new Point();
            // The stroke itself waits for the first coordinate that lands inside the control and
            // passes the mode check.
            m_anotoPenIsFirstPoint = true;
            m_anotoPenCtr = 0;
            m_anotoPenDownFlag = true;
        }

        void IAnotoPenController.OnPenNewCoordinate(string deviceSerial, ulong time, string page, int x, int y, byte imgSeqNbr, byte force, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            // While the pen is up, or on a view with no paper, nothing is drawn.
            if (!m_anotoPenDownFlag || m_paper == null)
            {
                return;
            }
            // Moves of less than 255 units on both axes are dropped (IsSameToLastPoint).
            if (IsSameToLastPoint(x, y, pririraBookAuWidth, pririraBookAuHeight))
            {
                return;
            }
            // Example: with pririraBookAuWidth 10255 and a control 1000 pixels wide, x = 5000 maps
            // to 5000 * 1000 / 10000 = 500.
            int[] pos = GetAnotoAuToPixel(x, y, this.Width, this.Height, pririraBookAuWidth, pririraBookAuHeight);
            // Both edges are inclusive, so a point at exactly Width or Height is kept. The
            // same-point check above has already moved the last kept point, even when this check
            // or the mode check then drops the point.
            if ((pos[0] < 0) || (pos[0] > this.Width)) return;
            if ((pos[1] < 0) || (pos[1] > this.Height)) return;
            Point pointInClient = new Point(pos[0], pos[1]);
            // Only pen and eraser modes draw from the Anoto pen. In any other mode the points are
            // read and discarded.
            if (m_controllerMode != ControllerMode.DrawPen && m_controllerMode != ControllerMode.DrawEraser)
            {
                return;
            }
            // The first accepted point starts the stroke; the next ones extend it.
            if (m_anotoPenIsFirstPoint)
            {
                m_anotoPenIsFirstPoint = false;
                m_anotoPenDownPoint = pointInClient;
                // BeginStroke gets no ink point here, so Anoto pen strokes always use the constant
                // pen width.
                BeginStroke(pointInClient, null);
            }
            else
            {
                m_paper.ModifyNewObject(pointInClient, this);
            }
            m_anotoPenCtr++;
            m_anotoPenLastPoint = pointInClient;
        }

        void IAnotoPenController.OnPenUp(string deviceSerial, ulong time, byte penDownSeqNbr, bool isSpcdGenerated, bool isDraw)
        {
            // The stroke ends at the last point drawn.
            if (m_anotoPenDownFlag && !m_anotoPenIsFirstPoint && m_paper != null)
            {
                m_paper.EndNewObject(m_anotoPenLastPoint, this);
            }
            // With the flag cleared below, a second pen-up without a pen-down in between ends
            // nothing.
            m_anotoPenLastPoint = m_anotoPenDownPoint;
            m_anotoPenDownFlag = false;
        }

        /// <summary>
        /// Starts the object of the current mode at a view point: an eraser stroke of the eraser
        /// width, else a pen stroke of the pen colour and width.
        /// </summary>
        private void BeginStroke(Point argPoint, InkPoint argInkPoint)
        {
            if (m_controllerMode == ControllerMode.DrawEraser)
            {
                m_paper.BeginNewObject(ObjectType.Eraser, argPoint, this, m_eraserWidth);
            }
            else
            {
                // Pen strokes are always solid. Their width comes from StrokeWidth, so only a call
                // that passes an ink point can vary it.
                m_paper.BeginNewObject(ObjectType.WatercolorPen, argPoint, this, m_penColor, StrokeWidth(argInkPoint), DashStyle.Solid);
            }
        }

        /// <summary>
        /// The pen width, or with variable width and a pen pressure, the width object's step for
        /// that pressure (steps over 0..1023, from its minimum to its maximum), as PaperContext.
        /// </summary>
        private float StrokeWidth(InkPoint argInkPoint)
        {
            // If any of the three is missing, the fixed width is used.
            if (m_penWidthMode != PenWidthMode.VariableWidth || argInkPoint == null || m_penWidthObject == null)
            {
                return m_penWidth;
            }
            List<float> widths = m_penWidthObject.PressureWidths;
            // Example: with 10 widths, pressure 512 gives index 512 * 10 / 1024 = 5, and pressure
            // 2000 gives 19, clamped to 9. Negative pressure counts as 0. An empty list gives
            // index -1, which throws.
            return widths[Math.Min(widths.Count - 1, Math.Max(0, argInkPoint.Pressure) * widths.Count / 1024)];
        }
        #endregion
        #endregion
        #region wacom


        #region IWacomPenController 成员
        /// <summary>
        /// Wacom pad size in device units.
        /// </summary>
        public static int WACOM_WIDTH = 21000;
        /// <summary>
        /// Static and writable, so changing either value changes the mapping for every board.
        /// </summary>
        public static int WACOM_HEIGHT = 15000;

        void IWacomPenController.OnPenNewCoordinate(InkPoint point)
        {
            // This page model has no template, so the pad is never rotated.
            int degree = 0;
            // Points outside the pad are dropped before they can start a stroke: negative values,
            // or values beyond 21000 by 15000. With no page, nothing is tracked.
            if (m_paper == null || !IsValidWacomPoint((int)point.X, (int)point.Y, WACOM_WIDTH, WACOM_HEIGHT, degree))
            {
                return;
            }
            // Example: on a 1050 by 750 control, pad point (10500, 7500) maps to (525, 375).
            int[] pos = GetWacomToPixel((int)point.X, (int)point.Y, this.Width, this.Height, WACOM_WIDTH, WACOM_HEIGHT, degree);
            Point pointInClient = new Point(pos[0], pos[1]);
            // The pad has no pen-down call: the first point after a pen-up starts the stroke.
            if (!m_wacomPenDownFlag)
            {
                m_wacomPenDownFlag = true;
                m_wacomPenIsFirstPoint = true;
            }
            // The down flag is set before this check, so in other modes the pad counts as down
            // until OnPenUp, while no stroke starts.
            if (m_controllerMode != ControllerMode.DrawPen && m_controllerMode != ControllerMode.DrawEraser)
            {
                return;
            }
            if (m_wacomPenIsFirstPoint)
            {
                m_wacomPenIsFirstPoint = false;
                m_wacomPenDownPoint = pointInClient;
                m_wacomPenDownInkPoint = point;
                // The first point skips the same-point check, so m_lastX and m_lastY are not
                // updated at the start of a stroke.
                BeginStroke(pointInClient, point);
            }
            else if (m_penWidthMode == PenWidthMode.ConstWidth || m_controllerMode == ControllerMode.DrawEraser)
            {
                OnWacomPenConstWidthNewCoordinate(point);
            }
            else
            {
                OnWacomPenVariableWidthNewCoordinate(point);
            }
            // Updated even when the same-point check dropped the point, so the stroke ends at the
            // last position the pad reported.
            m_wacomPenLastPoint = pointInClient;
            m_wacomPenLastInkPoint = point;
        }


        /// <summary>
        /// 压力值笔宽
        /// </summary>
        /// <param name="point">Wacom Network API传过来的墨迹</param>
        private void OnWacomPenConstWidthNewCoordinate(InkPoint point)
        {
            // Near points are dropped. On a 21000-unit pad and a 1050-pixel control, 255 units is
            // about 12.75 pixels, so a move must reach about 13 pixels on at least one axis.
            if (IsSameToLastPoint((int)point.X, (int)point.Y, WACOM_WIDTH, WACOM_HEIGHT))
            {
                return;
            }
            // Always degree 0, matching the mapping used when the stroke started.
            int[] pos = GetWacomToPixel((int)point.X, (int)point.Y, this.Width, this.Height, WACOM_WIDTH, WACOM_HEIGHT, 0);
            m_paper.ModifyNewObject(new Point(pos[0], pos[1]), this);
        }

        /// <summary>
        /// 速度值笔宽
        /// </summary>
        /// <param name="point">Wacom Network API传过来的墨迹</param>
        private void OnWacomPenVariableWidthNewCoordinate(InkPoint point)
        {
            if (IsSameToLastPoint((int)point.X, (int)point.Y, WACOM_WIDTH, WACOM_HEIGHT))
            {
                return;
            }
            int[] pos = GetWacomToPixel((int)point.X, (int)point.Y, this.Width, this.Height, WACOM_WIDTH, WACOM_HEIGHT, 0);
            // The ink point goes with the position, so the stroke keeps each point's pressure.
            m_paper.ModifyNewObject(new Point(pos[0], pos[1]), this, null, point);
        }




        void IWacomPenController.OnPenUp(List<InkPoint> points)
        {
            // A stroke handed over whole, with no coordinates before it, is drawn from its points.
            if (!m_wacomPenDownFlag && points != null)
            {
                // The replay sets the down flag and starts the stroke at the first valid point in
                // a drawing mode, so the checks below treat it like a live stroke.
                foreach (InkPoint point in points)
                {
                    ((IWacomPenController)this).OnPenNewCoordinate(point);
                }
            }
            // Example: in select mode the replay sets the down flag but leaves the first-point
            // flag true, so started is false and nothing is ended.
            bool started = m_wacomPenDownFlag && !m_wacomPenIsFirstPoint;
            // Cleared before ending, so the next coordinate after this call begins a new stroke.
            m_wacomPenDownFlag = false;
            if (!started)
            {
                return;
            }
            // The variable-width ending needs the full point list. A null or empty list ends the
            // stroke as constant width, at the last tracked point.
            if (points != null && points.Count > 0 && m_penWidthMode == PenWidthMode.VariableWidth)
            {
                OnPenVariableWidthUp(points);
            }
            else
            {
                OnPenConstWidthUp(points);
            }
        }

        private void OnPenConstWidthUp(List<InkPoint> points)
        {
            // The end point is the last point received while drawing, not a point from the list
            // passed to OnPenUp.
            m_paper.EndNewObject(m_wacomPenLastPoint, this);
            this.Invalidate(false);
        }

        private void OnPenVariableWidthUp(List<InkPoint> points)
        {
            // The points go to the stroke in pixels, each with its pressure and time.
            List<InkPoint> outPoints = new List<InkPoint>();
            foreach (InkPoint p in points)
            {
                int[] pos = GetWacomToPixel((int)p.X, (int)p.Y, this.Width, this.Height, WACOM_WIDTH, WACOM_HEIGHT, 0);
                // Uses the same degree-0 mapping as during the stroke. Pressure, times and raw pad
                // coordinates are copied unchanged, and the device id marks each point as Wacom
                // input.
                outPoints.Add(new InkPoint(pos[0], pos[1], p.Pressure, p.Time, p.Datetime, SHAPE_DEVICE_ID_WACOM, p.WacomX, p.WacomY));
            }
            // The page gets the last position and its ink point, as well as the whole converted
            // list.
            m_paper.EndNewObject(m_wacomPenLastPoint, this, null, m_wacomPenLastInkPoint, outPoints);
            this.Invalidate(false);
        }
        #endregion
        #endregion
        #region wacom
        /// <summary>
        /// Weight of the new velocity in computeStrokeWidthForPressure. A value of 1 would use the
        /// raw velocity, and 0 only the previous one.
        /// </summary>
        public float VELOCITY_FILTER_WEIGHT = 0.9f;
        /// <summary>
        /// Upper and lower bounds for computeStrokeWidthForPressure, set through setMaxStrokeWidth
        /// and setMinStrokeWidth. Both start at 0.
        /// </summary>
        float m_maxStrokeWidth;
        float m_minStrokeWidth;
        public void setMaxStrokeWidth(float width)
        {
            this.m_maxStrokeWidth = width;
        }
        public void setMinStrokeWidth(float width) 
        { 
            this.m_minStrokeWidth = width;
        }
        static float POINT_SHADOW_RADIUS = 0.3f;

        float m_lastStrokePressure; //压力值笔宽
        float m_lastVelocity; //用于速度值笔宽
        float m_lastWidth = -1;
        /// <summary>
        /// m_lastX and m_lastY start at -1 and then hold the last point kept by IsSameToLastPoint.
        /// The Anoto and Wacom paths share them, and no pen-up resets them.
        /// </summary>
        float m_lastX = -1;
        float m_lastY = -1;
        int m_strokeColor;
        Rectangle m_dirtyRect;
        int m_pointCount;
        public float THRESHOLD_VELOCITY = 90;
        List<InkPoint> m_pointQueue = new List<InkPoint>();
        List<InkPoint> m_cachePointQueue = new List<InkPoint>();
        List<InkPoint> m_pointRecycle = new List<InkPoint>();

        private Color GetColor()
        {
            return default(Color);
        }

        private double CalculateStdDev(IEnumerable<double> values)
        {   
            return 0;
        }


        private float computeStrokeWidth(float velocity)
        {
            
            return 0;
        }

        private float computeStrokeWidthForPressure(float velocity, int pressure)
        {
            // float.MaxValue - 1 marks "no previous velocity": the first call uses its own.
            if (m_lastVelocity == (float.MaxValue - 1))
            {
                m_lastVelocity = velocity;
            }
            // Low-pass filter of the velocity with the previous one.
            float _velocity = VELOCITY_FILTER_WEIGHT * velocity + (1f - VELOCITY_FILTER_WEIGHT) * m_lastVelocity;
            // Example: a previous 300 and a new 400 give 0.9 * 400 + 0.1 * 300 = 390, which
            // becomes the previous value for the next call.
            m_lastVelocity = _velocity;

            // 压力等分为5级
            int _inklevel = SHAPE_PRESSURE_NONE;
            int MAX_VELOCITY = 520;
            int MIN_VELOCITY = 250;
            // Pressure 0, negative pressure, or pressure above 1280 keeps level none, which gives
            // the maximum width, the same as level 5.
            if (0 < pressure && pressure <= 255) _inklevel = 5;
            else if (255 < pressure && pressure <= 511) _inklevel = 4;
            else if (511 < pressure && pressure <= 767) _inklevel = 3;
            else if (767 < pressure && pressure <= 1023) _inklevel = 2;
            else if (1023 < pressure && pressure <= 1280) _inklevel = 1;

            // Below level 5 the velocity, clamped to 250..520, takes up to 1, 2 or 3 pixels off
            // the maximum, floored per level.
            if (_velocity > MAX_VELOCITY) _velocity = MAX_VELOCITY;
            if (_velocity < MIN_VELOCITY) _velocity = MIN_VELOCITY;
            // The slope runs from 0 at velocity 250 to 1 at 520. A filtered velocity of 385 gives
            // (385 - 250) / 270 = 0.5.
            float slope = (_velocity - MIN_VELOCITY) / (MAX_VELOCITY - MIN_VELOCITY);
            switch (_inklevel)
            {
                case 4:
                    // Example: level 4 with maximum 6, minimum 2 and slope 0.5 gives max(5.5, 1) =
                    // 5.5, which is within the maximum.
                    return Math.Min(Math.Max(m_maxStrokeWidth - 1f * slope, (m_minStrokeWidth + 2f) / 4f), m_maxStrokeWidth);
                case 3:
                    return Math.Min(Math.Max(m_maxStrokeWidth - 2f * slope, (m_minStrokeWidth + 1f) / 4f), m_maxStrokeWidth);
                case 2:
                    // Example: level 2 with maximum 6, minimum 2 and slope 1 gives max(3, 0.5) =
                    // 3.
                    return Math.Min(Math.Max(m_maxStrokeWidth - 3f * slope, m_minStrokeWidth / 4f), m_maxStrokeWidth);
                case 1:
                    return Math.Min(Math.Max(-1f * slope, 0.2f), m_maxStrokeWidth);
                default: //无压力状态或第5级: 最大笔宽
                    return m_maxStrokeWidth;
            }
        }
        public static string SHAPE_DEVICE_ID_MOUSE = "0xc1";
        public static string SHAPE_DEVICE_ID_WACOM = "0xc6";
        public int ComputePressure(InkPoint[] pts, int ctr)
        {
            // A single point keeps its own pressure; otherwise the previous point's pressure,
            // averaged with 255 and boosted by 1.5, clamped to 0..255.
            if (ctr == 0)
            {
                // ctr must be a valid index into pts. With ctr 0 the first point's own pressure is
                // returned without clamping.
                return pts[ctr].Pressure;
            }
            // Example: a previous pressure of 0 gives 127.5 * 1.5 = 191. A previous pressure of
            // 100 gives 266, clamped to 255. Any previous pressure of 85 or more yields 255.
            int pressure = (int)((float)(pts[ctr - 1].Pressure + 255) / (float)2 * 1.5);
            return (pressure < 0) ? 0 : ((pressure > 255) ? 255 : pressure);
        }
        public static int SHAPE_PRESSURE_NONE = 0;
        private void expandDirtyRect(float historicalX, float historicalY)
        {
 
        }
        public static bool SHAPE_UP_POINT_TRUE = true;
        public static bool SHAPE_UP_POINT_FALSE = false;

        private void resetDirtyRect(int eventX, int eventY)
        {
 
        }
        private Point[] PaperPoints(params Point[] argPoints)
        {
            // The array is cloned because TransformPoints writes in place, so the caller's points
            // keep their view coordinates.
            Point[] paperPoints = (Point[])argPoints.Clone();
            // Example: with a board scaled by 2, view point (100, 60) becomes paper point (50,
            // 30).
            m_scaleMatrixRev.TransformPoints(paperPoints);
            return paperPoints;
        }
        #endregion
        #region uc
        /// <summary>
        /// Move focus image to front.
        /// </summary>
        public void MoveToFront()
        {
            Model.Paper paper = m_paper as Model.Paper;
            // Only a Model.Paper can reorder objects. Any other IPaper, or no page, leaves this
            // call without effect.
            if (paper != null) paper.MoveToFirst();
        }
        /// <summary>
        /// Move focus image to back.
        /// </summary>
        public void MoveToBack()
        {
            Model.Paper paper = m_paper as Model.Paper;
            // Same rule as MoveToFront: without a Model.Paper nothing moves.
            if (paper != null) paper.MoveToLast();
        }
        /// <summary>
        /// Copy focus image.
        /// </summary>
        public void CopyObject()
        {
            m_paper.CopyObjects();
        }
        /// <summary>
        /// Past Object from clipboard.
        /// </summary>
        public void PastObject()
        {
            // Pasted where the left button was last pressed.
            m_paper.PasteObjects(PasteType.Default, m_LMouseLastPoint, this);
            // Repaints so the pasted objects show at once.
            Invalidate();
        }
        /// <summary>
        /// Mouse up the mouse line.
        /// </summary>
        public void ForceMouseUp()
        {
            // A left release at (0, 0) through the normal mouse-up path.
            this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }
        #endregion
        #region anoto
        /// <summary>
        /// 将anoto坐标转化成PC屏幕对应的坐标
        /// </summary>
        /// <param name="auX">笔游位置坐标</param>
        /// <param name="screenWidth">PC屏宽</param>
        /// <returns></returns>
        public int GetAnotoAuToPixelX(int auX, int screenWidth, int pririraBookAuWidth)
        {
            // In proportion to the control width, after taking 255 units off the book width.
            return ((int)(auX * ((double)screenWidth / (pririraBookAuWidth - 255))));
        }
        /// <summary>
        /// 將anoto坐標轉成pc螢幕畫素坐標
        /// </summary>
        /// <param name="auY"></param>
        /// <param name="screenHeight"></param>
        /// <param name="pririraBookAuHeight"></param>
        /// <returns></returns>
        public int GetAnotoAuToPixelY(int auY, int screenHeight, int pririraBookAuHeight)
        {
            // Same scaling on the vertical axis: with pririraBookAuHeight 7255 and a control 700
            // pixels tall, y = 3500 maps to 3500 * 700 / 7000 = 350.
            return ((int)(auY * ((double)screenHeight / (pririraBookAuHeight - 255))));
        }
        /// <summary>
        /// 将anoto坐标(含xy)转化成PC屏幕对应的坐标
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="auY"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <returns></returns>
        public int[] GetAnotoAuToPixel(int auX, int auY, int screenWidth, int screenHeight, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            int[] pos = new int[2];
            // Each axis is scaled on its own, so the aspect ratio follows the control, not the
            // book.
            pos[0] = GetAnotoAuToPixelX(auX, screenWidth, pririraBookAuWidth);
            pos[1] = GetAnotoAuToPixelY(auY, screenHeight, pririraBookAuHeight);
            return pos;
        }
        /// <summary>
        /// 判断笔游的点是否连续
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="auY"></param>
        /// <returns></returns>
        public bool IsSameToLastPoint(int auX, int auY, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            // The same point while both axes stay less than 255 units from the last point kept;
            // a point farther away becomes the new last point.
            const int AN_WIDTH = 0xff;
            const int AN_HEIGHT = 0xff;
            // Example: last kept (1000, 1000). Point (1200, 1200) is within 254 on both axes and
            // is dropped. Point (1200, 1300) is 300 away vertically and is kept. At the initial
            // (-1, -1), a first point within 253 units of the origin on both axes is also dropped.
            if ((Math.Abs(auX - (int)m_lastX) < AN_WIDTH) && (Math.Abs(auY - (int)m_lastY) < AN_HEIGHT))
            {
                return true;
            }
            // Only a kept point moves the reference, so small moves add up against it. Three moves
            // of 100 units are dropped, dropped, then kept at 300 from the reference.
            m_lastX = auX;
            m_lastY = auY;
            return false;
        }
        #endregion

        #region wacom

        public int[] GetWacomToPixel(int waX, int waY, int screenWidth, int screenHeight, int bookWidth, int bookHeight, int degree)
        {
            // The point is turned with the book first, then scaled from the turned book's size
            // to the screen.
            Size size = GetWacomBookSize(bookWidth, bookHeight, degree);
            int[] origpos = GetWacomLeftTopOriginalPoint(waX, waY, bookWidth, bookHeight, degree);
            int[] pos = new int[2];
            // Example: with degree 90 on a 21000 by 15000 pad, the book becomes 15000 by 21000.
            // Pad point (1000, 2000) becomes (13000, 1000), which on a 750 by 1050 control maps to
            // (650, 50).
            pos[0] = (int)(origpos[2] * ((double)screenWidth / size.Width));
            pos[1] = (int)(origpos[3] * ((double)screenHeight / size.Height));
            return pos;
        }

        /// <summary>
        /// Slots 0 and 1 hold the point on the device, slots 2 and 3 the point on the turned book
        /// with its origin at the top left.
        /// </summary>
        public int[] GetWacomLeftTopOriginalPoint(int waX, int waY, int bookWidth, int bookHeight, int degree)
        {
            // Slots 2 and 3 start as the device point. That is the answer for degree 0, and for
            // any degree other than 90, 180 or 270.
            int[] origpos = new int[] { waX, waY, waX, waY };
            if (degree == 90)
            {
                // A quarter turn: the distance from the bottom edge becomes x, and the old x
                // becomes y.
                origpos[2] = bookHeight - waY;
                origpos[3] = waX;
            }
            else if (degree == 180)
            {
                origpos[2] = bookWidth - waX;
                origpos[3] = bookHeight - waY;
            }
            else if (degree == 270)
            {
                origpos[2] = waY;
                origpos[3] = bookWidth - waX;
            }
            return origpos;
        }

        private Size GetWacomBookSize(int bookWidth, int bookHeight, int degree)
        {
            // A quarter turn swaps width and height.
            if (degree == 90 || degree == 270)
            {
                // Keeps the scaling in GetWacomToPixel matched to the turned axes.
                return new Size(bookHeight, bookWidth);
            }
            return new Size(bookWidth, bookHeight);
        }

        public bool IsValidWacomPoint(int waX, int waY, int bookWidth,int bookHeight,int degree)
        {
            // Both edges are inclusive; the device point does not depend on the degree.
            return !(waX < 0 || waY < 0 || waX > bookWidth || waY > bookHeight);
        }
        #endregion
        #region uc

        #region 画图元等
        /// <summary>
        /// 创建一个笔
        /// </summary>
        /// <param name="argColor"></param>
        /// <param name="argDashStyle"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public Pen CreatePen(Color argColor, DashStyle argDashStyle, float width)
        {
            // The caller owns the returned Pen and should dispose it.
            Pen pen = new Pen(argColor, width);
            pen.DashStyle = argDashStyle;
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            return pen;
        }
        /// <summary>
        /// 创建一个无端点定义的笔
        /// </summary>
        /// <param name="argColor"></param>
        /// <param name="argDashStyle"></param>
        /// <param name="width"></param>
        /// <returns></returns>
        public Pen CreatePenWithoutCap(Color argColor, DashStyle argDashStyle, float width)
        {
            // Unlike CreatePen, this keeps the default flat caps.
            Pen pen = new Pen(argColor, width);
            pen.DashStyle = argDashStyle;
            return pen;
        }
        /// <summary>
        /// 画曲线
        /// </summary>
        /// <param name="color"></param>
        /// <param name="dashStyle"></param>
        /// <param name="width"></param>
        /// <param name="downPoint"></param>
        /// <param name="ended"></param>
        /// <param name="pointCount"></param>
        /// <param name="pts"></param>
        /// <param name="ctr"></param>
        public void DrawBezier(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr)
        {
        }
        public void DrawBezier(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr, ref InkPoint[] inkPts, ref int inkCtr, int pressure)
        {
        }
        /// <summary>
        /// 画可变笔宽的曲线
        /// </summary>
        /// <param name="color"></param>
        /// <param name="dashStyle"></param>
        /// <param name="penWidth"></param>
        /// <param name="lastStrokePressure"></param>
        /// <param name="lastWidth"></param>
        /// <param name="lastX"></param>
        /// <param name="lastY"></param>
        /// <param name="downPoint"></param>
        /// <param name="ended"></param>
        /// <param name="pointCount"></param>
        /// <param name="pts"></param>
        public void DrawBezierVariableWidth(Color color, DashStyle dashStyle, PenWidth penWidth, 
            ref float lastStrokePressure, ref float lastWidth, ref float lastX, ref float lastY,
            PointF downPoint, bool ended, int pointCount, List<InkPoint> pts, List<InkPoint> upPts)
        {
        }

        /// <summary>
        /// 画橡皮擦的情况
        /// </summary>
        /// <param name="color"></param>
        /// <param name="dashStyle"></param>
        /// <param name="width"></param>
        /// <param name="downPoint"></param>
        /// <param name="ended"></param>
        /// <param name="pointCount"></param>
        /// <param name="pts"></param>
        /// <param name="ctr"></param>
        public void DrawBezierEraser(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr)
        {
        }
        #endregion
        public void MoveMouse(int x,  int y)
        {
            // Sets the pen cursor whatever the mode, when cursor changes are allowed. SetPenCursor
            // is the call that follows the mode.
            if (AllowChangeCusor) this.Cursor = CustomCursors.Pen;
        }
        bool m_allowChangeCusor;

        /// <summary>
        /// The cursor of the current mode, when cursor changes are allowed: the eraser of the
        /// eraser width, the pen, the selection cursor, else the default.
        /// </summary>
        public void SetPenCursor()
        {
            if (!AllowChangeCusor) return;
            switch (m_controllerMode)
            {
                case ControllerMode.DrawEraser:
                    // The cursor comes from the factory's entry for m_eraserWidth, so it changes
                    // with EraserWidth.
                    this.Cursor = EraserWidthFactory.Instance.GetEraserWidth(m_eraserWidth).Cursor;
                    break;
                case ControllerMode.DrawPen:
                case ControllerMode.DrawArrow:
                    this.Cursor = CustomCursors.Pen;
                    break;
                case ControllerMode.Select:
                    this.Cursor = CustomCursors.Select;
                    break;
                default:
                    this.Cursor = Cursors.Default;
                    break;
            }
        }
        private void Workbench_Paint(object sender, PaintEventArgs e)
        {
            // With PaintTriggerFlag off, or no page, only the base control's own painting shows.
            if (m_paper != null && PaintTriggerFlag)
            {
                m_paper.Render(e.Graphics, this);
            }
        }
        private void Workbench_MouseDown(object sender, MouseEventArgs e)
        {
            ((IController)this).OnMouseDown(e);
        }
        private void Workbench_MouseMove(object sender, MouseEventArgs e)
        {
            ((IController)this).OnMouseMove(e);
        }
        private void Workbench_MouseUp(object sender, MouseEventArgs e)
        {
            ((IController)this).OnMouseUp(e);
        }
        private void Workbench_MouseClick(object sender, MouseEventArgs e)
        {
            ((IController)this).OnMouseClick(e);
        }
        private void Workbench_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ((IController)this).OnDoubleMouseClick(e);
        }
        private void Workbench_MouseCaptureChanged(object sender, EventArgs e)
        {
            // Losing capture mid-drag, for example to another window, clears the flag even though
            // no MouseUp arrives.
            m_mousedownflag = false;
        }
        private void Workbench_DragEnter(object sender, DragEventArgs e)
        {
            // Only bitmap data is accepted for a drop. For anything else the effect is left as it
            // was.
            if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
        private void Workbench_MouseWheel(object sender, MouseEventArgs e)
        {
            // Zooms only over a background image, by 1.1 per wheel notch around the pointer; a
            // fraction of a notch zooms by a fraction.
            if (BackgroundImage != null)
            {
                // Example: a Delta of -120 gives 1.1 to the power -1, about 0.909, and a Delta of
                // 60 gives about 1.049.
                float steps = e.Delta / 120f;
                float factor = (float)Math.Pow(1.1, steps);
                Matrix matrix = m_scaleMatrix.Clone();
                // The three appended steps keep the point under the pointer in place. At pointer
                // (100, 100), point (200, 100) goes to (100, 0), then (110, 0), then (210, 100),
                // while (100, 100) stays put.
                matrix.Translate(-e.X, -e.Y, MatrixOrder.Append);
                matrix.Scale(factor, factor, MatrixOrder.Append);
                matrix.Translate(e.X, e.Y, MatrixOrder.Append);
                // ScaleBoard clones this matrix, builds its inverse and repaints.
                this.ScaleBoard = matrix;
            }
        }
        public new void Dispose()
        {
            // This hides Component.Dispose(), so it runs only when called through a
            // TransparentWorkbench reference. A call through IDisposable or Component goes to the
            // base Dispose instead.
            if (m_scaleMatrix != null)
                m_scaleMatrix.Dispose();
            if (m_scaleMatrixRev != null)
                m_scaleMatrixRev.Dispose();
            // Modifiable is always true, so a page set on the board is disposed with it.
            if (Modifiable && m_paper != null)
                m_paper.Dispose();
            base.Dispose(true);
        }
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu strip created in InitializeComponent.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the context menu and wires the control's own mouse, paint, drag and wheel events
        /// to the Workbench_* methods. The menu items' Click handlers are wired later by
        /// EventHandlerSelect.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arrangeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ungroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteImageFromClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_contextMenuStrip: the arrange item stays at index 3 (select mode fills its submenu)
            // 
            this.m_contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyMenuItem,
            this.cutMenuItem,
            this.pasteMenuItem,
            this.arrangeMenuItem,
            this.groupMenuItem,
            this.ungroupMenuItem,
            this.deleteMenuItem,
            this.addImageMenuItem,
            this.pasteImageFromClipboardMenuItem});
            this.m_contextMenuStrip.Name = "m_contextMenuStrip";
            this.m_contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.m_contextMenuStrip_Opening);
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.Text = "复制";
            this.cutMenuItem.Name = "cutMenuItem";
            this.cutMenuItem.Text = "剪切";
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.Text = "粘贴";
            this.arrangeMenuItem.Name = "arrangeMenuItem";
            this.arrangeMenuItem.Text = "排列";
            this.groupMenuItem.Name = "groupMenuItem";
            this.groupMenuItem.Text = "组合";
            this.ungroupMenuItem.Name = "ungroupMenuItem";
            this.ungroupMenuItem.Text = "取消组合";
            this.deleteMenuItem.Name = "deleteMenuItem";
            this.deleteMenuItem.Text = "删除";
            this.addImageMenuItem.Name = "addImageMenuItem";
            this.addImageMenuItem.Text = "更换图片";
            this.pasteImageFromClipboardMenuItem.Name = "pasteImageFromClipboardMenuItem";
            this.pasteImageFromClipboardMenuItem.Text = "粘贴图片";
            // 
            // TransparentWorkbench
            // 
            this.DoubleBuffered = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Workbench_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseDoubleClick);
            this.MouseCaptureChanged += new System.EventHandler(this.Workbench_MouseCaptureChanged);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Workbench_DragEnter);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseWheel);
            this.ContextMenuStrip = this.m_contextMenuStrip;
            this.m_contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Every event is a no-op here, so each mode's handler overrides only the events it uses.
        /// </summary>
        private abstract class EventHandlerBase : IEventHandler
        {
            protected EventHandlerBase()
            {
            }
            public virtual void OnLMouseDown(MouseEventArgs argEvent) { }
            public virtual void OnLMouseMove(MouseEventArgs argEvent) { }
            public virtual void OnLMouseUp(MouseEventArgs argEvent) { }
            public virtual void OnRMouseDown(MouseEventArgs argEvent) { }
            public virtual void OnRMouseMove(MouseEventArgs argEvent) { }
            public virtual void OnRMouseUp(MouseEventArgs argEvent) { }
            public virtual void OnMouseMove(MouseEventArgs argEvent) { }
            public virtual void OnLMouseClick(MouseEventArgs argEvent) { }
            public virtual void OnRMouseClick(MouseEventArgs argEvent) { }
            public virtual void OnLDblMouseClick(MouseEventArgs argEvent) { }
            public virtual void OnRDblMouseClick(MouseEventArgs argEvent) { }
            public virtual void OnContextMenuOpening(object sender, CancelEventArgs e) { }
        }
        /// <summary>
        /// 移动选择器
        /// </summary>
        private class EventHandlerSelect : EventHandlerBase
        {
            private TransparentWorkbench m_workbench;
            /// <summary>
            /// Select image.
            /// </summary>
            /// <param name="argWorkbench">arg.</param>
            public EventHandlerSelect(TransparentWorkbench argWorkbench)
            {
                m_workbench = argWorkbench;
                // The object menu's items run this handler's actions.
                m_workbench.copyMenuItem.Click += new EventHandler(CopyClick);
                m_workbench.cutMenuItem.Click += new EventHandler(CutClick);
                m_workbench.pasteMenuItem.Click += new EventHandler(PasteClick);
                m_workbench.groupMenuItem.Click += new EventHandler(GroupClick);
                m_workbench.ungroupMenuItem.Click += new EventHandler(UngroupClick);
                m_workbench.deleteMenuItem.Click += new EventHandler(DeleteClick);
                m_workbench.addImageMenuItem.Click += new EventHandler(AddImageClick);
                m_workbench.pasteImageFromClipboardMenuItem.Click += new EventHandler(PasteImageFromClipboardClick);
            }
            Cursor m_cursorHolder;
            bool m_lMoved;
            /// <summary>
            /// Result of the last SelectObjects call. It is stored but not used to pick the drag
            /// action.
            /// </summary>
            int m_selectResult;
            /// <summary>
            /// 0 means the press was on empty space and starts a rubber band. Any other value is a
            /// Tracker value that picks the drag action; a hit on an object is turned into
            /// Tracker.Translation.
            /// </summary>
            int m_hitResult;
            Point m_downPoint;
            /// <summary>
            /// Previous pointer position of the current drag. Each move step runs from here, and
            /// the rubber band erases the frame drawn to here.
            /// </summary>
            Point m_lastPoint;
            bool m_translated;
            /// <summary>
            /// True at each press, so the first rotation step of a drag finds the centre, and false
            /// for the rest of that drag.
            /// </summary>
            bool m_calcCenter;
            #region mouse event
            /// <summary>
            /// A click on an object selects it (Shift adds it to the selection); a press on the
            /// selection's frame, anchors or rotation handle starts a move, scale or rotation; a
            /// press on empty space starts a rubber band.
            /// </summary>
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                IPaper paper = m_workbench.Paper;
                m_downPoint = argEvent.Location;
                m_lastPoint = m_downPoint;
                m_lMoved = false;
                m_calcCenter = true;
                // Shift counts only when it is the only modifier held, and only when the control
                // sits in a form.
                bool shiftPressed = (m_workbench.ParentForm == null) ? false : Control.ModifierKeys == Keys.Shift;
                m_hitResult = paper.HitObjects(m_downPoint, m_workbench);
                // HitObjects returns 1 for an object and 0 for empty space. Any other value is
                // used as it stands, as a tracker of the current selection.
                if (m_hitResult == 1)
                {
                    m_selectResult = paper.SelectObjects(m_downPoint, m_workbench, shiftPressed);
                    m_hitResult = (int)Tracker.Translation;
                }
                else if (m_hitResult == 0 && !shiftPressed)
                {
                    // On empty space with Shift held, the current selection is kept.
                    paper.ClearSelectedObjects();
                }
                m_workbench.Invalidate(false);
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                IPaper paper = m_workbench.Paper;
                m_lMoved = true;
                if (m_hitResult == 0)
                {
                    // The old band is drawn again to take it off, then the new one.
                    DrawSelectRect(m_downPoint, m_lastPoint);
                    // The frame is drawn in screen coordinates over the control, not by the page's
                    // own rendering.
                    DrawSelectRect(m_downPoint, argEvent.Location);
                }
                else if (m_hitResult == (int)Tracker.Translation)
                {
                    // The offset runs from the previous move, so the objects follow the pointer.
                    paper.Translate(m_lastPoint, argEvent.Location, m_workbench);
                    m_translated = true;
                }
                else if (m_hitResult == (int)Tracker.Rotation)
                {
                    paper.Rotate(m_lastPoint, argEvent.Location, m_calcCenter, m_workbench);
                    m_calcCenter = false;
                }
                else
                {
                    // The scale trackers follow the order of the anchors.
                    paper.Scale((ScaleAnchor)(m_hitResult - (int)Tracker.ScaleTopLeft), m_lastPoint, argEvent.Location, m_workbench);
                }
                m_lastPoint = argEvent.Location;
                m_workbench.Invalidate(false);
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                // A press and release with no move in between leaves the selection as the press
                // set it.
                if (m_hitResult == 0 && m_lMoved)
                {
                    DrawSelectRect(m_downPoint, m_lastPoint);
                    // The rectangle runs from the press to the release point and is normalised, so
                    // dragging up or to the left works too.
                    m_selectResult = m_workbench.Paper.SelectObjects(GetNormalRect(m_downPoint, argEvent.Location), m_workbench);
                }
                m_translated = false;
                m_lMoved = false;
                m_workbench.Invalidate();
                // Focus returns to the board after each left release in select mode.
                m_workbench.Focus();
            }
            #endregion
            #region mouse event
            public override void OnRMouseDown(MouseEventArgs argEvent)
            {
                // Unlike the left button, a right press on a selected object keeps the whole
                // selection, so a context action applies to all of it.
                m_downPoint = argEvent.Location;
                m_lastPoint = m_downPoint;
                m_hitResult = m_workbench.Paper.HitObjects(argEvent.Location, m_workbench);
                if (m_hitResult == 1)
                {
                    // Shift is ignored for the right button.
                    m_selectResult = m_workbench.Paper.SelectObjects(argEvent.Location, m_workbench, false);
                }
                else if (m_hitResult == 0)
                {
                    m_workbench.Paper.ClearSelectedObjects();
                }
                m_workbench.Invalidate(false);
            }
            private void MoveToFirstClick(object sender, EventArgs e)
            {
                m_workbench.MoveToFront();
                // The submenu is emptied after each action. The next OnMouseMove with a selection
                // rebuilds it.
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveFrontClick(object sender, EventArgs e)
            {
                ((ILayer)m_workbench.Paper).MoveFront();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveBackClick(object sender, EventArgs e)
            {
                ((ILayer)m_workbench.Paper).MoveBack();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveToLastClick(object sender, EventArgs e)
            {
                m_workbench.MoveToBack();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveToBottomLayerClick(object sender, EventArgs e)
            {
                ((ILayer)m_workbench.Paper).MoveToBottomLayer();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveToMiddleLayerClick(object sender, EventArgs e)
            {
                ((ILayer)m_workbench.Paper).MoveToMiddleLayer();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void MoveToTopLayerClick(object sender, EventArgs e)
            {
                ((ILayer)m_workbench.Paper).MoveToTopLayer();
                m_workbench.arrangeMenuItem.DropDownItems.Clear();
                m_workbench.Invalidate();
            }
            private void GroupClick(object sender, EventArgs e)
            {
                m_workbench.Paper.GroupObjects();
                m_workbench.Invalidate();
            }
            private void UngroupClick(object sender, EventArgs e)
            {
                m_workbench.Paper.UngroupObjects();
                m_workbench.Invalidate();
            }
            /// <summary>
            /// Replaces the picture selected alone with one from a file, in its place and size.
            /// </summary>
            private void AddImageClick(object sender, EventArgs e)
            {
                Model.Paper paper = m_workbench.Paper as Model.Paper;
                // Without a Model.Paper, or without a picture selected alone, nothing happens.
                IObject2D selectedObj = paper == null ? null : paper.GetInsertImageObject2D();
                if (selectedObj == null) return;
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "图像文件(*.bmp,*.jpg,*gif,*.tiff,*.png)|*.bmp;*.jpg;*gif;*.tiff;*.png";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Image temp;
                    // The picture is copied into a new Bitmap and the loaded image is disposed, so
                    // the file is not held open.
                    using (Image loaded = Image.FromFile(dlg.FileName))
                    {
                        temp = new Bitmap(loaded);
                    }
                    // The old picture's delete is the one undo step of the replacement.
                    Entity.Bean.ImageData data = paper.GetObjectImageData(selectedObj);
                    paper.DeleteObjects();
                    // The new picture goes to the layer of the object it replaces.
                    paper.SetImage(dlg.FileName, temp.Size, temp, data, selectedObj.OwnerLayer, false);
                    m_workbench.Invalidate();
                }
            }

            private void DeleteClick(object sender, EventArgs e)
            {
                m_workbench.Paper.DeleteObjects();
                m_workbench.Invalidate();
            }
            private void PasteImageFromClipboardClick(object sender, EventArgs e)
            {
                // The picture's top-left goes where the menu was opened.
                Image image = Clipboard.GetImage();
                if (image != null)
                {
                    // m_downPoint comes from the last left or right press in select mode, in view
                    // coordinates.
                    m_workbench.Paper.NewObject(ObjectType.Image, m_downPoint, m_workbench, null, image.Size, image);
                    m_workbench.Invalidate();
                }
            }
            private void CopyClick(object sender, EventArgs e)
            {
                m_workbench.CopyObject();
            }
            private void CutClick(object sender, EventArgs e)
            {
                // Unlike the other menu actions, cut does not repaint the board here.
                m_workbench.Paper.CutObjects();
            }
            private void PasteClick(object sender, EventArgs e)
            {
                m_workbench.PastObject();
            }
            public override void OnRMouseMove(MouseEventArgs argEvent)
            {
            }
            public override void OnRMouseUp(MouseEventArgs argEvent)
            {
            }
            #endregion

            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                // The arrange submenu is rebuilt on every hover move while something is selected
                // and the control has a parent form.
                if (m_workbench.Paper.GetSelectedObjectInfo().Length >= 1 && m_workbench.ParentForm != null)
                {
                    ToolStripMenuItem moveToFirstMenuItem = new ToolStripMenuItem("置顶");
                    // Hovering runs the action just as a click does, so resting the pointer on an
                    // item applies it.
                    moveToFirstMenuItem.MouseHover += new EventHandler(MoveToFirstClick);
                    moveToFirstMenuItem.Click += new EventHandler(MoveToFirstClick);

                    ToolStripMenuItem moveToPrevMenuItem = new ToolStripMenuItem("上移一层");
                    moveToPrevMenuItem.MouseHover += new EventHandler(MoveFrontClick);
                    moveToPrevMenuItem.Click += new EventHandler(MoveFrontClick);

                    ToolStripMenuItem moveToNextMenuItem = new ToolStripMenuItem("下移一层");
                    moveToNextMenuItem.MouseHover += new EventHandler(MoveBackClick);
                    moveToNextMenuItem.Click += new EventHandler(MoveBackClick);

                    ToolStripMenuItem moveToLastMenuItem = new ToolStripMenuItem("置底");
                    moveToLastMenuItem.MouseHover += new EventHandler(MoveToLastClick);
                    moveToLastMenuItem.Click += new EventHandler(MoveToLastClick);

                    ToolStripMenuItem moveToBottomLayerMenuItem = new ToolStripMenuItem("置为底层");
                    moveToBottomLayerMenuItem.MouseHover += new EventHandler(MoveToBottomLayerClick);
                    moveToBottomLayerMenuItem.Click += new EventHandler(MoveToBottomLayerClick);

                    ToolStripMenuItem moveToMiddleLayerMenuItem = new ToolStripMenuItem("置为中间层");
                    moveToMiddleLayerMenuItem.MouseHover += new EventHandler(MoveToMiddleLayerClick);
                    moveToMiddleLayerMenuItem.Click += new EventHandler(MoveToMiddleLayerClick);

                    ToolStripMenuItem moveToTopLayerMenuItem = new ToolStripMenuItem("置为顶层");
                    moveToTopLayerMenuItem.MouseHover += new EventHandler(MoveToTopLayerClick);
                    moveToTopLayerMenuItem.Click += new EventHandler(MoveToTopLayerClick);

                    ToolStripMenuItem arrangeMenuItem = m_workbench.arrangeMenuItem;

                    // Old items are removed before the new set is added, so the submenu never
                    // holds two sets.
                    arrangeMenuItem.DropDownItems.Clear();

                    arrangeMenuItem.DropDownItems.Add(moveToFirstMenuItem);
                    arrangeMenuItem.DropDownItems.Add(moveToPrevMenuItem);
                    arrangeMenuItem.DropDownItems.Add(moveToNextMenuItem);
                    arrangeMenuItem.DropDownItems.Add(moveToLastMenuItem);
                    arrangeMenuItem.DropDownItems.Add("-");
                    arrangeMenuItem.DropDownItems.Add(moveToBottomLayerMenuItem);
                    arrangeMenuItem.DropDownItems.Add(moveToMiddleLayerMenuItem);
                    arrangeMenuItem.DropDownItems.Add(moveToTopLayerMenuItem);
                }
            }
            /// <summary>
            /// 绘制选择框: a dotted frame drawn reversibly, so drawing it twice takes it off.
            /// </summary>
            private Win32.RECT DrawSelectRect(Point argStart, Point argEnd)
            {
                Win32.RECT frm;
                frm.Left = Math.Min(argStart.X, argEnd.X);
                frm.Top = Math.Min(argStart.Y, argEnd.Y);
                frm.Right = Math.Max(argStart.X, argEnd.X);
                frm.Bottom = Math.Max(argStart.Y, argEnd.Y);
                // DrawReversibleFrame takes screen coordinates, which RectangleToScreen supplies.
                ControlPaint.DrawReversibleFrame(m_workbench.RectangleToScreen(GetNormalRect(argStart, argEnd)), Color.Black, FrameStyle.Dashed);
                return frm;
            }
            private Rectangle GetNormalRect(Point argPoint1, Point argPoint2)
            {
                // Example: (50, 80) and (10, 20) give a rectangle at (10, 20) sized 40 by 60.
                return new Rectangle(Math.Min(argPoint1.X, argPoint2.X), Math.Min(argPoint1.Y, argPoint2.Y),
                    Math.Abs(argPoint1.X - argPoint2.X), Math.Abs(argPoint1.Y - argPoint2.Y));
            }
        }
        /// <summary>
        /// 绘画笔
        /// </summary>
        private class EventHandlerDrawPen : EventHandlerBase
        {
            bool m_mousedownflag;
            private TransparentWorkbench m_workbench;
            public EventHandlerDrawPen(TransparentWorkbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }
            Point m_downPoint;
            Point m_lastPoint;
            PointF[] pts;
            int ctr = 0;
            DashStyle dashStyle;
            int pointCount = 0;
            #region mouse event
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                // A new stroke drops the recorder's tail from its Index on.
                RecorderPlayer recplayer = m_workbench.m_recplayer;
                if (recplayer != null)
                {
                    int count = recplayer.Count;
                    // Example: with Count 10 and Index 6, four removals at index 6 leave six
                    // nodes.
                    for (int i = recplayer.Index; i < count; i++)
                    {
                        recplayer.RemoveAt(recplayer.Index);
                    }
                }
                // Guards the move and release below, so input from a press made in another mode is
                // ignored.
                m_mousedownflag = true;
                Record(argEvent.Location);
                m_lastPoint = m_downPoint = argEvent.Location;
                // Mouse strokes never pass an ink point, so they use the constant pen width.
                m_workbench.BeginStroke(argEvent.Location, null);
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                // Moves without a press in this mode, for example after switching mode mid-drag,
                // add nothing.
                if (m_mousedownflag)
                {
                    Record(argEvent.Location);
                    // The page draws the new segment and repaints the view.
                    m_workbench.Paper.ModifyNewObject(argEvent.Location, m_workbench);
                    m_lastPoint = argEvent.Location;
                }
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                if (!m_mousedownflag)
                {
                    return;
                }
                m_workbench.m_sx = argEvent.Location.X;
                m_workbench.m_sy = argEvent.Location.Y;
                m_mousedownflag = false;
                // The release point is recorded first and then ends the stroke, so it is the
                // stroke's last point in both.
                Record(argEvent.Location);
                m_workbench.Paper.EndNewObject(argEvent.Location, m_workbench);
                m_workbench.Invalidate(false);
            }

            /// <summary>
            /// Records a point with its page on the recorder, if one is set and mouse triggering
            /// is on; Index follows the end.
            /// </summary>
            private void Record(Point argPoint)
            {
                RecorderPlayer recplayer = m_workbench.m_recplayer;
                if (recplayer != null && m_workbench.MouseTriggerFlag)
                {
                    RecordDrawingNode rdn1 = new RecordDrawingNode();
                    rdn1.Point = argPoint;
                    // Each node carries the page it was drawn on.
                    rdn1.ParameterArray.Add(m_workbench.Paper);
                    recplayer.Add(rdn1);
                    // Index stays at the end, so the next press cuts nothing unless Index has been
                    // moved back.
                    recplayer.Index = recplayer.Count;
                }
            }
            #endregion
            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                // The velocity origin follows the pointer only while no button is held.
                if (!m_mousedownflag)
                {
                    m_workbench.m_sx = argEvent.Location.X;
                    m_workbench.m_sy = argEvent.Location.Y;
                }
            }
        }
        /// <summary>
        /// 画橡皮擦
        /// </summary>
        private class EventHandlerDrawEraser : EventHandlerBase
        {
            private TransparentWorkbench m_workbench;
            public EventHandlerDrawEraser(TransparentWorkbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }
            Point m_downPoint;
            Point m_lastPoint;
            PointF[] pts;
            /// <summary>
            /// -1 means no stroke is in progress. A press sets it to 0, and each move adds one.
            /// </summary>
            int ctr = -1;
            DashStyle dashStyle;
            int pointCount = 0;
            #region mouse event
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                m_lastPoint = m_downPoint = argEvent.Location;
                ctr = 0;
                m_workbench.BeginStroke(argEvent.Location, null);
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                // Ignores moves that were not preceded by a press in eraser mode.
                if (ctr < 0)
                {
                    return;
                }
                m_workbench.Paper.ModifyNewObject(argEvent.Location, m_workbench);
                m_lastPoint = argEvent.Location;
                ctr++;
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                if (ctr < 0)
                {
                    return;
                }
                // The end point is erased before the eraser stroke closes.
                m_workbench.Paper.EndNewObject(argEvent.Location, m_workbench);
                ctr = -1;
                m_workbench.Invalidate(false);
            }
            #endregion
        }
        /// <summary>
        /// 插入图片
        /// </summary>
        private class EventHandlerDrawImage : EventHandlerBase
        {
            /// <summary>
            /// Draw Image.
            /// </summary>
            /// <param name="argWorkbench">arg.</param>
            public EventHandlerDrawImage(TransparentWorkbench argWorkbench)
            {
            }
            #region mouse event
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
            }
        
            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
            }
            #endregion
        }
        /// <summary>
        /// 画箭头
        /// </summary>
        private class EventHandlerDrawArrow : EventHandlerBase
        {
            private TransparentWorkbench m_workbench;
            /// <summary>
            /// Draw Arrow
            /// </summary>
            /// <param name="argWorkbench">arg.</param>
            public EventHandlerDrawArrow(TransparentWorkbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }

            #region mouse event
            bool m_drawing;
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                // The arrow runs from the press to the pointer, in the pen colour and width.
                m_workbench.Paper.ClearSelectedObjects();
                m_workbench.Paper.BeginNewObject(ObjectType.Arrow, argEvent.Location, m_workbench,
                    m_workbench.PenColor, m_workbench.PenWidth, DashStyle.Solid);
                m_drawing = true;
                m_workbench.Invalidate(false);
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                if (m_drawing) m_workbench.Paper.ModifyNewObject(argEvent.Location, m_workbench);
            }
            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                // A release without a press in arrow mode ends nothing.
                if (!m_drawing) return;
                // On release the arrow becomes an object of the page.
                m_workbench.Paper.EndNewObject(argEvent.Location, m_workbench);
                m_drawing = false;
                m_workbench.Invalidate(false);
            }
            #endregion
        }

        private class EventHandlerSmartTag : EventHandlerBase
        {
            private TransparentWorkbench m_workbench;
            Point m_lastPoint;
            int m_selectResult;
            List<Layer> m_findLayers;
            /// <summary>
            /// Handle smart tag operations.
            /// </summary>
            /// <param name="argWorkbench">arg.</param>
            public EventHandlerSmartTag(TransparentWorkbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }
            public override void OnLMouseClick(MouseEventArgs argEvent)
            {
                // The unqualified name calls this class's private method, not the workbench event
                // of the same name. The event is raised only when objects are found.
                MouseClickFindObject2DFinished(m_workbench.Paper.FindObjects(argEvent.Location, m_workbench), argEvent.Location);
            }
            #region mouse event
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
            }
            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
            }
            public override void OnRMouseDown(MouseEventArgs argEvent)
            {
            }
            public override void OnRMouseMove(MouseEventArgs argEvent)
            {
            }            
            public override void OnRMouseUp(MouseEventArgs argEvent)
            {
            }
            #endregion
            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                // Only a changed position runs FindObjects, so repeated moves at one point raise
                // nothing new.
                if (argEvent.Location != m_lastPoint)
                {
                    m_lastPoint = argEvent.Location;
                    MouseMoveFindObject2DFinished(m_workbench.Paper.FindObjects(argEvent.Location, m_workbench), argEvent.Location);
                }
            }
            private void OnMouseMoveFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
                // Raised with the workbench, not this handler, as sender.
                if (m_workbench.MouseMoveFindObject2DFinished != null)
                    m_workbench.MouseMoveFindObject2DFinished(m_workbench, e);
            }
            /// <summary>
            /// Raises the workbench's event when objects lie under the point.
            /// </summary>
            private void MouseMoveFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
                if (object2Ds != null && object2Ds.Count > 0)
                    OnMouseMoveFindObject2DFinished(new FindObject2DFinishedEventArgs(object2Ds, location));
            }
            private void OnMouseClickFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
                if (m_workbench.MouseClickFindObject2DFinished != null)
                    m_workbench.MouseClickFindObject2DFinished(m_workbench, e);
            }
            private void MouseClickFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
                if (object2Ds != null && object2Ds.Count > 0)
                    OnMouseClickFindObject2DFinished(new FindObject2DFinishedEventArgs(object2Ds, location));
            }
        }

        /// <summary>
        /// The IController methods split each mouse event by button and call the matching member
        /// here on the current mode's handler.
        /// </summary>
        private interface IEventHandler
        {
            void OnLMouseDown(MouseEventArgs argEvent);
            void OnLMouseMove(MouseEventArgs argEvent);
            void OnLMouseUp(MouseEventArgs argEvent);
            void OnRMouseDown(MouseEventArgs argEvent);
            void OnRMouseMove(MouseEventArgs argEvent);
            void OnRMouseUp(MouseEventArgs argEvent);
            void OnMouseMove(MouseEventArgs argEvent);
            void OnLMouseClick(MouseEventArgs argEvent);
            void OnRMouseClick(MouseEventArgs argEvent);
            void OnLDblMouseClick(MouseEventArgs argEvent);
            void OnRDblMouseClick(MouseEventArgs argEvent);
            /// <summary>
            /// Called while the context menu opens, after the board has set e.Cancel.
            /// </summary>
            void OnContextMenuOpening(object sender, CancelEventArgs e);
        }

        #endregion

        static bool tempTest = true;
        private int colorIndex = 0;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip m_contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arrangeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ungroupMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addImageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteImageFromClipboardMenuItem;
    }
}
