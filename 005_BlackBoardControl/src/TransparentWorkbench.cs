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
        IPaper m_paper;
        ControllerMode m_controllerMode;
        PenWidthMode m_penWidthMode;
        /// <summary>
        /// The designer-generated InitializeComponent must run before any other setup that touches
        /// child controls or event wiring.
        /// </summary>
        public TransparentWorkbench()
        {
            InitializeComponent();
        }
        private void m_contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }
        public IPaper Paper
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// This is an explicit IView implementation, so it is separate from Control.Handle. Code
        /// that holds the control as IView gets this value, not the window handle.
        /// </summary>
        IntPtr IView.Handle
        {
            get
            {
                return IntPtr.Zero;
            }
        }
        public bool Modifiable
        {
            get
            {
                return true;
            }
        }
        public RecorderPlayer RecPlayer
        {
            set
            {
            }
        }
        public bool RecordFlag
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public bool MouseTriggerFlag
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public bool PaintTriggerFlag
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public bool OcrFlag
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        public bool MouseDownFlag
        {
            get
            {
                return true;
            }
        }
        public Matrix ScaleBoard
        {
            set
            {
            }
        }
        /// <summary>
        /// IScaling.ScaleMatrix and ScaleMatrixRev are reached only through an IScaling reference.
        /// The public ScaleBoard is write-only, so callers set the scale there and read it back
        /// through the interface.
        /// </summary>
        Matrix IScaling.ScaleMatrix
        {
            get
            {
                return null;
            }
        }
        Matrix IScaling.ScaleMatrixRev
        {
            get
            {
                return null;
            }
        }
        public ControllerMode Mode
        {
            get
            {
                return default(ControllerMode);
            }
            set
            {
            }
        }
        public PenWidthMode PenWidthMode
        {
            get
            {
                return default(PenWidthMode);
            }
            set
            {
            }
        }
        #endregion
        Color m_penColor;
        float m_penWidth;
        PenWidth m_penWidthObject;
        #region abnc
        /// <summary>
        /// EditorBrowsable Always keeps PenColor, PenWidth and EraserWidth visible in IntelliSense.
        /// PenWidthObject below is marked Never, so it is hidden from editors but still public and
        /// callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color PenColor
        {
            get
            {
                return default(Color);
            }
            set
            {
            }
        }
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float PenWidth
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PenWidth PenWidthObject
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        float m_eraserWidth;
        bool m_ctrlPressed;
        [EditorBrowsable(EditorBrowsableState.Always)]
        public float EraserWidth
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        public bool CtrlPressed
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        Form ParentForm
        {
            get
            {
                return null;
            }
        }
        public bool AllowChangeCusor
        {
            get
            {
                return true;
            }
            set
            {
            }
        }
        /// <summary>
        /// This explicit IView.Invalidate is separate from Control.Invalidate. A call made on a
        /// TransparentWorkbench reference binds to the Control method, not this one.
        /// </summary>
        void IView.Invalidate()
        {
        }
        /// <summary>
        /// The IController mouse methods are explicit implementations. They run only when the
        /// caller holds the control as IController, not through the WinForms mouse events wired to
        /// the Workbench_* handlers.
        /// </summary>
        void IController.OnMouseDown(MouseEventArgs argEvent)
        {
        }
        void IController.OnMouseMove(MouseEventArgs argEvent)
        {
        }
        void IController.OnMouseUp(MouseEventArgs argEvent)
        {
        }
        void IController.OnMouseClick(MouseEventArgs argEvent)
        {
        }
        void IController.OnDoubleMouseClick(MouseEventArgs argEvent)
        {
        }
        #endregion
        Matrix m_scaleMatrix;
        Matrix m_scaleMatrixRev;
        Point m_LMouseLastPoint = new Point();
        /// <summary>
        /// There is one handler per tool (select, pen, eraser, image, arrow, smart tag). Each
        /// handler implements IEventHandler, so the workbench can pass mouse input to whichever one
        /// matches the current mode.
        /// </summary>
        IEventHandler[] m_eventHandlers;
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event LMouseUpTranslatedEventHandler LMouseUpTranslated;
        public event EventHandler<FindObject2DFinishedEventArgs> MouseMoveFindObject2DFinished;
        public event EventHandler<FindObject2DFinishedEventArgs> MouseClickFindObject2DFinished;
        /// <summary>
        /// Shared lock object for creating new objects. Any code that adds objects from pen
        /// callbacks and from the UI thread should take this same lock.
        /// </summary>
        object m_newObjectLock = new object();
        RecorderPlayer m_recplayer = null;
        bool m_mousedownflag;
        float m_sx;
        float m_sy;
        /// <summary>
        /// Recording, mouse triggering, painting and OCR flags all start true, so a new workbench
        /// has every feature on until a caller turns it off.
        /// </summary>
        bool m_recordflag = true;
        bool m_mousetriggerflag = true;
        bool m_painttriggerflag = true;
        bool m_ocrFlag = true;
        #region 调试用按钮
        private Button m_debugcontainer = null;

        public Button DebugContainer
        {
            get { return null; }
            set { }
        }
        #endregion
        #region anoto
        #region 变量
        private bool   m_anotoPenDownFlag = false;
        /// <summary>
        /// Fixed offset applied to Anoto pen positions on each axis (45 horizontally, 35
        /// vertically). Changing these numbers moves every Anoto stroke by that amount.
        /// </summary>
        private float  m_anotoPenSx       = 45; //鼠标笔偏移
        private float  m_anotoPenSy       = 35; //鼠标笔偏移
        private bool   m_anotoPenIsFirstPoint;
        private Point  m_anotoPenDownPoint;
        private Point  m_anotoPenLastPoint;
        /// <summary>
        /// Fixed-size buffer of 5000 points for one Anoto stroke. m_anotoPenCtr indexes into it, so
        /// the counter must stay below 5000 or writes will throw IndexOutOfRangeException.
        /// </summary>
        private PointF[] m_anotoPenPts   = new PointF[5000];
        private int    m_anotoPenCtr     = 0;
        private DashStyle m_anotoPenDashStyle = DashStyle.Solid;
        private int    m_anotoPenPointCount   = 0;
        #endregion
        #endregion
        #region wacom
        /// <summary>
        /// The Wacom fields mirror the Anoto ones, plus InkPoint buffers that carry pressure.
        /// Unlike m_anotoPenPts, m_wacomPenPts starts as null and must be allocated before the
        /// first point is stored.
        /// </summary>
        private bool m_wacomPenDownFlag;
        private int m_wacomPenSx;
        private int m_wacomPenSy;
        private bool m_wacomPenIsFirstPoint;
        private Point m_wacomPenDownPoint;
        private Point m_wacomPenLastPoint;
        private PointF[] m_wacomPenPts;
        private int m_wacomPenCtr;
        private DashStyle m_wacomPenDashStyle;
        private int m_wacomPenPointCount;
        private InkPoint m_wacomPenDownInkPoint;
        private InkPoint m_wacomPenLastInkPoint;
        private InkPoint[] m_wacomPenInkPts;
        private int m_wacomPenInkCtr;
        private int m_wacomPenInkPointCount;
        #endregion
        #region anoto

        #region IAnotoPenController 成员
        void IAnotoPenController.OnPenDown(string deviceSerial, ulong time, byte penDownSeqNbr, bool isValidColor, byte r, byte g, byte b, bool isSpcdGenerated)
        {
        }

        void IAnotoPenController.OnPenNewCoordinate(string deviceSerial, ulong time, string page, int x, int y, byte imgSeqNbr, byte force, int pririraBookAuWidth, int pririraBookAuHeight)
        {
        }

        void IAnotoPenController.OnPenUp(string deviceSerial, ulong time, byte penDownSeqNbr, bool isSpcdGenerated, bool isDraw)
        {
        }
        #endregion
        #endregion
        #region wacom


        #region IWacomPenController 成员
        void IWacomPenController.OnPenNewCoordinate(InkPoint point)
        {
        }


        /// <summary>
        /// 压力值笔宽
        /// </summary>
        /// <param name="point">Wacom Network API传过来的墨迹</param>
        private void OnWacomPenConstWidthNewCoordinate(InkPoint point)
        {
        }

        /// <summary>
        /// 速度值笔宽
        /// </summary>
        /// <param name="point">Wacom Network API传过来的墨迹</param>
        private void OnWacomPenVariableWidthNewCoordinate(InkPoint point)
        {
        }




        void IWacomPenController.OnPenUp(List<InkPoint> points)
        {
        }

        private void OnPenConstWidthUp(List<InkPoint> points)
        {
        }

        private void OnPenVariableWidthUp(List<InkPoint> points)
        {
        }
        #endregion
        #endregion
        #region wacom
        /// <summary>
        /// Public, mutable, per-instance weight used when smoothing velocity for variable-width
        /// strokes. Values should stay in the range 0 to 1 for a weighted blend.
        /// </summary>
        public float VELOCITY_FILTER_WEIGHT = 0.9f;
        float m_maxStrokeWidth;
        float m_minStrokeWidth;
        public void setMaxStrokeWidth(float width)
        {
        }
        public void setMinStrokeWidth(float width) 
        { 
        }
        /// <summary>
        /// Shared across all instances. Because it is static and not readonly, changing it affects
        /// every workbench.
        /// </summary>
        static float POINT_SHADOW_RADIUS = 0.3f;

        float m_lastStrokePressure; //压力值笔宽
        float m_lastVelocity; //用于速度值笔宽
        /// <summary>
        /// -1 marks "no previous point yet" for the last width and the last X and Y positions.
        /// These must be reset to -1 at the start of each stroke so the first point is not joined
        /// to the previous stroke.
        /// </summary>
        float m_lastWidth = -1;
        float m_lastX = -1;
        float m_lastY = -1;
        int m_strokeColor;
        Rectangle m_dirtyRect;
        int m_pointCount;
        /// <summary>
        /// Public velocity threshold, compared against the value that m_lastVelocity tracks.
        /// Changing it moves the point where stroke width switches behaviour.
        /// </summary>
        public float THRESHOLD_VELOCITY = 90;
        /// <summary>
        /// m_pointQueue holds the points of the current stroke. m_cachePointQueue and
        /// m_pointRecycle are kept as separate lists, so a point should sit in only one of them at
        /// a time.
        /// </summary>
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
            return 0;
        }
        /// <summary>
        /// Device IDs are public static strings that are not readonly. Any code can reassign them,
        /// and that changes the value for every instance.
        /// </summary>
        public static string SHAPE_DEVICE_ID_MOUSE = "0xc1";
        public static string SHAPE_DEVICE_ID_WACOM = "0xc6";
        public int ComputePressure(InkPoint[] pts, int ctr)
        {
            return 0;
        }
        /// <summary>
        /// SHAPE_PRESSURE_NONE and the SHAPE_UP_POINT flags are static and mutable in the same way.
        /// Treat them as constants and never assign to them.
        /// </summary>
        public static int SHAPE_PRESSURE_NONE = 0;
        private void expandDirtyRect(float historicalX, float historicalY)
        {
 
        }
        public static bool SHAPE_UP_POINT_TRUE = true;
        public static bool SHAPE_UP_POINT_FALSE = false;

        private void resetDirtyRect(int eventX, int eventY)
        {
 
        }
        /// <summary>
        /// The params array lets callers pass one or many points without building an array
        /// themselves.
        /// </summary>
        private Point[] PaperPoints(params Point[] argPoints)
        {
            return null;
        }
        #endregion
        #region uc
        /// <summary>
        /// Move focus image to front.
        /// </summary>
        public void MoveToFront()
        {
        }
        /// <summary>
        /// Move focus image to back.
        /// </summary>
        public void MoveToBack()
        {
        }
        /// <summary>
        /// Copy focus image.
        /// </summary>
        public void CopyObject()
        {
        }
        /// <summary>
        /// Past Object from clipboard.
        /// </summary>
        public void PastObject()
        {
        }
        /// <summary>
        /// Mouse up the mouse line.
        /// </summary>
        public void ForceMouseUp()
        {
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
            return 0;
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
            return 0;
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
            return null;
        }
        /// <summary>
        /// 判断笔游的点是否连续
        /// </summary>
        /// <param name="auX"></param>
        /// <param name="auY"></param>
        /// <returns></returns>
        public bool IsSameToLastPoint(int auX, int auY, int pririraBookAuWidth, int pririraBookAuHeight)
        {
            return true;
        }
        #endregion

        #region wacom

        /// <summary>
        /// degree is the rotation of the Wacom book. Width and height may swap for a quarter turn,
        /// which is why GetWacomBookSize takes degree as well as the raw size.
        /// </summary>
        public int[] GetWacomToPixel(int waX, int waY, int screenWidth, int screenHeight, int bookWidth, int bookHeight, int degree)
        {
            return null;
        }

        public int[] GetWacomLeftTopOriginalPoint(int waX, int waY, int bookWidth, int bookHeight, int degree)
        {
            return null;
        }

        private Size GetWacomBookSize(int bookWidth, int bookHeight, int degree)
        {
            return Size.Empty;
        }

        /// <summary>
        /// Check each point with the same book size and degree used for conversion, otherwise a
        /// point near an edge may be accepted by one method and rejected by the other.
        /// </summary>
        public bool IsValidWacomPoint(int waX, int waY, int bookWidth,int bookHeight,int degree)
        {
            return true;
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
            return null;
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
            return null;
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
        /// <summary>
        /// Overload that also passes the InkPoint buffer and its counter by ref, along with the
        /// pressure value.
        /// </summary>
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
        }
        bool m_allowChangeCusor;

        public void SetPenCursor()
        {
        }
        private void Workbench_Paint(object sender, PaintEventArgs e)
        {
        }
        private void Workbench_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void Workbench_MouseMove(object sender, MouseEventArgs e)
        {
        }
        private void Workbench_MouseUp(object sender, MouseEventArgs e)
        {
        }
        private void Workbench_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void Workbench_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }
        private void Workbench_MouseCaptureChanged(object sender, EventArgs e)
        {
        }
        private void Workbench_DragEnter(object sender, DragEventArgs e)
        {
        }
        private void Workbench_MouseWheel(object sender, MouseEventArgs e)
        {
        }
        /// <summary>
        /// The new keyword hides Component.Dispose instead of overriding it. A call made through a
        /// Component or IDisposable reference runs the base Dispose and skips this method.
        /// </summary>
        public new void Dispose()
        {
        }
        /// <summary>
        /// This is the override that Component.Dispose() calls. Releasing components belongs here,
        /// guarded by disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
        private void InitializeComponent()
        {
        }
        /// <summary>
        /// The base class gives an empty body for every IEventHandler method, so each tool
        /// overrides only the events it reacts to and ignores the rest.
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
            }
            Cursor m_cursorHolder;
            bool m_lMoved;
            /// <summary>
            /// m_selectResult and m_hitResult are set on mouse down. Move and up read them, so the
            /// down event must always come first.
            /// </summary>
            int m_selectResult;
            int m_hitResult;
            Point m_downPoint;
            Point m_lastPoint;
            bool m_translated;
            bool m_calcCenter;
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
            #region mouse event
            public override void OnRMouseDown(MouseEventArgs argEvent)
            {
 
            }
            private void MoveToFirstClick(object sender, EventArgs e)
            {
            }
            private void MoveFrontClick(object sender, EventArgs e)
            {
  
            }
            private void MoveBackClick(object sender, EventArgs e)
            {
                
            }
            private void MoveToLastClick(object sender, EventArgs e)
            {

            }
            private void MoveToBottomLayerClick(object sender, EventArgs e)
            {
            }
            private void MoveToMiddleLayerClick(object sender, EventArgs e)
            {
            }
            private void MoveToTopLayerClick(object sender, EventArgs e)
            {
            }
            private void GroupClick(object sender, EventArgs e)
            {

            }
            private void UngroupClick(object sender, EventArgs e)
            {
            }
            private void AddImageClick(object sender, EventArgs e)
            {

            }

            private void DeleteClick(object sender, EventArgs e)
            {
            }
            private void PasteImageFromClipboardClick(object sender, EventArgs e)
            {
            }
            private void CopyClick(object sender, EventArgs e)
            {
            }
            private void CutClick(object sender, EventArgs e)
            {
            }
            private void PasteClick(object sender, EventArgs e)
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
            }
            private Win32.RECT DrawSelectRect(Point argStart, Point argEnd)
            {
                return default(Win32.RECT);
            }
            /// <summary>
            /// Builds a rectangle from two corners in either order, so a drag in any direction
            /// gives a positive width and height.
            /// </summary>
            private Rectangle GetNormalRect(Point argPoint1, Point argPoint2)
            {
                return Rectangle.Empty;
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
            }
            public override void OnLMouseMove(MouseEventArgs argEvent)
            {
            }

            public override void OnLMouseUp(MouseEventArgs argEvent)
            {
            }
            #endregion
            public override void OnMouseMove(MouseEventArgs argEvent)
            {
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
            int ctr = 0;
            DashStyle dashStyle;
            int pointCount = 0;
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
        /// Smart tag tool. It reacts to clicks as well as drags and raises the workbench's
        /// FindObject2DFinished events with the objects found at a location.
        /// </summary>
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
            }
            private void OnMouseMoveFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
            }
            private void MouseMoveFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
            }
            private void OnMouseClickFindObject2DFinished(FindObject2DFinishedEventArgs e)
            {
            }
            private void MouseClickFindObject2DFinished(List<IObject2D> object2Ds, Point location)
            {
            }
        }

        /// <summary>
        /// This interface is private to the workbench. Only the nested handler classes implement
        /// it, so it can change without touching outside callers.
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

        static bool tempTest = true;
        private int colorIndex = 0;
        /// <summary>
        /// Container created by the designer. It is disposed in Dispose(bool) together with any
        /// components it holds.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
