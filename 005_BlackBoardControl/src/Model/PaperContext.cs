/*
 * Turns pen input into drawing calls on a Paper: each incoming InkPoint goes through
 * OnPenNewCoordinate, and OnPenUp closes the stroke. A pen-down flag shared by both paths marks
 * whether a stroke is in progress. The first point after the flag clears starts a stroke, and
 * later points extend it or erase. Pen up ends the object and clears the flag. The stroke width is
 * either the fixed PenWidth or, in variable-width mode with a PenWidthObject set, a step picked
 * from pen pressure at stroke start. The properties hold the pen colour, widths, mode and view
 * that these calls read.
 */
namespace BlackBoardControl.Model
{
    using BlackBoardControl.Controller;
    using RecordDrawing;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;

    public class PaperContext
    {
        private System.Drawing.Rectangle m_dirtyRect;
        private BlackBoardControl.Controller.ControllerMode m_controllerMode;
        private Color m_penColor;
        /// <summary>
        /// Fixed stroke width for whenever the variable-width path is not taken; it starts at 8
        /// until PenWidth is set.
        /// </summary>
        private float m_penWidth = 8f;
        private PenWidth m_penWidthObject;
        private PenWidthMode m_penWidthMode;
        private int m_pointCount = 0;
        /// <summary>
        /// Points of the current stroke. It is cleared when a new stroke starts and appended to on
        /// every coordinate, eraser strokes included.
        /// </summary>
        private List<InkPoint> m_pointQueue = new List<InkPoint>();
        private RecorderPlayer m_recplayer;
        private bool m_recordflag;
        /// <summary>
        /// These static fields are copied from TransparentWorkbench once, when PaperContext is first used, so
        /// later changes to the TransparentWorkbench values are not picked up here.
        /// </summary>
        public static string SHAPE_DEVICE_ID_MOUSE = TransparentWorkbench.SHAPE_DEVICE_ID_MOUSE;
        public static string SHAPE_DEVICE_ID_WACOM = TransparentWorkbench.SHAPE_DEVICE_ID_WACOM;
        public static int SHAPE_PRESSURE_NONE = TransparentWorkbench.SHAPE_PRESSURE_NONE;
        public static bool SHAPE_UP_POINT_FALSE = TransparentWorkbench.SHAPE_UP_POINT_FALSE;
        public static bool SHAPE_UP_POINT_TRUE = TransparentWorkbench.SHAPE_UP_POINT_TRUE;
        private int m_strokeColor;
        private TransparentWorkbench m_view;
        private float m_eraserWidth;
        /// <summary>
        /// True between the first coordinate of a stroke and pen up. Both the coordinate path and
        /// the pen-up path read it, and pen up resets it, so it is what separates one stroke from
        /// the next.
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
        /// <summary>
        /// The previous point of the stroke: the eraser wipes from here to the new point, and pen
        /// up ends the object at it.
        /// </summary>
        private InkPoint m_wacomPenLastInkPoint;
        private InkPoint[] m_wacomPenInkPts;
        private int m_wacomPenInkCtr;
        private int m_wacomPenInkPointCount;
        private float m_lastStrokePressure;
        private float m_lastVelocity;
        /// <summary>
        /// Width for the stroke in progress, passed to BeginNewObject. It is set on every
        /// const-width coordinate but read only when a stroke begins, so a stroke keeps the width
        /// it started with.
        /// </summary>
        private float m_lastWidth;
        private float m_lastX;
        private float m_lastY;
        private List<InkPoint> m_cachePointQueue;

        /// <summary>
        /// Entry point for each incoming point. Variable width needs both the mode and a
        /// PenWidthObject; if either is missing, the fixed PenWidth is copied into m_lastWidth and
        /// the point takes the const-width path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPenNewCoordinate(Paper paper, InkPoint point, bool draw)
        {
            if (this.m_penWidthMode == PenWidthMode.VariableWidth && this.m_penWidthObject != null)
            {
                this.OnWacomPenVariableWidthNewCoordinate(paper, point, draw);
            }
            else
            {
                this.m_lastWidth = this.m_penWidth;
                this.OnWacomPenConstWidthNewCoordinate(paper, point, draw);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWacomPenConstWidthNewCoordinate(Paper paper, InkPoint point, bool draw)
        {
            // The first point of a stroke starts it on the page and each later one extends it; in eraser
            // mode the page is erased from the last point to this one.
            bool first = !this.m_wacomPenDownFlag;
            // A stroke starts here when no pen-down is pending. The first point also becomes the
            // last point, so the eraser's first segment has zero length.
            if (first)
            {
                this.m_wacomPenDownFlag = true;
                this.m_wacomPenDownInkPoint = point;
                this.m_wacomPenLastInkPoint = point;
                this.m_pointQueue.Clear();
            }
            // Only the mode decides what happens: the eraser erases, and the pen begins an object
            // on the first point and extends it on later ones. Any other mode draws nothing, but
            // the point is still recorded.
            if (this.m_controllerMode == ControllerMode.DrawEraser)
            {
                paper.Erase(this.m_wacomPenLastInkPoint.ToPoint(), point.ToPoint(), (int)this.m_eraserWidth, null);
            }
            else if (this.m_controllerMode == ControllerMode.DrawPen && first)
            {
                paper.BeginNewObject(ObjectType.WatercolorPen, point.ToPointF(), null, this.m_penColor, this.m_lastWidth);
            }
            else if (this.m_controllerMode == ControllerMode.DrawPen)
            {
                paper.ModifyNewObject(point.ToPointF(), null, null, point);
            }
            // Updated after the mode branch, so the eraser above still used the previous point.
            this.m_wacomPenLastInkPoint = point;
            this.m_pointQueue.Add(point);
            // Passing false lets a caller feed many points and repaint once, as the pen-up replay
            // does.
            if (draw)
            {
                paper.InvalidateViews(false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnWacomPenVariableWidthNewCoordinate(Paper paper, InkPoint point, bool draw)
        {
            // The stroke takes the pen width's step for the pressure at pen down (steps over 0..1023).
            if (!this.m_wacomPenDownFlag)
            {
                List<float> widths = this.m_penWidthObject.PressureWidths;
                this.m_lastStrokePressure = point.Pressure;
                // Integer arithmetic, clamped to 0..count-1. With the four-entry medium table,
                // pressure 700 gives 2800 / 1024 = 2 and width 3.1, and pressure 1023 gives 3 and
                // width 3.8. Negative pressure gives 0. The table must not be empty.
                this.m_lastWidth = widths[Math.Min(widths.Count - 1, Math.Max(0, point.Pressure) * widths.Count / 1024)];
            }
            this.OnWacomPenConstWidthNewCoordinate(paper, point, draw);
        }

        /// <summary>
        /// Ends the stroke. The width mode is tested as in OnPenNewCoordinate, though both branches
        /// end in OnPenConstWidthUp.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnPenUp(Paper paper, List<InkPoint> points, bool draw)
        {
            if (this.m_penWidthMode == PenWidthMode.VariableWidth && this.m_penWidthObject != null)
            {
                this.OnPenVariableWidthUp(paper, points, draw);
            }
            else
            {
                this.OnPenConstWidthUp(paper, points, draw);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPenConstWidthUp(Paper paper, List<InkPoint> points, bool draw)
        {
            // A stroke handed over whole at pen up is fed point by point first.
            if (!this.m_wacomPenDownFlag && points != null)
            {
                // Replay goes through OnPenNewCoordinate with draw false. Width selection still
                // applies, and the views repaint once at the end rather than per point.
                foreach (InkPoint point in points)
                {
                    this.OnPenNewCoordinate(paper, point, false);
                }
            }
            // Only pen strokes are closed with EndNewObject, ending at the last point and passing
            // the full points list, which may be null; an eraser stroke simply ends. If no point
            // ever arrived, the flag is still false and nothing is ended.
            if (this.m_wacomPenDownFlag && this.m_controllerMode == ControllerMode.DrawPen)
            {
                paper.EndNewObject(this.m_wacomPenLastInkPoint.ToPointF(), null, null, this.m_wacomPenLastInkPoint, points);
            }
            // Clearing the flag makes the next coordinate start a fresh stroke and choose its
            // width again.
            this.m_wacomPenDownFlag = false;
            if (draw)
            {
                // InvalidateViews receives true here, while the per-point calls pass false.
                paper.InvalidateViews(true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPenVariableWidthUp(Paper paper, List<InkPoint> points, bool draw)
        {
            this.OnPenConstWidthUp(paper, points, draw);
        }

        public TransparentWorkbench View
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_view; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_view = value; }
        }

        public Color PenColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_penColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_penColor = value; }
        }

        public float PenWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_penWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_penWidth = value; }
        }

        /// <summary>
        /// Only consulted in VariableWidth mode; when it is null, that mode falls back to the fixed
        /// PenWidth.
        /// </summary>
        public PenWidth PenWidthObject
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_penWidthObject; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_penWidthObject = value; }
        }

        public float EraserWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_eraserWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_eraserWidth = value; }
        }

        /// <summary>
        /// A change mid-stroke takes effect on the next coordinate. Pen up calls EndNewObject only
        /// if the mode is DrawPen at that moment.
        /// </summary>
        public BlackBoardControl.Controller.ControllerMode Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_controllerMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_controllerMode = value; }
        }

        public PenWidthMode PenWidthMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_penWidthMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_penWidthMode = value; }
        }

        /// <summary>
        /// Starts with a black pen in DrawPen mode, a width of 8 from the field initialiser, and
        /// the width mode at its enum default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PaperContext()
        {
            this.m_penColor = Color.Black;
            this.m_controllerMode = ControllerMode.DrawPen;
        }
    }
}
