/*
 * Turns mouse, Anoto pen and Wacom pen input into drawing objects on the active layer of an
 * attached IPaper, using a PictureBox as the surface. Mouse events are split by button, and the
 * IController methods broadcast them to every handler in m_eventHandlers; private nested handler
 * classes keep the per-gesture state for the select, freehand pen, eraser, arrow and smart-tag
 * modes. Pen devices come in through the IAnotoPenController and IWacomPenController methods. Each
 * keeps its own down flag, first-point flag and point buffer, converts device units to client
 * pixels and, for Wacom, builds the stored stroke on pen-up. ScaleBoard always replaces the
 * forward and inverse scale matrices together. Helper methods derive stroke widths from velocity
 * and pressure, within the bounds set by setMaxStrokeWidth and setMinStrokeWidth.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using BlackBoardControl.Controller;
using BlackBoardControl.Event;
using BlackBoardControl.Model;
using BlackBoardControl.Model.Object;
using BlackBoardControl.View;
using DSkin.Forms;
using RecordDrawing;

namespace BlackBoardControl
{
    public partial class Workbench : PictureBox, IView, IScaling, IController, IAnotoPenController, IWacomPenController
    {
        private IPaper m_paper;
        private ControllerMode m_controllerMode;
        private PenWidthMode m_penWidthMode;
        private Color m_penColor;
        private float m_penWidth;
        private PenWidth m_penWidthObject;
        private float m_eraserWidth;
        private bool m_ctrlPressed;
        private Matrix m_scaleMatrix;
        private Matrix m_scaleMatrixRev;
        /// <summary>
        /// Raised by IController.OnMouseUp for a left release, after every handler has run. It
        /// carries the release point converted to paper coordinates by
        /// QuarkDrawingShape.ToPaperPoint, so subscribers see the paper after the active mode has
        /// finished its own release work.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event LMouseUpTranslatedEventHandler LMouseUpTranslated;
        private Point m_LMouseLastPoint;
        /// <summary>
        /// Mode handlers that each mouse event is broadcast to, in array order. The constructor
        /// fills the array through AddEventHandlers, and the broadcast loops expect it to be
        /// non-null.
        /// </summary>
        private IEventHandler[] m_eventHandlers;
        private object m_newObjectLock;
        /// <summary>
        /// Recorder shared with EventHandlerDrawPen, which trims and appends to it on each press.
        /// It is set only through the write-only RecPlayer. A left press in pen mode reads its
        /// Count unconditionally, so it must be assigned before the pen handler receives input.
        /// </summary>
        private RecordDrawing.RecorderPlayer m_recplayer;
        private bool m_mousedownflag;
        /// <summary>
        /// Client position of the mouse while no pen stroke is in progress. EventHandlerDrawPen
        /// updates it on moves with no stroke active and at release, and uses it as the start point
        /// of its velocity estimate.
        /// </summary>
        private float m_sx;
        private float m_sy;
        private bool m_recordflag;
        private bool m_mousetriggerflag;
        private bool m_painttriggerflag;
        private bool m_ocrFlag;
        public event EventHandler<FindObject2DFinishedEventArgs> MouseMoveFindObject2DFinished;
        public event EventHandler<FindObject2DFinishedEventArgs> MouseClickFindObject2DFinished;
        private Button m_debugcontainer;
        private System.ComponentModel.IContainer components;
        public Button DebugContainer
        {
            get { return m_debugcontainer; }
            set { m_debugcontainer = value; }
        }

        /// <summary>
        /// Order matters. InitializeComponent subscribes the control events, AddEventHandlers then
        /// fills m_eventHandlers, and BuildScaleMatrixes prepares the matrix pair, so both exist
        /// before the control is shown and starts receiving messages.
        /// </summary>
        public Workbench()
        {
            InitializeComponent();
            AddEventHandlers();
            BuildScaleMatrixes();
        }


        /// <summary>
        /// Gives each mode handler a chance to act before the context menu opens. Every handler
        /// runs, so one handler can set e.Cancel and a later one can still reset it.
        /// </summary>
        private void m_contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            foreach (IEventHandler handler in m_eventHandlers)
            {
                handler.OnContextMenuOpening(sender, e);
            }
        }



        public IPaper Paper
        {
            get { return m_paper; }
            set { m_paper = value; }
        }

        #region IView 成员

        /// <summary>
        /// Explicit implementation: callers holding an IView get IntPtr.Zero. Code that uses the
        /// Workbench type directly, such as DrawSelectRect, still gets the real window handle from
        /// Control.
        /// </summary>
        IntPtr IView.Handle
        {
            get { return IntPtr.Zero; }
        }

        /// <summary>
        /// Explicit and empty, so an Invalidate made through the IView interface repaints nothing.
        /// Repaint requests inside this class call the Control method directly.
        /// </summary>
        void IView.Invalidate()
        {

        }



        /// <summary>
        /// Always true, so Dispose always disposes the attached paper.
        /// </summary>
        public bool Modifiable
        {
            get { return true; }
        }

        /// <summary>
        /// Write-only: inside this class the recorder is read back only through m_recplayer in the
        /// pen handler.
        /// </summary>
        public RecordDrawing.RecorderPlayer RecPlayer
        {
            set
            {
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


        /// <summary>
        /// When true, EventHandlerDrawPen appends a RecordDrawingNode holding the point and the
        /// paper on every press, move and release, and moves the recorder Index past it.
        /// </summary>
        public bool MouseTriggerFlag
        {
            get
            {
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
                return m_mousedownflag;
            }
        }


        #endregion

        #region IScaling 成员


        /// <summary>
        /// Clones the incoming matrix twice so the caller keeps ownership of its own instance; the
        /// second clone is inverted in place to give the client-to-paper direction. Both fields are
        /// replaced as a pair, so they stay mutually inverse.
        /// </summary>
        public Matrix ScaleBoard
        {
            set
            {
                m_scaleMatrix = value.Clone();
                m_scaleMatrixRev = value.Clone();
                m_scaleMatrixRev.Invert();
            }
        }

        Matrix IScaling.ScaleMatrix
        {
            get { return m_scaleMatrix; }
        }

        Matrix IScaling.ScaleMatrixRev
        {
            get { return m_scaleMatrixRev; }
        }
        #endregion

        #region IController 成员
        public ControllerMode Mode
        {
            get { return m_controllerMode; }
            set { m_controllerMode = value; }
        }

        public PenWidthMode PenWidthMode
        {
            get { return m_penWidthMode; }
            set { m_penWidthMode = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color PenColor
        {
            get { return m_penColor; }
            set { m_penColor = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public float PenWidth
        {
            get { return m_penWidth; }
            set { m_penWidth = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PenWidth PenWidthObject
        {
            get { return m_penWidthObject; }
            set { m_penWidthObject = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        public float EraserWidth
        {
            get { return m_eraserWidth; }
            set { m_eraserWidth = value; }
        }

        public bool CtrlPressed
        {
            get { return m_ctrlPressed; }
            set { m_ctrlPressed = value; }
        }


        #endregion

        #region IController

        /// <summary>
        /// Top-level control cast to Form. It is null while the workbench is not hosted in a form;
        /// several handlers then treat Shift as released and skip building the arrange menu.
        /// </summary>
        private Form ParentForm
        {
            get { return (Form)this.TopLevelControl; }
        }

        /// <summary>
        /// False by default, which turns every Cursor assignment in this class into a no-op until a
        /// caller enables it.
        /// </summary>
        private bool m_allowChangeCusor = false;
        public bool AllowChangeCusor
        {
            get { return m_allowChangeCusor; }
            set { m_allowChangeCusor = value; }
        }

        /// <summary>
        /// The setter is filtered by AllowChangeCusor and the getter always reports the base
        /// cursor, so a rejected assignment leaves the previous cursor in place.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                if (AllowChangeCusor) base.Cursor = value;
            }
        }


        #region IController 成员

        /// <summary>
        /// Broadcasts a press to every handler, choosing OnLMouseDown or OnRMouseDown by button.
        /// Middle and extra buttons reach no handler.
        /// </summary>
        void IController.OnMouseDown(MouseEventArgs argEvent)
        {
            if (argEvent.Button == MouseButtons.Left)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnLMouseDown(argEvent);
                }
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnRMouseDown(argEvent);
                }
            }
        }

        /// <summary>
        /// Every handler first receives the button-agnostic OnMouseMove, then the left or right
        /// variant if that button is held. For EventHandlerDrawPen the first call only records the
        /// cursor when no stroke is in progress, and the second one draws.
        /// </summary>
        void IController.OnMouseMove(MouseEventArgs argEvent)
        {
            foreach (IEventHandler handler in m_eventHandlers)
            {
                handler.OnMouseMove(argEvent);
            }

            if (argEvent.Button == MouseButtons.Left)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnLMouseMove(argEvent);
                }
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnRMouseMove(argEvent);
                }
            }
        }

        /// <summary>
        /// Handlers run before LMouseUpTranslated is raised, so a new pen stroke added by the
        /// release handler is already on the layer when subscribers are called.
        /// </summary>
        void IController.OnMouseUp(MouseEventArgs argEvent)
        {
            if (argEvent.Button == MouseButtons.Left)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnLMouseUp(argEvent);
                }

                if (LMouseUpTranslated != null)
                    LMouseUpTranslated(this,
                                       new LMouseUpTranslatedEventArgs(
                                           QuarkDrawingShape.ToPaperPoint(
                                               argEvent.Location,
                                               (IView) this)));
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnRMouseUp(argEvent);
                }
            }

        }

        /// <summary>
        /// Same left/right split as the press and release broadcasts; clicks and double clicks with
        /// other buttons are dropped.
        /// </summary>
        void IController.OnMouseClick(MouseEventArgs argEvent)
        {
            if (argEvent.Button == MouseButtons.Left)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnLMouseClick(argEvent);
                }
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnRMouseClick(argEvent);
                }
            }
        }

        void IController.OnDoubleMouseClick(MouseEventArgs argEvent)
        {
            if (argEvent.Button == MouseButtons.Left)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnLDblMouseClick(argEvent);
                }
            }
            else if (argEvent.Button == MouseButtons.Right)
            {
                foreach (IEventHandler handler in m_eventHandlers)
                {
                    handler.OnRDblMouseClick(argEvent);
                }
            }
        }
        #endregion


        #endregion


        #region IAnotoPenController Members
        /// <summary>
        /// Anoto stroke state. The down flag gates drawing; the first-point flag marks that the
        /// next accepted coordinate only fixes the stroke origin. m_anotoPenPts with m_anotoPenCtr
        /// is the point buffer handed by reference to the drawing routines. OnPenDown resets all of
        /// them.
        /// </summary>
        private bool m_anotoPenDownFlag = false;
        private float m_anotoPenSx = 0;
        private float m_anotoPenSy = 0;
        private bool m_anotoPenIsFirstPoint;
        private Point m_anotoPenDownPoint;
        private Point m_anotoPenLastPoint;
        private PointF[] m_anotoPenPts;
        /// <summary>
        /// -1 marks an empty buffer, the same value DrawBezier writes when a stroke has ended.
        /// </summary>
        private int m_anotoPenCtr = -1;
        private System.Drawing.Drawing2D.DashStyle m_anotoPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        /// <summary>
        /// Buffer length of 12 slots, used when OnPenDown allocates m_anotoPenPts.
        /// </summary>
        private int m_anotoPenPointCount = 4 + 8;

        /// <summary>
        /// Starts an Anoto stroke. With an invalid colour it only zeroes both points and returns,
        /// leaving the down flag false, so the coordinates that follow are tracked but not drawn.
        /// </summary>
        void IAnotoPenController.OnPenDown(string deviceSerial, ulong time, byte penDownSeqNbr, bool isValidColor, byte r, byte g, byte b, bool isSpcdGenerated)
        {
            // 现在获取 Anoto 笔颜色功能还不灵光, 用 Anoto 笔颜色陷阱先防着点吧.
            if (!isValidColor)
            {
                m_anotoPenLastPoint = m_anotoPenDownPoint = new Point(0, 0);
                return;
            }

            // Takes focus, then discards any buffer left from a previous stroke and marks the next
            // accepted coordinate as the origin.
            this.Focus();
            m_anotoPenDownPoint = new Point();
            m_anotoPenLastPoint = new Point();
            m_anotoPenIsFirstPoint = true;
            m_anotoPenPts = new PointF[this.m_anotoPenPointCount];
            m_anotoPenCtr = -1;

            // A pen-generated eraser press starts erasing with the pen's reported RGB. The start
            // point passed is m_anotoPenLastPoint, which the lines above have just reset to (0,
            // 0).
            if (isSpcdGenerated && this.m_controllerMode == ControllerMode.DrawEraser)
            {
                this.OnEraserStart(Color.FromArgb(r, g, b), m_anotoPenLastPoint);
            }

            m_anotoPenDownFlag = true;
        }

        /// <summary>
        /// Handles one Anoto sample. While the pen is up, the point only becomes both the down
        /// point and the last point. Otherwise, samples that are within 255 units of the previously
        /// kept sample on both axes are dropped. The rest are scaled to client pixels and discarded
        /// when they fall outside the control.
        /// </summary>
        void IAnotoPenController.OnPenNewCoordinate(string deviceSerial, ulong time, string page, int x, int y, byte imgSeqNbr, byte force,
            int pririraBookAuWidth, int pririraBookAuHeight)
        {
            Point pointInAnoto = new Point(x, y);
            if (!m_anotoPenDownFlag)
            {
                m_anotoPenLastPoint = m_anotoPenDownPoint = pointInAnoto;
                return;
            }

            if (IsSameToLastPoint(x, y, pririraBookAuWidth, pririraBookAuHeight))
            {
                return;
            }

            // Index 0 holds x and index 1 holds y, each scaled separately by GetAnotoAuToPixelX
            // and GetAnotoAuToPixelY.
            int[] pos = GetAnotoAuToPixel(x, y, this.Width, this.Height, pririraBookAuWidth, pririraBookAuHeight);
            // Bounds are inclusive, so a point exactly at Width or Height is still accepted.
            if ((pos[0] < 0) || (pos[0] > this.Width)) return;
            if ((pos[1] < 0) || (pos[1] > this.Height)) return;


            Point pointInClient = new Point(pos[0], pos[1]);

            // The first accepted sample after pen down only sets the origin, in raw Anoto units;
            // drawing starts with the second sample.
            if (m_anotoPenIsFirstPoint)
            {
                m_anotoPenIsFirstPoint = false;
                m_anotoPenDownPoint = pointInAnoto;
            }
            else
            {
                if (m_controllerMode == ControllerMode.DrawPen)
                {
                    // The image sequence number is passed in the argument slot that the Wacom path
                    // fills with the sample's pressure level.
                    OnDrawPenNewCoordinate(m_anotoPenDownPoint, pointInAnoto, pointInClient, m_anotoPenPts,
                        Convert.ToInt32(imgSeqNbr), ref m_anotoPenSx, ref m_anotoPenSy,
                        ref m_anotoPenCtr, ref m_anotoPenDashStyle);
                }
                else if (m_controllerMode == ControllerMode.DrawEraser)
                {
                    OnDrawEraserNewCoordinate(m_anotoPenDownPoint, pointInAnoto, pointInClient, ref m_anotoPenPts,
                        ref m_anotoPenCtr, ref m_anotoPenDashStyle);
                }
            }

            // Only samples that pass every filter become the last point.
            m_anotoPenLastPoint = pointInAnoto;
        }

        /// <summary>
        /// Ends the stroke by clearing the down flag and restoring the last point to the down
        /// point; no object is created here, unlike the Wacom pen-up path.
        /// </summary>
        void IAnotoPenController.OnPenUp(string deviceSerial, ulong time, byte penDownSeqNbr, bool isSpcdGenerated, bool isDraw)
        {
            m_anotoPenLastPoint = m_anotoPenDownPoint;
            m_anotoPenDownFlag = false;
        }
        #endregion

        #region IWacomPenController Members
        /// <summary>
        /// Wacom stroke state mirrors the Anoto block, with an extra InkPoint buffer that keeps
        /// pressure and time per point for variable-width strokes.
        /// </summary>
        private bool m_wacomPenDownFlag = false;
        private int m_wacomPenSx = 0;
        private int m_wacomPenSy = 0;
        private bool m_wacomPenIsFirstPoint;
        /// <summary>
        /// Public static fields rather than constants, so any code can change these shared values
        /// at run time. SHAPE_PRESSURE_NONE is the level computeStrokeWidthForPressure starts from
        /// before bucketing.
        /// </summary>
        public static string SHAPE_DEVICE_ID_MOUSE = "MOUSE";
        public static string SHAPE_DEVICE_ID_WACOM = "WACOM";
        public static int SHAPE_PRESSURE_NONE = 0;
        private Point m_wacomPenDownPoint;
        private Point m_wacomPenLastPoint;
        private PointF[] m_wacomPenPts;
        private int m_wacomPenCtr = -1;
        private System.Drawing.Drawing2D.DashStyle m_wacomPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        private int m_wacomPenPointCount = 4 + 8;
        private InkPoint m_wacomPenDownInkPoint;
        private InkPoint m_wacomPenLastInkPoint;
        private InkPoint[] m_wacomPenInkPts;
        private int m_wacomPenInkCtr = -1;
        private int m_wacomPenInkPointCount = 4 + 8;
        public static bool SHAPE_UP_POINT_TRUE = true;
        public static bool SHAPE_UP_POINT_FALSE = false;

        /// <summary>
        /// Handles one Wacom sample. GetWacomLeftTopOriginalPoint turns the raw point into a
        /// device-side point (slots 0 and 1) and a top-left-origin point (slots 2 and 3) for the
        /// paper template's rotation. While the pen is up, only the top-left-origin point is kept.
        /// </summary>
        void IWacomPenController.OnPenNewCoordinate(InkPoint point)
        {
            int[] pos = GetWacomLeftTopOriginalPoint((int)point.X, (int)point.Y, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
              this.Paper.Template.ArTag.Degree);
            // Example at 90 degrees with a book height of 1000 units: raw (100, 40) gives slots
            // (960, 0, 0, 100), so pointInWacom is (960, 0) and pointInOriginal is (0, 100).
            Point pointInWacom = new Point(pos[0], pos[1]);
            Point pointInOriginal = new Point(pos[2], pos[3]);
            if (!m_wacomPenDownFlag)
            {
                m_wacomPenLastPoint = m_wacomPenDownPoint = pointInOriginal;
                return;
            }

            // The bounds test compares the device-side slots with the control size, inclusive at
            // Width and Height.
            if ((pos[0] < 0) || (pos[0] > this.Width)) return;
            if ((pos[1] < 0) || (pos[1] > this.Height)) return;

            if (m_wacomPenIsFirstPoint)
            {
                m_wacomPenIsFirstPoint = false;
                m_wacomPenDownPoint = pointInOriginal;
            }
            else
            {
                if (m_controllerMode == ControllerMode.DrawPen)
                {
                    // Template tag ID 0 selects the constant-width stroke; any other ID selects
                    // the pressure-driven variable-width stroke.
                    if (this.Paper.Template.ArTag.ID == 0)
                    {
                        OnWacomPenConstWidthNewCoordinate(point);
                    }
                    else
                    {
                        OnWacomPenVariableWidthNewCoordinate(point);
                    }
                }
                else if (m_controllerMode == ControllerMode.DrawEraser)
                {
                    // The eraser receives the device-side point in the argument where the pen
                    // paths pass a client point.
                    OnDrawEraserNewCoordinate(m_wacomPenDownPoint, pointInOriginal, pointInWacom, ref m_wacomPenPts,
                        ref m_wacomPenCtr, ref m_wacomPenDashStyle);
                }
            }

            m_wacomPenLastPoint = pointInOriginal;
        }

        /// <summary>
        /// Constant-width live drawing. It drops samples close to the last kept one, converts the
        /// raw point to client pixels with the template rotation, and forwards the raw point, the
        /// client point and the sample pressure to the shared pen or eraser routine.
        /// </summary>
        private void OnWacomPenConstWidthNewCoordinate(InkPoint point)
        {
            if (m_wacomPenDownFlag == false) return;

            if (IsSameToLastPoint((int)point.X, (int)point.Y, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT))
            {
                return;
            }
            int[] pos = GetWacomToPixel((int)point.X, (int)point.Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                this.Paper.Template.ArTag.Degree);

            Point pointInClient = new Point(pos[0], pos[1]);

            Point pointInOriginal = new Point((int)point.X, (int)point.Y);


            if (m_controllerMode == ControllerMode.DrawEraser)
            {
                OnDrawEraserNewCoordinate(m_wacomPenDownPoint, pointInOriginal, pointInClient, ref m_wacomPenPts,
                    ref m_wacomPenCtr, ref m_wacomPenDashStyle);
            }
            else if (m_controllerMode == ControllerMode.DrawPen)
            {
                if ((pointInClient.X < 0 || pointInClient.X > this.Width) ||
                    (pointInClient.Y < 0 || pointInClient.Y > this.Height))
                {
                    OnDrawPenNewCoordinate(m_wacomPenDownPoint, pointInOriginal, pointInClient, m_wacomPenPts,
                        point.PressureLevel, ref m_wacomPenSx, ref m_wacomPenSy,
                        ref m_wacomPenCtr, ref m_wacomPenDashStyle);
                }
                else
                {
                    OnDrawPenNewCoordinate(m_wacomPenDownPoint, pointInOriginal, pointInClient, m_wacomPenPts,
                        point.PressureLevel, ref m_wacomPenSx, ref m_wacomPenSy,
                        ref m_wacomPenCtr, ref m_wacomPenDashStyle);
                }
            }
        }
        /// <summary>
        /// Variable-width live drawing. It passes m_lastStrokePressure, m_lastWidth, m_lastX and
        /// m_lastY by reference, so width and position carry over between samples. m_lastX and
        /// m_lastY are also the reference point of IsSameToLastPoint, so the drawing call can move
        /// the point that the next proximity test compares against.
        /// </summary>
        private void OnWacomPenVariableWidthNewCoordinate(InkPoint point)
        {
            if (m_wacomPenDownFlag == false) return;
            if (IsSameToLastPoint((int)point.X, (int)point.Y, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT))
            {
                return;
            }
            int[] pos = GetWacomToPixel((int)point.X, (int)point.Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                this.Paper.Template.ArTag.Degree);

            Point pointInClient = new Point(pos[0], pos[1]);

            Point pointInOriginal = new Point((int)point.X, (int)point.Y);

            if (m_controllerMode == ControllerMode.DrawEraser)
            {
                OnDrawEraserNewCoordinate(m_wacomPenDownPoint, pointInOriginal, pointInClient, ref m_wacomPenPts,
                    ref m_wacomPenCtr, ref m_wacomPenDashStyle);
            }
            else if (m_controllerMode == ControllerMode.DrawPen)
            {
                if ((pointInClient.X < 0 || pointInClient.X > this.Width) ||
                    (pointInClient.Y < 0 || pointInClient.Y > this.Height))
                {
                    OnDrawPenNewVariableWidthCoordinate(m_wacomPenDownInkPoint, point, pointInClient, m_wacomPenInkPts,
                        ref m_lastStrokePressure, ref m_lastWidth, ref m_lastX, ref m_lastY,
                        ref m_wacomPenCtr, ref m_wacomPenDashStyle);
                }
                else
                {
                    OnDrawPenNewVariableWidthCoordinate(m_wacomPenDownInkPoint, point, pointInClient, m_wacomPenInkPts,
                        ref m_lastStrokePressure, ref m_lastWidth, ref m_lastX, ref m_lastY,
                        ref m_wacomPenCtr, ref m_wacomPenDashStyle);
                }
            }
        }

        /// <summary>
        /// Finishes a Wacom stroke. It clears the down flag, then builds a stored stroke from the
        /// full point list. A null or empty list ends the stroke without creating anything.
        /// </summary>
        void IWacomPenController.OnPenUp(System.Collections.Generic.List<InkPoint> points)
        {
            m_wacomPenLastPoint = m_wacomPenDownPoint;
            m_wacomPenDownFlag = false;
            if (points != null && points.Count > 0)
            {
                if (this.Paper.Template.ArTag.ID == 0)
                {
                    OnPenConstWidthUp(points);
                }
                else
                {
                    OnPenVariableWidthUp(points);
                }
            }
        }

        /// <summary>
        /// Builds a constant-width stroke from the whole point list. The width is the object's
        /// WidthValue, or PickedWidth when PenWidthMode is Picked. Every point is converted to
        /// client pixels, and the raw and converted first points are passed to PointsToPaper as the
        /// origin pair.
        /// </summary>
        private void OnPenConstWidthUp(System.Collections.Generic.List<InkPoint> points)
        {
            float width = m_penWidthObject.WidthValue;
            if (PenWidthMode == PenWidthMode.Picked)
            {
                width = m_penWidthObject.PickedWidth;
            }

            Point ptLeftOrigin = new Point((int)points[0].X, (int)points[0].Y);

            int[] pos = GetWacomToPixel((int)points[0].X, (int)points[0].Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                this.Paper.Template.ArTag.Degree);

            Point ptLeft = new Point(pos[0], pos[1]);

            int count = points.Count;
            PointF[] pointFs = new PointF[count];
            for (int i = 0; i < count; i++)
            {
                pos = GetWacomToPixel((int)points[i].X, (int)points[i].Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                  this.Paper.Template.ArTag.Degree);
                pointFs[i] = new PointF(pos[0], pos[1]);
            }
            // The stroke is added to the active layer before OnNewShape. The converted points,
            // without a raw origin, are then looked up against existing objects, and handwriting
            // recognition runs only when something is found.
            QuarkDrawingPen pen = new QuarkDrawingPen(m_penColor, width, PointConvertUtils.PointsToPaper(ptLeftOrigin, ptLeft, pointFs));
            this.Paper.ObjectManager.ActiveLayer.VisibleObjects.Add(pen);
            OnNewShape(pen);
            FindObject2DPointResult result = this.Paper.ObjectManager.ActiveLayer.FindObject2D(PointConvertUtils.PointsToPaper(null, ptLeft, pointFs));
            if (result.Object2Ds.Count > 0)
            {
                OnRecognizeHandWrite(pen, result);
            }
            this.Invalidate(false);
        }

        /// <summary>
        /// Same flow as OnPenConstWidthUp, but each converted point is rebuilt as an InkPoint that
        /// keeps its pressure level and time. The whole PenWidth object goes to the pen, so the
        /// width can vary along the stroke.
        /// </summary>
        private void OnPenVariableWidthUp(System.Collections.Generic.List<InkPoint> points)
        {
            //PenWidth
            PenWidth width = this.m_penWidthObject;

            Point ptLeftOrigin = new Point((int)points[0].X, (int)points[0].Y);


            int[] pos = GetWacomToPixel((int)points[0].X, (int)points[0].Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                this.Paper.Template.ArTag.Degree);

            Point ptLeft = new Point(pos[0], pos[1]);

            int count = points.Count;
            List<InkPoint> outPoints = new List<InkPoint>();
            foreach (InkPoint p in points)
            {
                pos = GetWacomToPixel((int)p.X, (int)p.Y, this.Width, this.Height, Workbench.WACOM_WIDTH, Workbench.WACOM_HEIGHT,
                   this.Paper.Template.ArTag.Degree);
                outPoints.Add(new InkPoint((int)pos[0], (int)pos[1], p.PressureLevel, p.Time));
            }
            // outPoints.ToArray runs twice, so the pen and the lookup each receive their own
            // array.
            QuarkDrawingVariableWidthPen pen = new QuarkDrawingVariableWidthPen(m_penColor, width, PointConvertUtils.PointsToPaper(ptLeftOrigin, ptLeft, outPoints.ToArray()));
            this.Paper.ObjectManager.ActiveLayer.VisibleObjects.Add(pen);
            OnNewShape(pen);
            FindObject2DPointResult result = this.Paper.ObjectManager.ActiveLayer.FindObject2D(PointConvertUtils.PointsToPaper(null, ptLeft, outPoints.ToArray()));
            if (result.Object2Ds.Count > 0)
            {
                OnRecognizeHandWrite(pen, result);
            }
            this.Invalidate(false);
        }
        /// <summary>
        /// 设定画笔大小,浮动
        /// </summary>
        /// <param name="width"></param>
        public void setMaxStrokeWidth(float width)
        {
            // Upper bound for the velocity and pressure width formulas and for
            // DrawBezierVariableWidth; the field holds 0 until this is called.
            this.m_maxStrokeWidth = width;
        }
        /// <summary>
        /// 设定画笔大小,平均
        /// </summary>
        /// <param name="width"></param>
        public void setMinStrokeWidth(float width)
        {
            // Lower bound used by the same formulas; 0 until set.
            this.m_minStrokeWidth = width;
        }
        #endregion

        /// <summary>
        /// 随机变化颜色.
        /// </summary>
        /// <returns></returns>
        private Color GetColor()
        {
            // The colours cycle in a fixed order. colorIndex steps 1, 2, 3, 4, 0, so successive
            // calls on a fresh instance return Blue, Red, Green, Orange, Black and then repeat.
            int[] colors = { Color.Black.ToArgb(), Color.Blue.ToArgb(), Color.Red.ToArgb(), Color.Green.ToArgb(), Color.Orange.ToArgb() };
            colorIndex++;
            if (colorIndex >= 5) colorIndex = 0;
            int index = colorIndex;
            return Color.FromArgb(colors[index]);
        }
        /// <summary>
        /// 计算标准对点的位置
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        private double CalculateStdDev(IEnumerable<double> values)
        {
            // Population standard deviation, computed as the square root of the mean of squares
            // minus the square of the mean. An empty sequence returns 0. The sequence is
            // enumerated three times, so a lazy source is evaluated again each time. Example: {2,
            // 4} gives mean 3 and mean of squares 10, so sqrt(10 - 9) = 1.
            double ret = 0;
            if (values.Count() > 0)
            {
                //  Compute the Average int then the Average of the squares.
                double avg = values.Average();
                double avg2 = values.Average(d => (d * d));
                //  Standard Deviation is the square root of Average of the squares minus Square of the Average.
                ret = Math.Sqrt(avg2 - (avg * avg));
            }
            return ret;
        }
        /// <summary>
        /// 计算笔迹宽度，基于了速度计算公式,设定的最1.5f px和10的差，平均分配
        /// </summary>
        /// <param name="velocity"></param>
        /// <returns></returns>
        private float computeStrokeWidth(float velocity)
        {
            /*
             W = max(W0/(1+k*v), min_width)
             W-笔锋宽度
             W0-初始笔锋宽度
             v-笔锋移动速度
             kk-参数，模拟速度对笔锋宽度的影响程度
             min_width为最小笔锋
             */
            float kk = 0.03f;//!!调整数值，模拟速度的影响程度，数值越大，影响越小
            // Worked with max 10 and min 1.5: velocity 100 gives 10 / (1 + 3) = 2.5, which is
            // above the floor of (1.5 + 3) / 4 = 1.125, so 2.5 is returned. Velocity 1000 gives
            // about 0.32, which the floor raises to 1.125; because 1.125 is below the minimum, the
            // last step returns 0.1. Every width between the floor and the minimum ends as 0.1.
            float width = this.m_maxStrokeWidth / (1f + (kk * velocity));//计算笔锋,new maxstrokepx 10
            width = Math.Max(width, ((this.m_minStrokeWidth + 3f) / 4f));//!!minstrokepx 1.5f
            if (width < this.m_minStrokeWidth) width = 0.1f;
            return width;
        }
        /// <summary>
        /// 计算 书写时的压力，模拟随压力变化的笔迹
        /// 本地使用
        /// </summary>
        /// <param name="velocity"></param>
        /// <returns></returns>
        private float computeStrokeWidthForPressure(float velocity, int pressure)
        {
            // Blends the new velocity 60/40 with m_lastVelocity, which is first seeded from the
            // incoming value while it still equals float.MaxValue - 1. Pressure is then bucketed
            // into five levels, where a lighter press gives a thicker line: 1..255 is level 5 and
            // full maximum width, and 1024..1280 is level 1. Pressure 0, negative or above 1280
            // falls to the default case and also gets the maximum.
            if (m_lastVelocity == (float.MaxValue - 1))
            {
                m_lastVelocity = velocity;
            }

            float VELOCITY_FILTER_WEIGHT = 0.6f;
            float _velocity = VELOCITY_FILTER_WEIGHT * velocity + (1f - VELOCITY_FILTER_WEIGHT) * m_lastVelocity;

            // 压力等分为5级
            int _inklevel = Workbench.SHAPE_PRESSURE_NONE;
            int MAX_VELOCITY = 520;
            int MIN_VELOCITY = 250;
            // 分级:压力级别越大,
            if (0 < pressure && pressure <= 255) _inklevel = 5;
            else if (255 < pressure && pressure <= 511) _inklevel = 4;
            else if (511 < pressure && pressure <= 767) _inklevel = 3;
            else if (767 < pressure && pressure <= 1023) _inklevel = 2;
            else if (1023 < pressure && pressure <= 1280) _inklevel = 1;

            float width = 0f;
            switch (_inklevel)
            {
                case 5:
                    width = this.m_maxStrokeWidth;
                    break;
                case 4:
                    if (_velocity > MAX_VELOCITY) _velocity = MAX_VELOCITY;
                    if (_velocity < MIN_VELOCITY) _velocity = MIN_VELOCITY;
                    // Levels 4 to 2 subtract 1, 2 or 3 pixels, scaled by where the clamped
                    // velocity sits in [250, 520]. Example with max 10 and velocity 385: (385 -
                    // 250) / 270 = 0.5, so level 4 gives 9.5, level 3 gives 9 and level 2 gives
                    // 8.5, each then held between its floor and the maximum.
                    float width4 = this.m_maxStrokeWidth - 1f * (_velocity - MIN_VELOCITY) / (MAX_VELOCITY - MIN_VELOCITY);
                    width = Math.Min(Math.Max(width4, (this.m_minStrokeWidth + 2f) / 4f), this.m_maxStrokeWidth);
                    break;
                case 3:
                    if (_velocity > MAX_VELOCITY) _velocity = MAX_VELOCITY;
                    if (_velocity < MIN_VELOCITY) _velocity = MIN_VELOCITY;
                    float width3 = this.m_maxStrokeWidth - 2f * (_velocity - MIN_VELOCITY) / (MAX_VELOCITY - MIN_VELOCITY);
                    width = Math.Min(Math.Max(width3, (this.m_minStrokeWidth + 1f) / 4f), this.m_maxStrokeWidth);
                    break;
                case 2:
                    if (_velocity > MAX_VELOCITY) _velocity = MAX_VELOCITY;
                    if (_velocity < MIN_VELOCITY) _velocity = MIN_VELOCITY;
                    float width2 = this.m_maxStrokeWidth - 3f * (_velocity - MIN_VELOCITY) / (MAX_VELOCITY - MIN_VELOCITY);
                    width = Math.Min(Math.Max(width2, m_minStrokeWidth / 4f), this.m_maxStrokeWidth);
                    break;
                case 1:
                    if (_velocity > MAX_VELOCITY) _velocity = MAX_VELOCITY;
                    if (_velocity < MIN_VELOCITY) _velocity = MIN_VELOCITY;
                    // Level 1: after clamping, the velocity term lies between -1 and 0, so the Max
                    // picks 0.2. With a maximum of at least 0.2, the width is always 0.2.
                    width = Math.Min(Math.Max(-1f * (_velocity - MIN_VELOCITY) / (MAX_VELOCITY - MIN_VELOCITY), 0.2f), this.m_maxStrokeWidth);
                    break;
                default: //无压力状态,没有压力状态时,压力默认为1
                    width = this.m_maxStrokeWidth;
                    break;
            }
            return width;
        }
        #region 压力值
        /// <summary>
        /// 计算笔迹点的压力
        /// </summary>
        /// <param name="pts"> 笔迹的点</param>
        /// <param name="ctr">笔迹点的数量-1</param>
        /// <returns></returns>
        public int ComputePressure(InkPoint[] pts, int ctr)
        {
            // For ctr 0, the first point's own pressure is returned unchanged. Otherwise, the
            // previous point's pressure is averaged with 255, scaled by 1.5 and clamped to 0..255.
            // Example: a previous value of 55 gives (55 + 255) / 2 * 1.5 = 232.5, truncated to
            // 232; any previous value of 85 or more yields 255. ctr must index a real element of
            // pts.
            int pressure = 0;
            if (ctr == 0)
            {
                pressure = pts[ctr].PressureLevel;
            }
            else
            {
                pressure = (int)((float)(pts[ctr - 1].PressureLevel + 255) / (float)2 * 1.5);
                pressure = (pressure < 0) ? 0 : ((pressure > 255) ? 255 : pressure);
            }

            return pressure;
        }


        #endregion

        /// <summary>
        /// Grows m_dirtyRect toward a point. A coordinate left of or above the rectangle moves only
        /// X or Y and keeps Width or Height; a coordinate right of or below it stretches Width or
        /// Height so that edge reaches the point. Convert.ToInt32 rounds to the nearest integer,
        /// with ties going to even.
        /// </summary>
        private void expandDirtyRect(float historicalX, float historicalY)
        {
            if (historicalX < m_dirtyRect.Left)
            {
                m_dirtyRect.X = Convert.ToInt32(historicalX);

            }
            else if (historicalX > m_dirtyRect.Right)
            {
                m_dirtyRect.Width = Convert.ToInt32(historicalX) - m_dirtyRect.Left;
            }
            if (historicalY < m_dirtyRect.Top)
            {
                m_dirtyRect.Y = Convert.ToInt32(historicalY);
            }
            else if (historicalY > m_dirtyRect.Bottom)
            {
                m_dirtyRect.Height = Convert.ToInt32(historicalY) - m_dirtyRect.Top;
            }

        }

        /// <summary>
        /// Rebuilds m_dirtyRect as the box spanning the last variable-width position and the event
        /// point. The near edges are rounded with Convert.ToInt32, while the far edges are
        /// truncated. Example: last (10.6, 4) and event (3, 9) give X 3, Y 4, Width 10 - 3 = 7 and
        /// Height 9 - 4 = 5.
        /// </summary>
        private void resetDirtyRect(int eventX, int eventY)
        {
            m_dirtyRect.X = Convert.ToInt32(Math.Min(m_lastX, eventX));
            m_dirtyRect.Y = Convert.ToInt32(Math.Min(m_lastY, eventY));
            m_dirtyRect.Width = (int)Math.Max(m_lastX, eventX) - m_dirtyRect.Left;
            m_dirtyRect.Height = (int)Math.Max(m_lastY, eventY) - m_dirtyRect.Top;
        }

        /// <summary>
        /// Maps each client point to paper coordinates through QuarkDrawingObject.ToPaperPoint,
        /// with this workbench as the view, keeping the order; a call with no points returns an
        /// empty array.
        /// </summary>
        private Point[] PaperPoints(params Point[] argPoints)
        {
            Point[] paperPoints = new Point[argPoints.Length];
            for (int i = 0; i < argPoints.Length; i++)
            {
                Point point = (Point)QuarkDrawingObject.ToPaperPoint(argPoints[i], this);
                paperPoints[i] = point;
            }
            return paperPoints;
        }

        /// <summary>
        /// The four methods below forward straight to the object manager. MoveToFront and
        /// MoveToBack here use the parameterless overloads, while the context-menu items call the
        /// overloads that take false.
        /// </summary>
        public void MoveToFront()
        {
            m_paper.ObjectManager.MoveToFront();
        }

        public void MoveToBack()
        {
            m_paper.ObjectManager.MoveToBack();
        }

        public void CopyObject()
        {
            m_paper.ObjectManager.Copy();
        }

        public void PastObject()
        {
            m_paper.ObjectManager.Paste();
        }

        /// <summary>
        /// Lets code end a pending left gesture by sending a synthetic left-button release at (0,
        /// 0), with one click and no wheel delta, to OnMouseUp.
        /// </summary>
        public void ForceMouseUp()
        {
            this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        #region Event Handlers

        /// <summary>
        /// No-op base for the mode handlers, so each subclass overrides only the events its mode
        /// reacts to; every other event from the broadcast loops falls through to these empty
        /// bodies.
        /// </summary>
        private abstract class EventHandlerBase : IEventHandler
        {
            public virtual void OnLMouseDown(MouseEventArgs argEvent)
            {
            }

            public virtual void OnLMouseMove(MouseEventArgs argEvent)
            {

            }

            public virtual void OnLMouseUp(MouseEventArgs argEvent)
            {

            }

            public virtual void OnRMouseDown(MouseEventArgs argEvent)
            {

            }

            public virtual void OnRMouseMove(MouseEventArgs argEvent)
            {

            }

            public virtual void OnRMouseUp(MouseEventArgs argEvent)
            {

            }

            public virtual void OnMouseMove(MouseEventArgs argEvent)
            {

            }

            public virtual void OnLMouseClick(MouseEventArgs argEvent)
            {

            }

            public virtual void OnRMouseClick(MouseEventArgs argEvent)
            {

            }

            public virtual void OnLDblMouseClick(MouseEventArgs argEvent)
            {

            }

            public virtual void OnRDblMouseClick(MouseEventArgs argEvent)
            {

            }

            public virtual void OnContextMenuOpening(object sender, CancelEventArgs e)
            {

            }

        }

        /// <summary>
        /// Selection mode. m_hitResult records whether the press hit an object (1) or empty space
        /// (0), which decides between dragging and rubber-band selection. m_selectResult is the
        /// value Select returned at press time and is tested for being above 0. m_downPoint and
        /// m_lastPoint anchor the band and the incremental drag.
        /// </summary>
        private class EventHandlerSelect : EventHandlerBase
        {
            private Workbench m_workbench;
            private Cursor m_cursorHolder;
            public EventHandlerSelect(Workbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }

            private bool m_lMoved = false;
            private int m_selectResult = 0;
            private int m_hitResult = 0;
            private Point m_downPoint;
            private Point m_lastPoint;
            private bool m_translated;
            private bool m_calcCenter;
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                m_workbench.Cursor = Cursors.Default;
                m_downPoint = argEvent.Location;
                m_lastPoint = m_downPoint;

                QuarkDrawingObject hitObj = m_workbench.Paper.ObjectManager.ActiveLayer.HitTest(m_downPoint);
                m_hitResult = 0;
                // Shift counts only when the control is hosted in a form and Shift is the only
                // modifier, because the comparison tests for equality; Shift+Ctrl is treated as no
                // Shift.
                bool shiftPressed = (m_workbench.ParentForm == null) ? false : Control.ModifierKeys == Keys.Shift;
                // A hit on an unselected object adds it, replacing the selection unless Shift is
                // held. Shift on an already selected object removes it, and a plain press on a
                // selected object keeps the whole selection for dragging.
                if (hitObj != null)
                {
                    m_hitResult = 1;
                    if (!hitObj.Selected)
                    {
                        if (!shiftPressed)
                        {
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                        }
                        m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(hitObj);
                    }
                    else
                    {
                        if (shiftPressed)
                        {
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Remove(hitObj);
                        }
                    }
                }
                else
                {
                    if (!shiftPressed)
                    {
                        m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                    }
                    // A miss starts a band of zero size at the press point. The returned value
                    // decides, in the move and release handlers, whether the band is still
                    // tracked.
                    m_selectResult = m_workbench.Paper.ObjectManager.ActiveLayer.Select(m_downPoint, m_downPoint.Subtract(m_downPoint), m_workbench, false);
                }
                m_workbench.Invalidate(false);
            }

            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                // Set first, so the release handler knows a drag happened and takes its moved
                // branch.
                m_lMoved = true;
                if (m_lMoved)
                {
                    if (m_hitResult == 0)
                    {
                        if (m_selectResult > 0)
                        {
                            m_workbench.OnControllerPaperInvalidated();
                            m_workbench.Invalidate(false);
                        }
                        else
                        {
                            // Band tracking: the old rectangle is drawn again, the selection is
                            // recomputed for the offset from the press point, the control is
                            // invalidated and the new rectangle is drawn. The corner is then
                            // remembered for the next move.
                            DrawSelectRect(m_downPoint, m_lastPoint);
                            m_workbench.Paper.ObjectManager.ActiveLayer.Select(m_downPoint, argEvent.Location.Subtract(m_downPoint), m_workbench, false);
                            m_workbench.Invalidate(false);
                            DrawSelectRect(m_downPoint, argEvent.Location);
                            m_lastPoint = argEvent.Location;
                        }
                    }
                    else if (m_hitResult == 1)
                    {
                        // A drag moves by the step since the previous move, not since the press.
                        // Example: last (10, 10) and current (13, 8) move the selection by (3,
                        // -2).
                        Point offset = argEvent.Location.Subtract(m_lastPoint);
                        m_workbench.Paper.ObjectManager.ActiveLayer.Move(m_lastPoint, offset, m_workbench);
                        m_lastPoint = argEvent.Location;
                        if (m_translated == true)
                        {
                            m_workbench.Paper.CalcAllObjectUniversalRectangle();
                        }
                        m_workbench.OnControllerPaperInvalidated();
                        m_workbench.Invalidate(false);
                        // 加入事件，检测拖拽的过程中，选中的Object与背景中其他DrawingObject是否有相交部分
                        m_workbench.Paper.ObjectManager.StartSelectedObjectInvalidateListen(m_workbench.Paper, argEvent.Location, m_workbench);
                    }
                    else
                    {
                        DrawSelectRect(m_downPoint, argEvent.Location);
                    }
                }
            }

            /// <summary>
            /// Finishes a left gesture. After a move with a band result, Shift toggles each band
            /// object's membership in the selection, and without Shift the band objects become the
            /// selection. The band buffer is then cleared and invalidate listening ends. A press
            /// without movement on an object still applies the offset from press to release.
            /// </summary>
            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                m_translated = false;
                if (m_lMoved)
                {
                    if (m_hitResult == 0)
                    {
                        if (m_selectResult > 0)
                        {
                            if ((m_workbench.ParentForm == null) ?
                                false : Control.ModifierKeys == Keys.Shift)
                            {
                                // Removals happen during the loop and additions only after it, so
                                // an object added here is never seen by a later Contains test in
                                // the same loop.
                                List<IObject2D> reversedObjs = new List<IObject2D>();
                                foreach (IObject2D obj in m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects)
                                {
                                    if (m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Contains(obj))
                                    {
                                        m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Remove(obj);
                                    }
                                    else
                                    {
                                        reversedObjs.Add(obj);
                                    }
                                }
                                foreach (IObject2D obj in reversedObjs)
                                {
                                    m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(obj);
                                }
                            }
                            else
                            {
                                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects = m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects;
                            }
                            m_workbench.OnControllerPaperInvalidated();
                        }
                        else
                        {
                            DrawSelectRect(m_downPoint, argEvent.Location);
                        }
                    }
                    else if (m_hitResult == 1)
                    {
                        m_workbench.OnControllerPaperInvalidated();
                    }
                    else
                    {
                        DrawSelectRect(m_downPoint, argEvent.Location);
                    }
                    // Clearing here, and in the right release, leaves TempObjects empty between
                    // gestures.
                    m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects.Clear();
                    m_workbench.Invalidate();
                    m_workbench.Focus();

                    //End监听
                    m_workbench.Paper.ObjectManager.EndSelectedObjectInvalidateListen();
                }
                else if (m_hitResult == 1)
                {
                    Point offset = argEvent.Location.Subtract(m_downPoint);
                    m_workbench.Paper.ObjectManager.ActiveLayer.Move(m_downPoint, offset, m_workbench);
                    m_workbench.OnControllerPaperInvalidated();

                    //End监听
                    m_workbench.Paper.ObjectManager.EndSelectedObjectInvalidateListen();
                }
                // Reset at the end, so the next press counts as a click until a move sets it
                // again.
                m_lMoved = false;
            }

            /// <summary>
            /// A right press hit-tests with the extra true argument. It keeps an existing selection
            /// when the hit object is already selected, replaces the selection otherwise, and
            /// clears it on a miss.
            /// </summary>
            public override void OnRMouseDown(MouseEventArgs argEvent)
            {
                m_downPoint = argEvent.Location;
                m_lastPoint = m_downPoint;
                QuarkDrawingObject hitObject = m_workbench.Paper.ObjectManager.ActiveLayer.HitTest(argEvent.Location, true);
                m_hitResult = 0;
                if (hitObject != null)
                {
                    m_hitResult = 1;
                    if (!hitObject.Selected)
                    {
                        m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                        m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(hitObject);
                    }
                    else
                    {
                        // If click once a selected object, remained the selected objects.
                        // Do nothing.
                    }
                }
                else
                {
                    m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                }

                m_workbench.Invalidate(false);
            }

            /// <summary>
            /// A right drag mirrors the left one, except that with a band result above 0 it only
            /// unmarks the band objects, and its band branch stores the new Select result.
            /// </summary>
            public override void OnRMouseMove(MouseEventArgs argEvent)
            {
                if (m_hitResult == 0)
                {
                    if (m_selectResult > 0)
                    {
                        foreach (IObject2D obj in m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects)
                        {
                            obj.Selected = false;
                        }
                    }
                    else
                    {
                        DrawSelectRect(m_downPoint, m_lastPoint);
                        Point roffset = argEvent.Location.Subtract(m_downPoint);
                        m_selectResult = m_workbench.Paper.ObjectManager.ActiveLayer.Select(m_downPoint, roffset, m_workbench, false);
                        m_workbench.Invalidate(false);
                        DrawSelectRect(m_downPoint, argEvent.Location);
                        m_lastPoint = argEvent.Location;
                    }
                }
                else if (m_hitResult == 1)
                {
                    Point offset = argEvent.Location.Subtract(m_lastPoint);
                    m_workbench.Paper.ObjectManager.ActiveLayer.Move(m_lastPoint, offset, m_workbench);
                    m_lastPoint = argEvent.Location;
                    m_workbench.OnControllerPaperInvalidated();
                    m_workbench.Invalidate(false);
                }
                else
                {
                    DrawSelectRect(m_downPoint, argEvent.Location);
                }
            }

            /// <summary>
            /// Unlike the left release, this runs whether or not the mouse moved, so the band
            /// buffer is always cleared and the control takes focus.
            /// </summary>
            public override void OnRMouseUp(MouseEventArgs argEvent)
            {
                if (m_hitResult == 0)
                {
                    if (m_selectResult > 0)
                    {
                        if ((m_workbench.ParentForm == null) ?
                            false : Control.ModifierKeys == Keys.Shift)
                        {
                            List<IObject2D> reversedObjs = new List<IObject2D>();
                            foreach (IObject2D obj in m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects)
                            {
                                if (m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Contains(obj))
                                {
                                    m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Remove(obj);
                                }
                                else
                                {
                                    reversedObjs.Add(obj);
                                }
                            }
                            foreach (IObject2D obj in reversedObjs)
                            {
                                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(obj);
                            }
                        }
                        else
                        {
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects = m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects;
                        }
                    }
                    else
                    {
                        DrawSelectRect(m_downPoint, argEvent.Location);
                    }
                }
                else if (m_hitResult == 1)
                {
                    m_workbench.OnControllerPaperInvalidated();
                }
                else
                {
                    DrawSelectRect(m_downPoint, argEvent.Location);
                }

                m_workbench.Paper.ObjectManager.ActiveLayer.TempObjects.Clear();
                m_workbench.Invalidate();
                m_workbench.Focus();
            }

            /// <summary>
            /// On every move with no button held, while something is selected and the control sits
            /// in a form, the Arrange submenu is rebuilt from new items. Each item runs its action
            /// on hover as well as on click, so resting the pointer on an entry applies it.
            /// </summary>
            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                m_workbench.Cursor = Cursors.Default;
                if (m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Count >= 1 && m_workbench.ParentForm != null)
                {
                    ToolStripMenuItem moveToFirstMenuItem = new ToolStripMenuItem("toFirst");
                    moveToFirstMenuItem.MouseHover += new EventHandler(MoveToFirstClick);
                    moveToFirstMenuItem.Click += new EventHandler(MoveToFirstClick);

                    ToolStripMenuItem moveToPrevMenuItem = new ToolStripMenuItem("toPrev");
                    moveToPrevMenuItem.MouseHover += new EventHandler(MoveFrontClick);
                    moveToPrevMenuItem.Click += new EventHandler(MoveFrontClick);

                    ToolStripMenuItem moveToNextMenuItem = new ToolStripMenuItem("toNext");
                    moveToNextMenuItem.MouseHover += new EventHandler(MoveBackClick);
                    moveToNextMenuItem.Click += new EventHandler(MoveBackClick);

                    ToolStripMenuItem moveToLastMenuItem = new ToolStripMenuItem("toLast");
                    moveToLastMenuItem.MouseHover += new EventHandler(MoveToLastClick);
                    moveToLastMenuItem.Click += new EventHandler(MoveToLastClick);

                    ToolStripMenuItem moveToBottomLayerMenuItem = new ToolStripMenuItem("toBottomLayer");
                    moveToBottomLayerMenuItem.MouseHover += new EventHandler(MoveToBottomLayerClick);
                    moveToBottomLayerMenuItem.Click += new EventHandler(MoveToBottomLayerClick);

                    ToolStripMenuItem moveToMiddleLayerMenuItem = new ToolStripMenuItem("toMiddleLayer");
                    moveToMiddleLayerMenuItem.MouseHover += new EventHandler(MoveToMiddleLayerClick);
                    moveToMiddleLayerMenuItem.Click += new EventHandler(MoveToMiddleLayerClick);

                    ToolStripMenuItem moveToTopLayerMenuItem = new ToolStripMenuItem("toTopLayer");
                    moveToTopLayerMenuItem.MouseHover += new EventHandler(MoveToTopLayerClick);
                    moveToTopLayerMenuItem.Click += new EventHandler(MoveToTopLayerClick);

                    // Requires a ContextMenuStrip with at least four items, the fourth being a
                    // ToolStripMenuItem; otherwise the index or the cast throws.
                    ToolStripMenuItem arrangeMenuItem = (ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3];

                    // Clearing before adding keeps items from piling up across repeated moves.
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
            /// Each arrange action runs on the object manager, empties the submenu so its items
            /// cannot fire again until the next rebuild, and repaints.
            /// </summary>
            private void MoveToFirstClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToFirst();
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveFrontClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToFront(false);
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveBackClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToBack(false);
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveToLastClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToLast();
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveToBottomLayerClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToBottom();
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveToMiddleLayerClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToMiddle();
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }

            private void MoveToTopLayerClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.MoveToTop();
                ((ToolStripMenuItem)m_workbench.ContextMenuStrip.Items[3]).DropDownItems.Clear();
                m_workbench.Invalidate();
            }



            /// <summary>
            /// Group and ungroup act on the active layer's selection and repaint.
            /// </summary>
            private void GroupClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.ActiveLayer.Group();
                m_workbench.Invalidate();
            }

            private void UngroupClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.ActiveLayer.Ungroup();
                m_workbench.Invalidate();
            }

            /// <summary>
            /// Replaces a single selected image or film slice with a new QuarkDrawingImage loaded
            /// from a chosen file. Geometry and display properties are kept, and the addition is
            /// recorded for undo. Any other selection, or a cancelled dialog, changes nothing.
            /// </summary>
            private void AddImageClick(object sender, EventArgs e)
            {
                if (m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Count == 1)
                {
                    IObject2D selectedObj = m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0];
                    if (selectedObj is QuarkDrawingImage ||
                        selectedObj is QuarkDrawingFilmSlice)
                    {
                        OpenFileDialog dlg = new OpenFileDialog();
                        dlg.Filter = "图像文件(*.bmp,*.jpg,*gif,*.tiff,*.png)|*.bmp;*.jpg;*gif;*.tiff;*.png";
                        dlg.FilterIndex = 2;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            int extFlag = 1;
                            // A case-sensitive search anywhere in the path: photo.JPG gives
                            // extFlag 2 and is tagged png, while a folder whose name contains .jpg
                            // makes any file count as jpg.
                            if ((dlg.FileName.IndexOf(".jpg") == -1) && (dlg.FileName.IndexOf(".jpeg") == -1))
                            {
                                extFlag = 2;
                            }
                            Image temp;

                            // The file is decoded and copied into a new Bitmap inside the using
                            // blocks, so the stream and the decoded image are both released and
                            // the copy does not depend on the file staying open.
                            using (FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                            {  //加载图片的时候加上using，使用完更能保证Close释放资源
                                using (Image src = Image.FromStream(fs))
                                {
                                    temp = new Bitmap(src);
                                }
                            }
                            QuarkDrawingImage image;
                            if (selectedObj is QuarkDrawingImage)
                            {
                                QuarkDrawingImage tmp = (QuarkDrawingImage)selectedObj;
                                // The new image spans the old DownPoint to UpPoint plus one pixel
                                // on each axis. Example: DownPoint (10, 10) and UpPoint (109, 59)
                                // give an end corner of (110, 60).
                                image = new QuarkDrawingImage(tmp.DownPoint, tmp.UpPoint + new Size(1, 1), temp, m_workbench.Paper.ObjectManager.ActiveLayer, new QuarkDrawingCommand());
                                image.Selected = true;
                                image.Mode = Mode_Image.Image;
                                image.Alpha = tmp.Alpha;
                                image.Dpi = tmp.Dpi;
                                image.X = tmp.X;
                                image.Y = tmp.Y;
                                image.Top = tmp.Top;
                                image.Left = tmp.Left;
                                image.Width = tmp.Width;
                                image.Height = tmp.Height;
                                image.ImageStar = tmp.ImageStar;
                                image.OtherName = tmp.OtherName;
                            }
                            else
                            {
                                QuarkDrawingFilmSlice tmp = (QuarkDrawingFilmSlice)selectedObj;
                                image = new QuarkDrawingImage(tmp.DownPoint, tmp.UpPoint + new Size(1, 1), temp, m_workbench.Paper.ObjectManager.ActiveLayer, new QuarkDrawingCommand());
                                image.Selected = true;
                                image.Mode = Mode_Image.Image;
                                image.Alpha = tmp.Alpha;
                                image.Dpi = tmp.Dpi;
                                image.X = tmp.X;
                                image.Y = tmp.Y;
                                image.Top = tmp.Top;
                                image.Left = tmp.Left;
                                image.Width = tmp.Width;
                                image.Height = tmp.Height;
                                image.ImageStar = tmp.ImageStar;
                                image.OtherName = tmp.OtherName;
                            }

                            // The old object is unmarked and removed while it is still
                            // SelectedObjects[0]; only then is the selection cleared and the new
                            // image added to both lists.
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0].Selected = false;
                            m_workbench.Paper.ObjectManager.ActiveLayer.VisibleObjects.Remove(m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0]);
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                            m_workbench.Paper.ObjectManager.ActiveLayer.VisibleObjects.Add(image);
                            m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(image);

                            image.Selected = true;
                            if (extFlag == 1)
                            {
                                image.ModifyExtensionForEvents1(ExtentionEvents.TSE_DRAWIMAGE_MODE, "jpg");
                            }
                            else if (extFlag == 2)
                            {
                                image.ModifyExtensionForEvents1(ExtentionEvents.TSE_DRAWIMAGE_MODE, "png");
                            }
                            // The adorn extension is always tagged jpg, whatever extFlag chose for
                            // the events extension.
                            image.ModifyExtensionForAdorns1(ExtentionAdorn.ADOR_MODE_IMAGE, "jpg");
                            CommandAddElement c = new CommandAddElement();
                            c.ObjectManager = m_workbench.Paper.ObjectManager;
                            c.AddObject(image);
                            m_workbench.Paper.CommandManager.AddCommand(c);
                            m_workbench.Invalidate();
                        }
                    }
                }
            }

            /// <summary>
            /// Deletes every selected object. Each one is unmarked and removed from the visible
            /// list. A deleted container that holds a dot of the active pointer also gets a pointer
            /// deletion command. Strokes of any pointer whose container was deleted are then
            /// dropped, and one CommandDeleteElement covering all the objects is pushed.
            /// </summary>
            private void DeleteClick(object sender, EventArgs e)
            {
                List<IObject2D> delObjs = new List<IObject2D>();
                foreach (IObject2D obj in m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects)
                {
                    delObjs.Add(obj);
                    obj.Selected = false;
                    m_workbench.Paper.ObjectManager.ActiveLayer.VisibleObjects.Remove(obj);
                    if (m_workbench.Paper.PointerManager.ActivePointer != null)
                    {
                        if (obj is IContainer2D)
                        {
                            IContainer2D container = (IContainer2D)obj;
                            QuarkDrawingDot dot = m_workbench.Paper.PointerManager.ActivePointer.ContainerChild(container);
                            if (dot != null)
                            {
                                CommandDeletePointer commandDeletePointer = new CommandDeletePointer();
                                commandDeletePointer.PointerManager = m_workbench.Paper.PointerManager;
                                commandDeletePointer.DeletePointer(dot);
                                m_workbench.Paper.CommandManager.AddCommand(commandDeletePointer);
                            }
                        }
                    }
                }

                foreach (BlackBoardControl.Model.Pointer.Pointer p in m_workbench.Paper.PointerManager.PointerList)
                {
                    BlackBoardControl.Model.Pointer.Pointer tmpPointer = p;
                    int i = 0;
                    // i advances only when nothing is removed, because Remove shifts later strokes
                    // down. Example: in [A, B, C] with A and B deleted, A and B are both removed
                    // at index 0, then C is kept.
                    while (i < tmpPointer.PointerStrokes.Count)
                    {
                        PointerStroke ps = tmpPointer.PointerStrokes[i];
                        if (delObjs.Contains(ps.Container))
                        {
                            tmpPointer.PointerStrokes.Remove(ps);
                        }
                        else
                        {
                            i++;
                        }
                    }
                }

                CommandDeleteElement commandDeleteElement = new CommandDeleteElement();
                commandDeleteElement.ObjectManager = m_workbench.Paper.ObjectManager;
                commandDeleteElement.DeleteObjects(delObjs);
                m_workbench.Paper.CommandManager.AddCommand(commandDeleteElement);
                m_workbench.Invalidate();
            }

            /// <summary>
            /// Pastes a clipboard image at the copier's paste location, sized to the image in
            /// pixels, and records it through CommandAddElement. AfterPaste runs only after the
            /// location has been read.
            /// </summary>
            private void PasteImageFromClipboardClick(object sender, EventArgs e)
            {
                if (Clipboard.ContainsImage())
                {
                    System.Drawing.Image image = Clipboard.GetImage();
                    Layer activeLayer = m_workbench.Paper.ObjectManager.ActiveLayer;
                    Point insertLocation = m_workbench.Paper.ObjectManager.Copyer.PasteLocation;
                    m_workbench.Paper.ObjectManager.Copyer.AfterPaste();
                    QuarkDrawingImage quarkImage = new QuarkDrawingImage(
                        insertLocation, new Point(insertLocation.X + image.Width, insertLocation.Y + image.Height), image, activeLayer, new QuarkDrawingCommand());
                    CommandAddElement commandAddElement = new CommandAddElement();
                    commandAddElement.ObjectManager = m_workbench.Paper.ObjectManager;
                    commandAddElement.AddObject(quarkImage);
                    m_workbench.Paper.CommandManager.AddCommand(commandAddElement);
                    m_workbench.Invalidate();
                }
            }

            private void CopyClick(object sender, EventArgs e)
            {
                m_workbench.CopyObject();
            }
            private void CutClick(object sender, EventArgs e)
            {
                m_workbench.Paper.ObjectManager.Cut();
            }
            private void PasteClick(object sender, EventArgs e)
            {
                m_workbench.PastObject();
            }

            /// <summary>
            /// 绘制选择框
            /// </summary>
            /// <param name="argStart"></param>
            /// <param name="argEnd"></param>
            private Win32.RECT DrawSelectRect(Point argStart, Point argEnd)
            {
                // Draws the rubber band on the window DC. It uses copy-pen raster mode, a
                // transparent background and the stock null pen and brush for a first pass, then a
                // one-pixel dotted black pen around the normalized rectangle, and finally restores
                // the raster mode. Example: start (50, 20) and end (10, 40) give Left 10, Top 20,
                // Right 50, Bottom 40.
                Win32.RECT frm;
                DeviceContext dc = new DeviceContext(m_workbench.Handle);
                int OldRop2 = dc.SetROP2(Win32.R2_COPYPEN);
                Gdi32.SetBkMode(dc.m_hdc, Win32.TRANSPARENT);
                HPEN OldPen = dc.SelectStockObject(GDIStockObject.NULL_PEN);
                HBRUSH OldBrush = dc.SelectStockObject(GDIStockObject.NULL_BRUSH);
                dc.Rectangle(argStart, argEnd);

                HPEN newPen = new HPEN(PenStyle.PS_DOT, 1, Color.Black);
                dc.SelectObject(newPen);
                frm.Left = Math.Min(argStart.X, argEnd.X);
                frm.Top = Math.Min(argStart.Y, argEnd.Y);
                frm.Right = Math.Max(argStart.X, argEnd.X);
                frm.Bottom = Math.Max(argStart.Y, argEnd.Y);
                dc.Rectangle(frm);
                dc.SetROP2(OldRop2);
                return frm;
            }

            /// <summary>
            /// Normalized rectangle from two corners. Example: (50, 20) and (10, 40) give x 10, y
            /// 20, width 40, height 20.
            /// </summary>
            private Rectangle GetNormalRect(Point argPoint1, Point argPoint2)
            {
                return new Rectangle(Math.Min(argPoint1.X, argPoint2.X), Math.Min(argPoint1.Y, argPoint2.Y),
                    Math.Abs(argPoint1.X - argPoint2.X), Math.Abs(argPoint1.Y - argPoint2.Y));
            }
        }

        #region IEventHandler 成员

        /// <summary>
        /// Contract for the mode handlers: one method for each mouse event the controller
        /// broadcasts, plus context-menu opening.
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
            void OnContextMenuOpening(object sender, CancelEventArgs e);
        }
        #endregion

        /// <summary>
        /// Freehand pen for the mouse. While the button is held, each move paints a two-point
        /// segment straight onto the screen; on release, one QuarkDrawingPen holding every point of
        /// the stroke is stored. m_strokePoints gathers the stroke starting from the press point.
        /// </summary>
        private class EventHandlerDrawPen : EventHandlerBase
        {

            private Workbench m_workbench;
            public EventHandlerDrawPen(Workbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }

            private bool m_mousedownflag = false;
            private Point m_downPoint;
            private Point m_lastPoint;
            PointF[] pts;
            private int ctr = -1;
            System.Drawing.Drawing2D.DashStyle dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            int pointCount = 4 + 8;//2 pass.
            private List<PointF> m_strokePoints = new List<PointF>();
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                // Discards recorder entries from Index to the end before a new stroke is recorded.
                // Example: with Count 10 and Index 6, the loop removes at index 6 four times,
                // leaving six entries.
                int count = m_workbench.m_recplayer.Count;
                for (int i = m_workbench.m_recplayer.Index; i < count; i++)
                {
                    m_workbench.m_recplayer.RemoveAt(m_workbench.m_recplayer.Index);
                }
                m_mousedownflag = true;

                // With MouseTriggerFlag set, each press, move and release appends a node holding
                // the point and the paper, and moves Index past it.
                if (m_workbench.MouseTriggerFlag)
                {
                    RecordDrawingNode rdn1 = new RecordDrawingNode();
                    rdn1.Point = argEvent.Location;
                    rdn1.ParameterArray.Add(m_workbench.Paper);

                    m_workbench.m_recplayer.Add(rdn1);
                    m_workbench.m_recplayer.Index = m_workbench.m_recplayer.Count;
                }

                m_lastPoint = m_downPoint = argEvent.Location;

                ctr = -1;
                pts = new PointF[pointCount];
                m_strokePoints.Clear();
                m_strokePoints.Add(m_downPoint.ToPoint());
            }

            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                if (m_mousedownflag)
                {

                    if (m_workbench.MouseTriggerFlag)
                    {

                        RecordDrawingNode rdn1 = new RecordDrawingNode();
                        rdn1.Point = argEvent.Location;
                        rdn1.ParameterArray.Add(m_workbench.Paper);

                        m_workbench.m_recplayer.Add(rdn1);
                        m_workbench.m_recplayer.Index = m_workbench.m_recplayer.Count;
                    }
                    // The live segment's width comes from the velocity CalVelocity gives between
                    // m_sx, m_sy and the current point. Those fields are not updated while the
                    // button is down, so the distance is measured from where the cursor was at the
                    // press, not from the previous segment. The segment is drawn with a temporary
                    // Graphics and is not kept.
                    QuarkDrawingPen pen = new QuarkDrawingPen(m_workbench.PenColor,
                        m_workbench.computeStrokeWidth(VelocityUtils.CalVelocity(m_workbench.PenWidth, m_workbench.m_sx, m_workbench.m_sy, argEvent.Location.X, argEvent.Location.Y)),
                        VelocityUtils.CalVelocity(m_workbench.PenWidth, m_workbench.m_sx, m_workbench.m_sy, argEvent.Location.X, argEvent.Location.Y),
                        this.m_downPoint.ToPoint(),
                        new PointF[] { m_lastPoint.ToPoint(), argEvent.Location.ToPoint() }
                    );
                    using (Graphics g = m_workbench.CreateGraphics())
                    {
                        pen.Draw(g, m_workbench);
                    }
                    m_strokePoints.Add(argEvent.Location.ToPoint());
                    m_lastPoint = argEvent.Location;
                }

            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                Point pointInClient = argEvent.Location;
                // m_sx and m_sy are moved to the release point first, so the final width uses only
                // the velocity between the release point and the press point, ignoring the path
                // between them.
                m_workbench.m_sx = (float)pointInClient.X;
                m_workbench.m_sy = (float)pointInClient.Y;
                m_mousedownflag = false;

                if (m_workbench.MouseTriggerFlag)
                {
                    RecordDrawingNode rdn1 = new RecordDrawingNode();
                    rdn1.Point = argEvent.Location;
                    rdn1.ParameterArray.Add(m_workbench.Paper);

                    m_workbench.m_recplayer.Add(rdn1);
                    m_workbench.m_recplayer.Index = m_workbench.m_recplayer.Count;
                }
                //系统画笔
                QuarkDrawingPen pen = new QuarkDrawingPen(m_workbench.PenColor,
                    m_workbench.computeStrokeWidth(VelocityUtils.CalVelocity(m_workbench.PenWidth, m_workbench.m_sx, m_workbench.m_sy, m_downPoint.X, m_downPoint.Y)),
                    VelocityUtils.CalVelocity(m_workbench.PenWidth, m_workbench.m_sx, m_workbench.m_sy, m_downPoint.X, m_downPoint.Y),
                    m_downPoint.ToPoint(), m_strokePoints.ToArray());
                m_workbench.Paper.ObjectManager.ActiveLayer.VisibleObjects.Add(pen);
                m_workbench.OnNewShape(pen);
                // The lookup uses only the release point with an empty point list, unlike the
                // Wacom pen-up path, which passes the whole stroke.
                FindObject2DPointResult result = m_workbench.Paper.ObjectManager.ActiveLayer.FindObject2D(PointConvertUtils.PointsToPaper(null, pointInClient, new PointF[] { }));
                if (result.Object2Ds.Count > 0)
                {
                    m_workbench.OnRecognizeHandWrite(pen, result);
                }
                m_workbench.Invalidate(false);
            }

            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                // Records the cursor only between strokes, which fixes the velocity start point at
                // the press.
                if (!m_mousedownflag)
                {
                    Point pointInClient = argEvent.Location;
                    m_workbench.m_sx = (float)pointInClient.X;
                    m_workbench.m_sy = (float)pointInClient.Y;
                }
            }
        }
        /// <summary>
        /// Eraser for the mouse. A press starts erasing in white, each move reports the current
        /// paper point to OnEraserMove, and the release performs one last move at the release point
        /// and ends erasing.
        /// </summary>
        private class EventHandlerDrawEraser : EventHandlerBase
        {
            private Workbench m_workbench;
            public EventHandlerDrawEraser(Workbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }


            private Point m_downPoint;
            private Point m_lastPoint;
            PointF[] pts;
            private int ctr = -1;
            System.Drawing.Drawing2D.DashStyle dashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            int pointCount = 4 + 8;//2 pass.

            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                m_lastPoint = m_downPoint = argEvent.Location;

                ctr = -1;
                pts = new PointF[pointCount];

                m_workbench.OnEraserStart(Color.White, m_lastPoint);
            }

            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                Graphics g = m_workbench.CreateGraphics();
                Point pointInClient = argEvent.Location;
                // Client point converted to paper coordinates. After the first move m_lastPoint
                // also holds paper coordinates, while the press stored client coordinates.
                PointF ptPaper = ((IView)m_workbench).ClientToPaper(pointInClient);

                // Passes any left-button event; for other buttons it needs more than 3 units of
                // movement on either axis.
                if ((Math.Abs(ptPaper.X - m_lastPoint.X) > 3 ||
                     Math.Abs(ptPaper.Y - m_lastPoint.Y) > 3) || argEvent.Button == MouseButtons.Left)
                {

                    if (ctr < 0) ctr = 0;
                    if (ctr == 0)
                    {
                        pts[ctr++] = m_downPoint;
                    }

                    pts[ctr++] = m_lastPoint;

                    pts[ctr++] = ptPaper;


                    if (ctr > 3)
                    {
                        SmoothPens.DrawSmoothBezier(null, m_workbench, dashStyle, 1, m_lastPoint, new Point(0, 0), ref pts);
                        SmoothAnotoPens.DrawSmoothBezier(g, m_workbench, dashStyle, 1, m_lastPoint, new Point(0, 0), ref pts);
                        ctr = 0;
                    }
                }


                // The buffer is then replaced by three copies of the current paper point with ctr
                // set to 0, so the next move starts from here.
                m_lastPoint = Point.Round(ptPaper);
                m_downPoint = m_lastPoint;
                this.pts = new PointF[3];
                pts[0] = ptPaper;
                pts[1] = ptPaper;
                pts[2] = ptPaper;
                ctr = 0;
                g.Dispose();

                m_workbench.OnEraserMove(ptPaper);
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {

                // Replays the release position as a final move, so the last segment is handled
                // before OnEraserEnd.
                OnLMouseMove(argEvent);
                this.ctr = -1;

                m_workbench.OnEraserEnd(Color.White, m_lastPoint);
            }
        }

        /// <summary>
        /// Image-mode handler with no behaviour of its own: each override forwards to the empty
        /// base, and the workbench argument is not stored.
        /// </summary>
        private class EventHandlerDrawImage : EventHandlerBase
        {
            public EventHandlerDrawImage(Workbench argWorkbench)
            {
            }

            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                base.OnLMouseDown(argEvent);
            }

            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                base.OnLMouseMove(argEvent);
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                base.OnLMouseUp(argEvent);
            }
        }

        /// <summary>
        /// Arrow tool. A press replaces the selection with a zero-length arrow at the press point,
        /// moves drag its end point, and the release stores it in the visible list and clears the
        /// selection. It uses client coordinates as they arrive. Move and release expect the press
        /// to have created SelectedObjects[0].
        /// </summary>
        private class EventHandlerDrawArrow : EventHandlerBase
        {
            private Workbench m_workbench;
            public EventHandlerDrawArrow(Workbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }

            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();
                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Add(
                    new QuarkDrawingArrow(
                    argEvent.Location,
                    argEvent.Location,
                    m_workbench.Paper.ObjectManager.ActiveLayer,
                    new QuarkDrawingCommand()
                    )
                );

                m_workbench.Invalidate(false);
            }

            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0].UpPoint = argEvent.Location;
                m_workbench.Invalidate(false);
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                m_workbench.Paper.ObjectManager.ActiveLayer.VisibleObjects.Add(m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0]);
                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects[0].Selected = false;
                m_workbench.Paper.ObjectManager.ActiveLayer.SelectedObjects.Clear();

                m_workbench.Invalidate(false);
            }
        }



        /// <summary>
        /// Smart-tag mode. A press focuses the text box, a release asks for the data bar at the
        /// release point, and every move starts an asynchronous object lookup at the paper point.
        /// </summary>
        private class EventHandlerSmartTag : EventHandlerBase
        {
            private Workbench m_workbench;
            public EventHandlerSmartTag(Workbench argWorkbench)
            {
                m_workbench = argWorkbench;
            }
            #region event
            private Point m_lastPoint;
            private int m_selectResult = 0;
            List<Layer> m_findLayers;
            public override void OnLMouseClick(MouseEventArgs argEvent)
            {
            }
            public override void OnLMouseDown(MouseEventArgs argEvent)
            {
                m_workbench.SetFocusToTextBox();
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {

            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
                m_workbench.OnFindDataBar(argEvent.Location);
            }

            public override void OnRMouseDown(MouseEventArgs argEvent)
            {
                m_lastPoint = argEvent.Location;


            }

            public override void OnRMouseMove(MouseEventArgs argEvent)
            {
                m_workbench.Cursor = Cursors.Default;
            }

            public override void OnRMouseUp(MouseEventArgs argEvent)
            {

            }

            public override void OnMouseMove(MouseEventArgs argEvent)
            {
                m_workbench.Cursor = Cursors.Default;
                // The client location travels as UserState, so the completion methods can hit-test
                // against it.
                m_workbench.m_paper.ObjectManager.ActiveLayer.FindObject2DAsync(
                    PointConvertUtils.PointsToPaper(null, argEvent.Location), argEvent.Location);
            }

            /// <summary>
            /// Unpacks a lookup result only when its user state is the Point passed by OnMouseMove.
            /// Inside this nested class, the called name resolves to the private method below, not
            /// to the Workbench event of the same name.
            /// </summary>
            private void OnMouseMoveFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
                if (e.UserState is Point)
                {
                    MouseMoveFindObject2DFinished(e.Object2Ds2, (Point)e.UserState);
                }
            }

            /// <summary>
            /// Walks the found objects, skipping any whose hint is not active at this time or that
            /// the location does not hit. For each remaining object it follows the extension chain
            /// through NextE and stops at the first tooltip hint.
            /// </summary>
            private void MouseMoveFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
                IExtension ext = null;
                foreach (IObject2D obj in object2Ds)
                {
                    if (!obj.ActiveHintAtTime() || obj.Hit(location, m_workbench) < 1)
                    {
                        continue;
                    }
                    ext = ((QuarkDrawingObject)obj).FirstExtension1;
                    while (ext != null)
                    {
                        if ((ext is ExtensionHint) && (ext.ToolTip))
                        {
                            return;
                        }
                        ext = ext.NextE;
                    }
                }
            }

            private void OnMouseClickFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
                if (e.UserState is Point)
                {
                    MouseClickFindObject2DFinished(e.Object2Ds2, (Point)e.UserState);
                }
            }

            private void MouseClickFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
                foreach (IObject2D obj in object2Ds)
                {
                    if (!obj.ActiveHintAtTime() || obj.Hit(location, m_workbench) < 1)
                    {
                        continue;
                    }
                    return;
                }

            }
            #endregion
        }

        #endregion
        #region Wacom Pen

        public float VELOCITY_FILTER_WEIGHT = 0.6f;
        private static float POINT_SHADOW_RADIUS = 0.3f;
        /// <summary>
        /// Running state for variable-width strokes, passed by reference to the drawing routines so
        /// that pressure, width and position carry over between samples; resetDirtyRect also reads
        /// m_lastX and m_lastY.
        /// </summary>
        float m_lastStrokePressure;
        float m_lastVelocity;
        float m_lastWidth;
        float m_lastX;
        float m_lastY;

        int m_strokeColor;
        /// <summary>
        /// Screen area touched by the variable-width stroke, maintained by expandDirtyRect and
        /// resetDirtyRect.
        /// </summary>
        Rectangle m_dirtyRect;
        int m_pointCount;
        public float THRESHOLD_VELOCITY = 0.3f;
        private float m_maxStrokeWidth;
        private float m_minStrokeWidth;

        /// <summary>
        /// Pending ink points; DrawBezierVariableWidth removes the indices returned by the
        /// smoothing call.
        /// </summary>
        List<InkPoint> m_pointQueue;
        List<InkPoint> m_cachePointQueue;
        List<InkPoint> m_pointRecycle;
        #endregion
        #region Anoto 函数
        /// <summary>
        /// 在线更新Workbench每瞬时坐标(anoto笔时使用)
        /// 将Anoto坐标转化为当前表中任意指定的值的坐标
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="screenWidth"></param>
        /// <param name="pririraBookAuWidth"></param>
        /// <returns></returns>
        public int GetAnotoAuToPixelX(int auX, int screenWidth, int pririraBookAuWidth)
        {
            // Linear scale, with 255 subtracted from the book width before dividing. Example: auX
            // 1000, screen 800 and book 4255 give 1000 * 800 / 4000 = 200. A book width of exactly
            // 255 makes the divisor zero, and the resulting infinite double converts to an
            // unspecified int.
            return ((int)(auX * ((double)screenWidth / (pririraBookAuWidth - 255))));
        }
        /// <summary>
        /// 在线更新Workbench每瞬时坐标(anoto笔时使用)
        /// 将Anoto坐标转化为当前表中任意指定的值的坐标
        /// </summary>
        /// <param name="auY"></param>
        /// <param name="screenHeight"></param>
        /// <param name="pririraBookAuHeight"></param>
        /// <returns></returns>
        public int GetAnotoAuToPixelY(int auY, int screenHeight, int pririraBookAuHeight)
        {
            return ((int)(auY * ((double)screenHeight / (pririraBookAuHeight - 255))));
        }
        /// <summary>
        /// 在线更新Workbench每瞬时坐标(anoto笔时使用)
        /// 将Anoto坐标转化为当前表中任意指定的值的坐标
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="auY"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <param name="pririraBookAuWidth"></param>
        /// <param name="pririraBookAuHeight"></param>
        /// <returns></returns>
        public int[] GetAnotoAuToPixel(int auX, int auY, int screenWidth, int screenHeight, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            int[] pos = new int[2];
            pos[0] = GetAnotoAuToPixelX(auX, screenWidth, pririraBookAuWidth);
            pos[1] = GetAnotoAuToPixelY(auY, screenHeight, pririraBookAuHeight);
            return pos;
        }
        /// <summary>
        /// 笔迹的坐标和刚开始时的坐标吻合，则此时返回 true 否则返回 false;
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="auY"></param>
        /// <param name="pririraBookAuWidth"></param>
        /// <param name="pririraBookAuHeight"></param>
        /// <returns></returns>
        public bool IsSameToLastPoint(int auX, int auY, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            // Proximity filter: it returns true when both axes lie less than 255 units from
            // m_lastX, m_lastY, and stores the point only when it returns false. A slow drift
            // therefore stays filtered until it moves 255 units from the last stored point.
            // Example: with last (1000, 1000), (1200, 1100) is filtered, while (1300, 1100) is
            // kept and stored.
            const int AN_WIDTH = 0xff;
            const int AN_HEIGHT = 0xff;
            if (((Math.Abs((int)auX - (int)m_lastX)) < AN_WIDTH) &&
            ((Math.Abs((int)auY - (int)m_lastY)) < AN_HEIGHT))
            {
                return true;
            }
            m_lastX = auX;
            m_lastY = auY;

            return false;
        }
        #endregion

        #region Wacom 函数
        /// <summary>
        /// 笔迹d的坐标转化为端设备上的坐标
        /// </summary>
        /// <param name="waX"></param>
        /// <param name="waY"></param>
        /// <param name="screenWidth"></param>
        /// <param name="screenHeight"></param>
        /// <param name="bookWidth"></param>
        /// <param name="bookHeight"></param>
        /// <param name="degree"></param>
        /// <returns></returns>
        public int[] GetWacomToPixel(int waX, int waY,
            int screenWidth, int screenHeight, int bookWidth, int bookHeight, int degree)
        {
            // Scales by the rotated book size, then shifts by a full screen size for rotated
            // templates: at 90 degrees y gains screenHeight, at 180 both axes do, and at 270 x
            // does. Example at 0 degrees: waX 500 on a 1000-wide book and an 800-wide screen gives
            // 400; the same point at 180 degrees gives 1200, outside an 800-wide control.
            Size size = GetWacomBookSize(bookWidth, bookHeight, degree);

            int[] pos = new int[2];
            pos[0] = (int)(waX * ((double)screenWidth / size.Width));
            pos[1] = (int)(waY * ((double)screenHeight / size.Height));
            if (degree == 90)
            {
                pos[1] = (int)(waY * ((double)screenHeight / size.Height) + screenHeight);
            }
            else if (degree == 180)
            {
                pos[0] = (int)(waX * ((double)screenWidth / size.Width) + screenWidth);
                pos[1] = (int)(waY * ((double)screenHeight / size.Height) + screenHeight);
            }
            else if (degree == 270)
            {
                pos[0] = (int)(waX * ((double)screenWidth / size.Width) + screenWidth);
            }

            return pos;
        }

        /// <summary>
        /// 根据旋转方向，
        /// 将旋转坐标转化为相同原点的坐标，
        /// 用于后台计算。
        /// </summary>
        /// <param name="waX"></param>
        /// <param name="waY"></param>
        /// <param name="bookWidth"></param>
        /// <param name="bookHeight"></param>
        /// <param name="degree"></param>
        /// <returns></returns>
        public int[] GetWacomLeftTopOriginalPoint(int waX, int waY,
              int bookWidth, int bookHeight, int degree)
        {
            // Only the slots named in each branch are written; every other slot stays 0. Slots 0
            // and 1 are read as the point on the device, and slots 2 and 3 as the point with a
            // top-left origin. Any degree other than 0, 90, 180 or 270 returns four zeros.
            int[] origpos = new int[4];
            // Example at 270 degrees with a book width of 1000 units: raw (100, 40) gives slots
            // (0, 100, 960, 0).
            if (degree == 0)
            {
                origpos[0] = (int)waX;
                origpos[1] = (int)waY;
                origpos[2] = (int)waX;
                origpos[3] = (int)waY;
            }
            else if (degree == 90)
            {
                origpos[3] = (int)waX;
                origpos[0] = (int)(bookHeight - waY);
            }
            else if (degree == 180)
            {

                origpos[2] = (int)(bookWidth - waX);
                origpos[3] = (int)(bookHeight - waY);
            }
            else if (degree == 270)
            {
                origpos[2] = (int)(bookWidth - waY);
                origpos[1] = (int)(waX);
            }
            return origpos;
        }
        /// <summary>
        /// 根据旋转的角度和原始大小，
        /// 获取旋转后的片子大小.
        /// </summary>
        /// <param name="bookWidth"></param>
        /// <param name="bookHeight"></param>
        /// <param name="degree"></param>
        /// <returns></returns>
        private Size GetWacomBookSize(int bookWidth, int bookHeight, int degree)
        {
            // 90 and 270 swap the sides; 180, 0 and any other angle keep them.
            if (degree == 90)
            {
                return new Size(bookHeight, bookWidth);
            }
            if (degree == 180)
            {
                return new Size(bookWidth, bookHeight);
            }
            if (degree == 270)
            {
                return new Size(bookHeight, bookWidth);
            }
            return new Size(bookWidth, bookHeight);
        }
        /// <summary>
        /// 笔迹坐标是否越界，
        /// </summary>
        /// <param name="waX"></param>
        /// <param name="waY"></param>
        /// <param name="bookWidth"></param>
        /// <param name="bookHeight"></param>
        /// <param name="degree"></param>
        /// <returns></returns>
        public bool IsValidWacomPoint(int waX, int waY, int bookWidth, int bookHeight, int degree)
        {
            // Inclusive bounds: (0, 0) and (bookWidth, bookHeight) are both valid, while -1 on
            // either axis is not. The degree does not change the test.
            if (waX < 0 || waY < 0 || waX > bookWidth || waY > bookHeight)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region 绘制笔迹函数

        /// <summary> 
        /// 创建画笔
        /// </summary> 
        /// <param name="argColor"></param> 
        /// <param name="argDashStyle"></param> 
        /// <returns></returns> 
        public Pen CreatePen(Color argColor, DashStyle argDashStyle, float width)
        {
            // The caller owns the returned Pen and must dispose it. Round start and end caps give
            // each short segment a rounded end.
            Pen pen = new Pen(argColor, width);
            pen.DashStyle = argDashStyle;
            pen.StartCap = LineCap.Round;
            pen.EndCap = LineCap.Round;
            return pen;
        }

        /// <summary> 
        /// 创建画笔
        /// </summary> 
        /// <param name="argColor"></param> 
        /// <param name="argDashStyle"></param> 
        /// <returns></returns> 
        public Pen CreatePenWithoutCap(Color argColor, DashStyle argDashStyle, float width)
        {
            // Same as CreatePen, but with the default flat caps.
            Pen pen = new Pen(argColor, width);
            pen.DashStyle = argDashStyle;
            return pen;
        }

        /// <summary> 
        /// 绘制灰度笔画 
        /// </summary> 
        /// <param name="pts":点阵></param> 
        /// <param name="ctr":当前点></param> 
        public void DrawBezier(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr)
        {
            // Flushes the point buffer. ended resets ctr to -1 so that the next point starts a new
            // curve. With ctr above 3, a single pass calls DrawSmoothBezier without a Graphics,
            // from downPoint to pts[ctr], and then ctr returns to 0. With ctr from 0 to 3 nothing
            // is drawn and the buffer is kept. ctr must stay below the buffer length, because
            // pts[ctr] is read.
            if (ended)
            {
                // 重置ctr，之后的点将重新被当作第一个点
                ctr = -1;

                return;
            }
            // 点的数量至少要大于3
            if (ctr > 3)
            {
                int last = 1;
                for (int pass = 0; pass < last; pass++)
                {
                    if (pass < ctr)
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, downPoint, pts[ctr], ref pts);
                    }
                    else
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, downPoint, pts[ctr], ref pts);
                    }
                }
                ctr = 0;
            }
        }

        /// <summary>
        /// Pressure overload of DrawBezier with the same ended and flush rules; the pressure value
        /// is passed on to DrawSmoothBezier.
        /// </summary>
        public void DrawBezier(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr,
            ref InkPoint[] inkPts, ref int inkCtr, int pressure)
        {
            if (ended)
            {
                // 重置ctr，之后的点将重新被当作第一个点
                ctr = -1;

                return;
            }
            // 点的数量至少要大于3
            if (ctr > 3)
            {
                int last = 1;
                for (int pass = 0; pass < last; pass++)
                {
                    if (pass < ctr)
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, downPoint, pts[ctr], ref pts, pressure);
                    }
                    else
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, downPoint, pts[ctr], ref pts, pressure);
                    }
                }
                ctr = 0;
            }
        }

        public void DrawBezierVariableWidth(Color color, DashStyle dashStyle, PenWidth penWidth,
            ref float lastStrokePressure,
            ref float lastWidth,
            ref float lastX,
            ref float lastY,
            PointF downPoint, bool ended, int pointCount, List<InkPoint> pts, List<InkPoint> upPts)
        {
            // Converts both lists to PointF arrays. The smoothing call runs only with more than
            // three points, and it shares lastStrokePressure, lastWidth, lastX and lastY with the
            // caller by reference, so the width continues across calls.
            PointF[] pfs = PointConvertUtils.InkPointFToPointF(pts.ToArray());
            PointF[] upfs = PointConvertUtils.InkPointFToPointF(upPts.ToArray());

            if (pfs.Length > 3)
            {

                int[] results = SmoothPens.DrawVariableWidthSmoothBezier(null,
                    this,
                    dashStyle, penWidth,
                    downPoint
                    , ref pfs,
                    ref lastStrokePressure,
                    ref lastWidth,
                    ref lastX,
                    ref lastY,
                    m_maxStrokeWidth,
                    m_minStrokeWidth);

                // Each RemoveAt shifts later entries down, so every returned index applies to
                // m_pointQueue as already shortened by the earlier removals. Example: results [1,
                // 3] on [a, b, c, d, e] remove b, then e.
                for (int i = 0; i < results.Length; i++)
                {
                    m_pointQueue.RemoveAt(results[i]);
                }
            }
        }
        /// <summary>
        /// Eraser flush with the same ended and ctr rules, but it draws from pts[0] to pts[1] with
        /// both SmoothPens and SmoothAnotoPens.
        /// </summary>
        public void DrawBezierEraser(Color color, DashStyle dashStyle, float width, PointF downPoint, bool ended, int pointCount, ref PointF[] pts, ref int ctr)
        {
            if (ended)
            {
                // 重置ctr，之后的点将重新被当作第一个点
                ctr = -1;

                return;
            }
            // 点的数量至少要大于3
            if (ctr > 3)
            {
                int last = 1;
                for (int pass = 0; pass < last; pass++)
                {
                    if (pass < ctr)
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, pts[pass], pts[pass + 1], ref pts);
                        SmoothAnotoPens.DrawSmoothBezier(null, this, dashStyle, width, pts[pass], pts[pass + 1], ref pts);
                    }
                    else
                    {
                        SmoothPens.DrawSmoothBezier(null, this, dashStyle, width, pts[pass], pts[ctr], ref pts);
                        SmoothAnotoPens.DrawSmoothBezier(null, this, dashStyle, width, pts[pass], pts[ctr], ref pts);
                    }
                }
                ctr = 0;
            }
        }

        #endregion

        #region Mouse Cursor




        public void MoveMouse(int x, int y)
        {
            // The coordinates are ignored: only the cursor image changes, and only when
            // AllowChangeCusor is true.
            this.Cursor = new Cursor(ImageProvider.Pen.Handle);
        }
        /// <summary>
        /// 设置当前画笔的位置
        /// </summary>
        public void SetPenCursor()
        {
        }

        #endregion

        #region Handle Event

        private void Workbench_Paint(object sender, PaintEventArgs e)
        {
            // Nothing from the layer is drawn while a Wacom or Anoto stroke is live.
            if (m_wacomPenDownFlag || m_anotoPenDownFlag)
            {
                return;
            }

            Graphics dc = e.Graphics;
            if (m_paper != null)
            {
                m_paper.ObjectManager.ActiveLayer.Draw(dc, this);
                // After each layer draw, the tooltip statics are pointed at this control and at
                // the Graphics of the current paint.
                QuarkDrawingObject.ToolTipEXTWindow = this;
                QuarkDrawingObject.ToolTipEXTGraphics = dc;
            }

            if (ParentForm == null)
            {
                this.Cursor = Cursors.Default;
            }

        }

        private void Workbench_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnLMouseDown(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.OnRMouseDown(e);
            }
        }

        private void Workbench_MouseMove(object sender, MouseEventArgs e)
        {
            // The layer receives every move in paper coordinates before the button-specific
            // routing runs.
            if (m_paper != null)
            {
                m_paper.ObjectManager.ActiveLayer.MouseMove(PointConvertUtils.PointToPaperPointF(e.Location, this), this);
            }

            if (e.Button == MouseButtons.Left)
            {
                this.OnLMouseMove(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.OnRMouseMove(e);
            }
            else
            {
                // A move with no button held, or with only another button held, goes to
                // OnMouseMove.
                this.OnMouseMove(e);
            }
        }

        private void Workbench_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnLMouseUp(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.OnRMouseUp(e);
            }
            // After the release has been routed, the paper is marked as invalidated whenever one
            // is attached, whatever the button.
            if (m_paper != null)
            {
                OnControllerPaperInvalidated();
            }
        }

        private void Workbench_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnLMouseClick(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.OnRMouseClick(e);
            }
        }

        private void Workbench_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.OnLDblMouseClick(e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                this.OnRDblMouseClick(e);
            }
        }

        private void Workbench_MouseCaptureChanged(object sender, EventArgs e)
        {
            if (m_paper != null)
            {
                // Any change of mouse capture clears the right-drag flag on every selected object.
                foreach (IObject2D obj in m_paper.ObjectManager.ActiveLayer.SelectedObjects)
                {
                    obj.RightButtonDraged = false;
                }
            }
        }

        private void Workbench_DragEnter(object sender, DragEventArgs e)
        {
            // Only bitmap data is accepted, as a copy; for any other data the effect is left
            // unchanged.
            if (e.Data.GetDataPresent(DataFormats.Bitmap))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void Workbench_MouseWheel(object sender, MouseEventArgs e)
        {
            if (BackgroundImage != null)
            {
                // e.Delta / 120 is integer division done before the float conversion: 120 gives 1,
                // 240 gives 2, -120 gives -1, and any delta smaller than 120 in size gives 0.
                float x = e.Delta / 120;

                // Passes the cursor position to ScaleUtils.Zoom, and assigns the result through
                // ScaleBoard so the inverse matrix is rebuilt with it.
                this.ScaleBoard = ScaleUtils.Zoom(((IScaling)this).ScaleMatrix, this.BackgroundImage.Size, this.Size, new PointF(e.X, e.Y), x);
                this.Invalidate(false);
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Declared new, so it runs only when called through a Workbench reference. Disposal
        /// through Control or IDisposable reaches only Dispose(bool), which releases components but
        /// not the matrices or the paper.
        /// </summary>
        public new void Dispose()
        {
            if (m_scaleMatrix != null)
                m_scaleMatrix.Dispose();
            if (m_scaleMatrixRev != null)
                m_scaleMatrixRev.Dispose();
            if (Modifiable)
            {
                if (m_paper != null)
                    m_paper.Dispose();
            }
            base.Dispose(true);
        }

        /// <summary>
        /// With disposing true, it releases the component container before the base control cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Workbench
            // 
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Workbench_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseClick);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseDoubleClick);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Workbench_DragEnter);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.Workbench_MouseWheel);

            this.ResumeLayout(false);

        }
        #endregion

        #region Temp
        /// <summary>
        /// Cycle position for GetColor. It starts at 0, so the first colour returned is the one at
        /// index 1.
        /// </summary>
        private int colorIndex;
        private static bool tempTest = true;
        #endregion


    }

}
