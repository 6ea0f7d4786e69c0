/*
 * Holds one page of a drawing board. Its objects live in an array of linked lists, one per Layer
 * value, and each list is drawn from head to tail, so later nodes cover earlier ones. Views pass
 * pointer positions in view coordinates, and the editing methods map them to page coordinates
 * through the view's reverse scale matrix. They then change objects or the selection and call
 * Changed, which marks the page and all per-layer pictures for redrawing and invalidates the
 * views. The selection holds the lists' own nodes, so objects can be reordered or moved between
 * layers in place. Before an undoable change the layers are copied into a memento on the undo
 * stack, and Undo and Redo swap such copies between two stacks.
 */
namespace BlackBoardControl.Model
{
    using BlackBoardControl.History;
    using BlackBoardControl.Model.Object;
    using BlackBoardControl.Properties;
    using BlackBoardControl.Util.Win32;
    using BlackBoardControl.View;
    using Entity;
    using Entity.Bean;
    using q3uifC6dT931xg0UY6;
    using RecordDrawing;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Binary serialization writes only the fields without NonSerialized. The layer lists, views,
    /// selection, picture caches and both undo stacks are marked NonSerialized, so they are not
    /// part of a serialized page.
    /// </summary>
    [Serializable]
    public class Paper : IPaper, IDisposable, ICloneable, ILayer, ICaretaker, IOriginator
    {

        static Paper()
        {
            KYJngMCOCJNSf8T7gH.CycVm4iFU();
            hU4x3GePSuIEn9q1kR.Rul53eN1pQAkHhMgbS.ma70aBPzgjicI();
            // One slot per PasteType name, indexed by (int)PasteType. The clipboard is static, so
            // objects copied on one page can be pasted on any other page in the process.
            s_clipboard = new IObject2D[Enum.GetNames(typeof(PasteType)).Length];
            s_clipboardMulti = new List<IObject2D>();
            // Read once and given by the constructor to each new page as its back image name.
            BACK_IMAGE_DEFAULT_NAME = KYJngMCOCJNSf8T7gH.Ushn1vyok(0xef0);
        }

        /// <summary>
        /// Builds an empty page. There is one object list and one cached layer picture per Layer
        /// name, a white back colour, a fresh Guid as id and the creation time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Paper(IDocument argDocument)
        {
            this.m_document = argDocument;
            if (argDocument != null)
            {
                // Without a document the size stays empty. Page bitmaps then fall back to 1×1 in
                // NewPageBitmap, and RenderLayers fills an empty rectangle.
                this.m_size = argDocument.PaperSize;
            }
            // Both arrays are indexed with (int)Layer throughout the class, which assumes the
            // Layer values run from zero upward with no gaps.
            this.m_objects = new LinkedList<IObject2D>[Enum.GetNames(typeof(Layer)).Length];
            this.m_screenshots = new BlackBoardControl.Model.Screenshot[this.m_objects.Length];
            for (int i = 0; i < this.m_objects.Length; i++)
            {
                this.m_objects[i] = new LinkedList<IObject2D>();
                this.m_screenshots[i] = new BlackBoardControl.Model.Screenshot();
            }
            this.m_views = new List<IView>();
            this.m_selectedObjects = new List<LinkedListNode<IObject2D>>();
            this.m_selectedObjectsMap = new Dictionary<LinkedListNode<IObject2D>, int>();
            this.m_createDateTime = DateTime.Now;
            this.m_id = Guid.NewGuid().ToString();
            this.m_backColor = Color.White;
            this.m_backImageName = BACK_IMAGE_DEFAULT_NAME;
            this.m_boundVisible = true;
            // Starting as true makes the first buffered render or GetScreenshotCache build the
            // page bitmap.
            this.m_isNeedRedraw = true;
            this._paperContext = new PaperContext();
        }

        /// <summary>
        /// Only the field initializers run here. The two undo stacks exist, but the object lists,
        /// picture caches, views and selection stay null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Paper()
        {

        }

        public IDocument Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_document;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_document = value;
            }
        }

        public PaperContext PaperContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._paperContext;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._paperContext = value;
            }
        }

        #region 整体移动本页
        /// <summary>
        /// 整体移动本页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveImage()
        {
            this.SelectAllObjects();
        }
        #endregion

        public Color BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_backColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change of colour takes an undo step. The memento is taken before the
                // assignment, so undoing brings back the previous colour.
                if (this.m_backColor != value)
                {
                    this.SaveStateToMemento("BackColor");
                    this.m_backColor = value;
                    this.Changed();
                }
            }
        }

        /// <summary>
        /// Set by AddBackGroundColor and AddBackGroundImage, and put back by undo and redo together
        /// with the objects.
        /// </summary>
        public string BackImageName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_backImageName;
            }
        }

        /// <summary>
        /// True while any selected node belongs to a group. SelectNode and GroupObjects set it;
        /// ClearSelectedObjects and UngroupObjects clear it.
        /// </summary>
        internal bool Grouped
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_grouped;
            }
        }

        /// <summary>
        /// True once a locked object joins the selection or LockObjects runs on a non-empty
        /// selection. It is reset by ClearSelectedObjects and UnlockObjects.
        /// </summary>
        internal bool Locked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_locked;
            }
        }

        /// <summary>
        /// Set by Changed. Cleared when the full-page bitmap is rebuilt and after an unbuffered
        /// render.
        /// </summary>
        public bool IsNeedRedraw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_isNeedRedraw;
            }
        }

        /// <summary>
        /// True only while one of the capture methods that set it is drawing the layers into a
        /// bitmap.
        /// </summary>
        public bool IsCaptureing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_isCaptureing;
            }
        }

        /// <summary>
        /// Chooses between RenderWithBuffer and RenderNoBuffer in Render.
        /// </summary>
        public bool IsUseScreenshotBitmap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_isUseScreenshotBitmap;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_isUseScreenshotBitmap = value;
            }
        }

        /// <summary>
        /// The picture kept by CaptureEntireRegionBitmapIncrement. It is null until that method's
        /// first call and is released only in Dispose.
        /// </summary>
        public Bitmap CaptureingBitmap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_captureingBitmap;
            }
        }

        /// <summary>
        /// The cached full-page bitmap. It is disposed and replaced whenever it is rebuilt, so a
        /// caller should not hold it across changes or dispose it.
        /// </summary>
        public Bitmap Screenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_screenshot;
            }
        }

        /// <summary>
        /// Counts every object in every layer, the backdrop layer and erasers included.
        /// </summary>
        public int ObjectCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int count = 0;
                foreach (LinkedList<IObject2D> list in this.m_objects)
                {
                    count += list.Count;
                }
                return count;
            }
        }

        /// <summary>
        /// Set by Changed; no method of this class resets it.
        /// </summary>
        public bool IsUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_isUpdated;
            }
        }

        /// <summary>
        /// Set by Changed. The setter lets a caller reset it after handling the change.
        /// </summary>
        public bool IsPeriodUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_isPeriodUpdated;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_isPeriodUpdated = value;
            }
        }

        public DateTime CreateDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_createDateTime;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_createDateTime = value;
            }
        }

        /// <summary>
        /// A new Guid string is made by the constructor, so a clone gets its own id.
        /// </summary>
        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_id = value;
            }
        }

        /// <summary>
        /// A view already known is not added twice. The first modifiable view seen while no
        /// modifiable view is set becomes the one that takes new drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddViews(params IView[] argViews)
        {
            foreach (IView view in argViews)
            {
                if (!this.m_views.Contains(view))
                {
                    this.m_views.Add(view);
                }
                if (view.Modifiable && this.m_modifiableView == null)
                {
                    this.m_modifiableView = view;
                }
            }
        }

        /// <summary>
        /// When the removed view was the modifiable one, the next modifiable view left in the list
        /// takes its place, or null if there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelViews(params IView[] argViews)
        {
            foreach (IView view in argViews)
            {
                this.m_views.Remove(view);
                if (this.m_modifiableView == view)
                {
                    this.m_modifiableView = this.m_views.Find(v => v.Modifiable);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearViews()
        {
            this.m_views.Clear();
            this.m_modifiableView = null;
        }

        public IView ModifiableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_modifiableView;
            }
        }

        /// <summary>
        /// Iterates over a copy of the list, so a view's Invalidate handler can add or remove views
        /// without breaking the loop. With false only the modifiable view repaints, which
        /// ModifyNewObject uses while a stroke is being drawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateViews(bool argAllViews)
        {
            foreach (IView view in this.m_views.ToArray())
            {
                if (argAllViews || view == this.m_modifiableView)
                {
                    view.Invalidate();
                }
            }
        }

        /// <summary>
        /// Reads the X and Y scale from the matrix elements m11 and m22 and ignores rotation or
        /// shear. For a matrix scaling by 2 and 0.5 the elements start {2, 0, 0, 0.5}, giving 2 and
        /// 0.5. Without scaling both are 1 and the result is false. The client size is written only
        /// for WinForms controls and is otherwise left as passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetScale(IView argView, ref float argScaleX, ref float argScaleY, ref int argClientWidth, ref int argClientHeight)
        {
            System.Windows.Forms.Control control = argView as System.Windows.Forms.Control;
            if (control != null)
            {
                argClientWidth = control.ClientSize.Width;
                argClientHeight = control.ClientSize.Height;
            }
            IScaling scaling = argView as IScaling;
            if (scaling == null || scaling.ScaleMatrix == null)
            {
                argScaleX = 1f;
                argScaleY = 1f;
                return false;
            }
            float[] elements = scaling.ScaleMatrix.Elements;
            argScaleX = elements[0];
            argScaleY = elements[3];
            return true;
        }

        /// <summary>
        /// The same as the private overload, with the client size thrown away.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetScale(IView argView, ref float argScaleX, ref float argScaleY)
        {
            int width = 0;
            int height = 0;
            return this.GetScale(argView, ref argScaleX, ref argScaleY, ref width, ref height);
        }

        /// <summary>
        /// The point is copied unchanged first, so when the view has no reverse matrix the caller
        /// still gets the view point and false. With a reverse matrix that halves both axes, view
        /// (200, 100) becomes page (100, 50).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MapCoordinate(PointF argPointView, IView argView, ref PointF argPointPaper)
        {
            argPointPaper = argPointView;
            IScaling scaling = argView as IScaling;
            if (scaling == null || scaling.ScaleMatrixRev == null)
            {
                return false;
            }
            PointF[] points = new PointF[] { argPointView };
            scaling.ScaleMatrixRev.TransformPoints(points);
            argPointPaper = points[0];
            return true;
        }

        /// <summary>
        /// Maps two opposite corners and rebuilds the rectangle from their minimum and maximum, so
        /// a transform that flips an axis still yields a positive width and height. Both calls test
        /// the same view, so they succeed or fail together and the first result stands for both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MapCoordinate(Rectangle argRectView, IView argView, ref RectangleF argRectPaper)
        {
            PointF topLeft = PointF.Empty;
            PointF bottomRight = PointF.Empty;
            bool mapped = this.MapCoordinate(new PointF(argRectView.Left, argRectView.Top), argView, ref topLeft);
            this.MapCoordinate(new PointF(argRectView.Right, argRectView.Bottom), argView, ref bottomRight);
            argRectPaper = RectangleF.FromLTRB(Math.Min(topLeft.X, bottomRight.X), Math.Min(topLeft.Y, bottomRight.Y),
                Math.Max(topLeft.X, bottomRight.X), Math.Max(topLeft.Y, bottomRight.Y));
            return mapped;
        }

        #region 渲染到指定图形设备上
        /// <summary>
        /// Picks the drawing path by IsUseScreenshotBitmap. Both paths draw the object being made
        /// and the selection frame on top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Render(Graphics argGraphics, IView argView)
        {
            if (this.m_isUseScreenshotBitmap)
            {
                this.RenderWithBuffer(argGraphics, argView);
            }
            else
            {
                this.RenderNoBuffer(argGraphics, argView);
            }
        }

        /// <summary>
        /// The page bitmap is rebuilt when it is missing or the page has changed; otherwise one
        /// bitmap copy replaces drawing every object. The graphics state is saved and restored so
        /// the view's scale transform does not stay on the caller's Graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenderWithBuffer(Graphics argGraphics, IView argView)
        {
            if (this.m_screenshot == null || this.m_isNeedRedraw || this.m_isNeedRedrawScreenshot)
            {
                ImageUtils.DisposeImage(ref this.m_screenshot);
                this.m_screenshot = this.CaptureEntireRegionBitmap(0, this.m_objects.Length - 1, null);
                this.m_isNeedRedraw = false;
                this.m_isNeedRedrawScreenshot = false;
            }
            GraphicsState state = argGraphics.Save();
            IScaling scaling = argView as IScaling;
            if (scaling != null && scaling.ScaleMatrix != null)
            {
                argGraphics.MultiplyTransform(scaling.ScaleMatrix);
            }
            // The bitmap is in page pixels; the view transform multiplied in above scales it to
            // the view.
            argGraphics.DrawImage(this.m_screenshot, 0, 0, this.m_screenshot.Width, this.m_screenshot.Height);
            this.RenderHolder(argGraphics, argView);
            argGraphics.Restore(state);
        }

        /// <summary>
        /// Draws every object on each paint under the view's scale. Afterwards it clears the redraw
        /// flag, as RenderWithBuffer does after a rebuild.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenderNoBuffer(Graphics argGraphics, IView argView)
        {
            GraphicsState state = argGraphics.Save();
            IScaling scaling = argView as IScaling;
            if (scaling != null && scaling.ScaleMatrix != null)
            {
                argGraphics.MultiplyTransform(scaling.ScaleMatrix);
            }
            this.RenderLayers(argGraphics, 0, this.m_objects.Length - 1, this.m_backColor);
            this.RenderHolder(argGraphics, argView);
            argGraphics.Restore(state);
            this.m_isNeedRedraw = false;
        }
        #endregion

        #region 为打印而渲染
        /// <summary>
        /// Draws in page coordinates with no view transform and without the object being drawn or
        /// the selection frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Print(Graphics argGraphics)
        {
            this.RenderLayers(argGraphics, 0, this.m_objects.Length - 1, this.m_backColor);
        }
        #endregion

        #region 渲染选择框
        /// <summary>
        /// The frame is dashed, orange for a group and blue otherwise. The anchors are filled white
        /// and outlined in blue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderBound(Graphics argGraphics, GraphicsPath argBound, bool argGroupVisible, IView argView)
        {
            using (Pen pen = new Pen(argGroupVisible ? Color.DarkOrange : Color.DodgerBlue, 1f))
            {
                pen.DashStyle = DashStyle.Dash;
                argGraphics.DrawPath(pen, argBound);
            }
            using (GraphicsPath anchors = new GraphicsPath())
            {
                AddAnchors(anchors, argBound.GetBounds());
                argGraphics.FillPath(Brushes.White, anchors);
                argGraphics.DrawPath(Pens.DodgerBlue, anchors);
            }
        }

        /// <summary>
        /// Each anchor is a 6×6 square centred on its point. The rotation circle is 8 wide and
        /// spans from 24 to 16 above the top edge, so it is centred 20 above it, as HitObjects
        /// tests. For bound (10, 50, 100, 40) the circle is centred at (60, 30).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAnchors(GraphicsPath argPath, RectangleF argBound)
        {
            // The eight scale anchors in ScaleAnchor order, then the rotation anchor above the top edge.
            foreach (PointF point in ScaleAnchorPoints(argBound))
            {
                argPath.AddRectangle(new RectangleF(point.X - 3f, point.Y - 3f, 6f, 6f));
            }
            argPath.AddEllipse(argBound.Left + argBound.Width / 2f - 4f, argBound.Top - 24f, 8f, 8f);
        }

        /// <summary>
        /// Copies only the first figure of the path; an empty path gives an empty result. The
        /// caller owns and disposes the returned path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GraphicsPath GetFirstSubPath(GraphicsPath argPath)
        {
            GraphicsPath subPath = new GraphicsPath();
            using (GraphicsPathIterator iterator = new GraphicsPathIterator(argPath))
            {
                bool isClosed;
                iterator.NextSubpath(subPath, out isClosed);
            }
            return subPath;
        }

        /// <summary>
        /// Called on each render of the selection frame. It resets the rotation centre to the
        /// middle of the bound, which Rotate uses when told not to compute it, and rebuilds the
        /// eight tracker rectangles by rounding the 6×6 anchor squares.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAnchors(GraphicsPath argPath)
        {
            RectangleF bound = argPath.GetBounds();
            this.m_scaleAnchors = ScaleAnchorPoints(bound);
            this.m_rotateCenter = new PointF(bound.Left + bound.Width / 2f, bound.Top + bound.Height / 2f);
            this.m_trackers = new Rectangle[this.m_scaleAnchors.Length];
            for (int i = 0; i < this.m_scaleAnchors.Length; i++)
            {
                this.m_trackers[i] = Rectangle.Round(new RectangleF(this.m_scaleAnchors[i].X - 3f, this.m_scaleAnchors[i].Y - 3f, 6f, 6f));
            }
        }
        #endregion

        /// <summary>
        /// Makes an object in one call. Regions and images are added at once with an undo step.
        /// Text goes to SetText with the unmapped position, because SetText maps it itself. Other
        /// types run Begin and End at the same position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams)
        {
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            switch (argObjectType)
            {
                case ObjectType.Region:
                    // argParams: the outline (PointF[][] frames or a GraphicsPath), then the fill colour.
                    Color color = (Color)argParams[1];
                    // Any outline that is not a GraphicsPath must be a PointF[][], or the cast
                    // throws.
                    Object2D region = argParams[0] is GraphicsPath
                        ? new BlackBoardControl.Model.Object.Vector.Region2D(this, (GraphicsPath)argParams[0], color)
                        : new BlackBoardControl.Model.Object.Vector.Region2D(this, (PointF[][])argParams[0], color);
                    // The memento is taken after the object is built but before it is added, so
                    // undoing removes just this object.
                    this.SaveStateToMemento(argObjectType.ToString());
                    this.AddObject(Layer.StageLayerTop, region);
                    break;
                case ObjectType.Image:
                    // argParams: image file name, image size, image.
                    this.SaveStateToMemento(argObjectType.ToString());
                    // Pictures go to the middle layer, under strokes and text, which
                    // GetLayerByObjectType and paste also follow.
                    this.AddObject(Layer.StageLayerMiddle, new BlackBoardControl.Model.Object.Raster.Image2D(this, point, (string)argParams[0], (Size)argParams[1], (Image)argParams[2]));
                    break;
                case ObjectType.Text:
                    this.SetText(Point.Round(argPosition), argView, argParams);
                    break;
                default:
                    // A stroke or an arrow made in one go is a dot at the position.
                    this.BeginNewObject(argObjectType, argPosition, argView, argParams);
                    this.EndNewObject(argPosition, argView);
                    break;
            }
        }

        /// <summary>
        /// Starts an interactive drawing. The object under construction is kept in m_objectHolder
        /// and drawn by RenderHolder until EndNewObject adds it to the page. The requested type is
        /// remembered so EndNewObject can turn a Region outline into a filled region and name the
        /// undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginNewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams)
        {
            // argParams: WatercolorPen and Region: colour, width, and either a DashStyle or true for a
            // highlighter; Arrow: colour, width, DashStyle; Eraser: width.
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            // A null view keeps the current modifiable view, which is the one repainted while the
            // object grows.
            this.m_modifiableView = argView ?? this.m_modifiableView;
            this.m_newObjectType = argObjectType;
            // The third parameter counts as a dash style only when it is a DashStyle. The value
            // true, used to ask for a highlighter, falls back to Solid here.
            DashStyle dashStyle = (argParams.Length > 2 && argParams[2] is DashStyle) ? (DashStyle)argParams[2] : DashStyle.Solid;
            switch (argObjectType)
            {
                case ObjectType.WatercolorPen:
                case ObjectType.Region:
                    // true.Equals matches only a boxed true, so a DashStyle in this position draws
                    // a normal pen.
                    if (argParams.Length > 2 && true.Equals(argParams[2]))
                    {
                        this.m_objectHolder = new BlackBoardControl.Model.Object.Vector.HighlightPen2D(this, point, (Color)argParams[0], Convert.ToSingle(argParams[1]));
                    }
                    else
                    {
                        this.m_objectHolder = new BlackBoardControl.Model.Object.Vector.WatercolorPen2D(this, point, (Color)argParams[0], Convert.ToSingle(argParams[1]), dashStyle, null);
                    }
                    break;
                case ObjectType.Eraser:
                    // The eraser is drawn in the page's back colour with the width given as its
                    // only parameter.
                    this.m_objectHolder = new BlackBoardControl.Model.Object.Vector.Eraser2D(this, point, this.m_backColor, Convert.ToSingle(argParams[0]));
                    break;
                case ObjectType.Arrow:
                    this.m_objectHolder = new BlackBoardControl.Model.Object.Vector.Arrow2D(this, point, point, (Color)argParams[0], Convert.ToSingle(argParams[1]), dashStyle);
                    break;
                default:
                    // With no holder, the later Modify and End calls do nothing.
                    this.m_objectHolder = null;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView)
        {
            this.ModifyNewObject(argPosition, argView, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics)
        {
            this.ModifyNewObject(argPosition, argView, argGraphics, null);
        }

        /// <summary>
        /// A holder that is a WatercolorPen2D, including any subclass, gains the mapped point; the
        /// Graphics and ink point are passed through to it. An arrow moves its end point. Only the
        /// view that takes new drawing is invalidated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics, BlackBoardControl.InkPoint argInkPoint)
        {
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            if (this.m_objectHolder is BlackBoardControl.Model.Object.Vector.WatercolorPen2D)
            {
                ((BlackBoardControl.Model.Object.Vector.WatercolorPen2D)this.m_objectHolder).AddPoint(point, argGraphics, argInkPoint);
            }
            else if (this.m_objectHolder is BlackBoardControl.Model.Object.Vector.Arrow2D)
            {
                ((BlackBoardControl.Model.Object.Vector.Arrow2D)this.m_objectHolder).EndPoint = point;
            }
            this.InvalidateViews(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView)
        {
            this.EndNewObject(argPosition, argView, null, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics)
        {
            this.EndNewObject(argPosition, argView, argGraphics, null, null);
        }

        /// <summary>
        /// The holder is detached first, so RenderHolder stops drawing it and a repeated End does
        /// nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics, BlackBoardControl.InkPoint argInkPoint, List<BlackBoardControl.InkPoint> argUpInkPoints)
        {
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            IObject2D newObject = this.m_objectHolder as IObject2D;
            this.m_objectHolder = null;
            if (newObject == null)
            {
                return;
            }
            if (newObject is BlackBoardControl.Model.Object.Vector.WatercolorPen2D)
            {
                BlackBoardControl.Model.Object.Vector.WatercolorPen2D pen = (BlackBoardControl.Model.Object.Vector.WatercolorPen2D)newObject;
                // The pen gets its last point before its path is read for a region.
                pen.EndPoint(point, argGraphics, argInkPoint, argUpInkPoints);
                if (this.m_newObjectType == ObjectType.Region)
                {
                    // A region is the area inside the outline drawn.
                    newObject = new BlackBoardControl.Model.Object.Vector.Region2D(this, new PointF[][] { pen.Path.PathPoints }, pen.Color);
                    // The outline pen is replaced by the region and disposed; only the region
                    // reaches the page.
                    pen.Dispose();
                }
            }
            else if (newObject is BlackBoardControl.Model.Object.Vector.Arrow2D)
            {
                ((BlackBoardControl.Model.Object.Vector.Arrow2D)newObject).EndPoint = point;
                ((BlackBoardControl.Model.Object.Vector.Arrow2D)newObject).Lock();
            }
            // The action name is the type's name, such as "WatercolorPen", which UndoPen and
            // RedoPen compare against. A Region drawn with the pen is saved as "Region".
            this.SaveStateToMemento(this.m_newObjectType.ToString());
            this.AddObject(Layer.StageLayerTop, newObject);
        }

        #region 添加页背景色
        /// <summary>
        /// Removes the backdrop layer's content, the background image included, and records the
        /// given name. The back colour itself is not changed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundColor(string backImageName)
        {
            this.SaveStateToMemento("BackGround");
            this.m_objects[(int)Layer.BackdropLayer].Clear();
            this.m_backImageName = backImageName;
            this.Changed();
        }
        #endregion

        #region 添加页背景图
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(string imageFullFileName, Size imageSize, Image img, ImageData data)
        {
            this.AddBackGroundImage(imageFullFileName, imageSize, img, data, true);
        }

        /// <summary>
        /// With canUndo false the change takes no undo step. A later undo then brings back the
        /// state from before an earlier step, including that step's backdrop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(string imageFullFileName, Size imageSize, Image img, ImageData data, bool canUndo)
        {
            if (canUndo)
            {
                this.SaveStateToMemento("BackGround");
            }
            // The back image fills the page; it stays in the backdrop layer under every other object.
            Size size = this.m_size.IsEmpty ? imageSize : this.m_size;
            BlackBoardControl.Model.Object.Raster.Image2D image = new BlackBoardControl.Model.Object.Raster.Image2D(this, PointF.Empty, imageFullFileName, size, img);
            image.OwnerLayer = Layer.BackdropLayer;
            // Clearing first keeps at most this one picture in the backdrop layer; anything moved
            // there with LockToBackdropLayer is removed too.
            this.m_objects[(int)Layer.BackdropLayer].Clear();
            this.m_objects[(int)Layer.BackdropLayer].AddLast(image);
            this.m_backImageName = imageFullFileName;
            this.Changed();
        }
        #endregion


        #region AddBackGroundImage
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(PointF argPosition, IView argView, params object[] argParams)
        {
            // Parameters are file name, size, image and an optional ImageData; a missing fourth
            // value is passed on as null.
            this.AddBackGroundImage((string)argParams[0], (Size)argParams[1], (Image)argParams[2], argParams.Length > 3 ? (ImageData)argParams[3] : null);
        }
        #endregion

        /// <summary>
        /// Cuts the part of unlocked strokes swept by an eraser segment between two pointer
        /// positions. The page's undo copy is taken before any stroke changes but kept only if
        /// something was erased.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Erase(Point argPosition1, Point argPosition2, int argWidth, IView argView)
        {
            PointF point1 = PointF.Empty;
            PointF point2 = PointF.Empty;
            this.MapCoordinate(argPosition1, argView, ref point1);
            this.MapCoordinate(argPosition2, argView, ref point2);
            IMemento memento = this.CreateMemento("Erase");
            bool erased = false;
            using (GraphicsPath path = new GraphicsPath())
            {
                // The area the eraser swept: the segment with round ends, as one outline.
                double angle = Math.Atan2(point2.Y - point1.Y, point2.X - point1.X);
                List<PointF> outline = new List<PointF>();
                // The outline has 18 points: nine on a half circle around the end point, then nine
                // on a half circle around the start point, with the width as diameter. For (0,0)
                // to (10,0) and width 4 the points run (10,-2), (12,0), (10,2), then (0,2),
                // (-2,0), (0,-2).
                for (int i = 0; i <= 17; i++)
                {
                    PointF end = i <= 8 ? point2 : point1;
                    // For the second half, i - 1 runs from 8 to 16, so the angle runs from half a
                    // turn past the first half's start to a full turn and a half, the back side of
                    // the start point.
                    double a = angle - Math.PI / 2 + Math.PI * (i <= 8 ? i : i - 1) / 8;
                    outline.Add(new PointF(end.X + (float)(Math.Cos(a) * argWidth / 2), end.Y + (float)(Math.Sin(a) * argWidth / 2)));
                }
                path.AddPolygon(outline.ToArray());
                // All layers are searched, the backdrop layer too, but only WatercolorPen2D
                // objects and their subclasses take part.
                foreach (LinkedList<IObject2D> list in this.m_objects)
                {
                    LinkedListNode<IObject2D> node = list.First;
                    while (node != null)
                    {
                        // The next node is read before the stroke may be removed, because a
                        // removed node no longer links to its neighbours.
                        LinkedListNode<IObject2D> next = node.Next;
                        BlackBoardControl.Model.Object.Vector.WatercolorPen2D pen = node.Value as BlackBoardControl.Model.Object.Vector.WatercolorPen2D;
                        if (pen != null && !pen.Locked && pen.Erase(path, node))
                        {
                            // The pieces left of the stroke now stand after it; the stroke itself goes.
                            this.UnselectNode(node);
                            list.Remove(node);
                            erased = true;
                        }
                        node = next;
                    }
                }
            }
            // Using AddMemento only when something changed keeps the redo stack intact when the
            // eraser touched nothing.
            if (erased)
            {
                ((ICaretaker)this).AddMemento(memento);
                this.Changed();
            }
            else
            {
                ((IDisposable)memento.State).Dispose();
            }
        }

        /// <summary>
        /// Hides or shows the selection frame only; the selection itself stays.
        /// </summary>
        public bool BoundVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.m_boundVisible;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.m_boundVisible = value;
            }
        }

        #region 点选对象
        /// <summary>
        /// Tests a press against the current selection's frame first, then against the objects. It
        /// also resets the hit object and the drag undo step, so the next Translate, Scale or
        /// Rotate opens a new undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int HitObjects(Point argPosition, IView argView)
        {
            // 0: nothing; a Tracker value over the selection's anchors or inside it; 1: an unselected object.
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            this.m_hitObject = null;
            this.m_dragMemento = null;
            // With a selection, the eight anchors come first, then the rotation circle, then the
            // inside of the bound. A press on a corner anchor therefore scales rather than moves.
            if (this.m_selectedObjects.Count > 0)
            {
                RectangleF bound = this.SelectedBound;
                PointF[] anchors = ScaleAnchorPoints(bound);
                for (int i = 0; i < anchors.Length; i++)
                {
                    // The tolerance is 4 page units on each axis. With bound (0, 0, 100, 50) and a
                    // press at (98, 52), the fifth anchor (100, 50) matches and ScaleTopLeft + 4
                    // is returned. This relies on Tracker's scale values following
                    // ScaleAnchorPoints' order.
                    if (Math.Abs(anchors[i].X - point.X) <= 4f && Math.Abs(anchors[i].Y - point.Y) <= 4f)
                    {
                        return (int)Tracker.ScaleTopLeft + i;
                    }
                }
                // Matches within 5 units of the rotation circle's centre, 20 above the middle of
                // the top edge.
                if (Math.Abs(bound.Left + bound.Width / 2f - point.X) <= 5f && Math.Abs(bound.Top - 20f - point.Y) <= 5f)
                {
                    return (int)Tracker.Rotation;
                }
                if (bound.Contains(point))
                {
                    return (int)Tracker.Translation;
                }
            }
            // FindObject is given the unmapped position because it maps the point itself.
            this.m_hitObject = this.FindObject(argPosition, argView);
            return this.m_hitObject == null ? 0 : 1;
        }
        #endregion

        #region 点选对象
        /// <summary>
        /// Without append the old selection is dropped first. The topmost object under the point is
        /// added together with its group. Returns the selection's size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectObjects(Point argPosition, IView argView, bool argAppend)
        {
            if (!argAppend)
            {
                this.ClearSelectedObjects();
            }
            IObject2D hit = this.FindObject(argPosition, argView);
            if (hit != null)
            {
                this.SelectNode(this.FindNode(hit));
            }
            this.InvalidateViews(true);
            return this.m_selectedObjects.Count;
        }
        #endregion

        #region 框选对象
        /// <summary>
        /// Selects each non-eraser object whose shape overlaps the mapped rectangle, not only those
        /// inside it. Layers with an index below StageLayerBottom are not searched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectObjects(Rectangle argBound, IView argView)
        {
            RectangleF bound = RectangleF.Empty;
            this.MapCoordinate(argBound, argView, ref bound);
            this.ClearSelectedObjects();
            for (int i = (int)Layer.StageLayerBottom; i < this.m_objects.Length; i++)
            {
                for (LinkedListNode<IObject2D> node = this.m_objects[i].First; node != null; node = node.Next)
                {
                    if (!(node.Value is BlackBoardControl.Model.Object.Vector.Eraser2D) && node.Value.IntersectsWith(bound))
                    {
                        this.SelectNode(node);
                    }
                }
            }
            this.InvalidateViews(true);
            return this.m_selectedObjects.Count;
        }
        #endregion

        #region 选择所有对象
        /// <summary>
        /// Selects every non-eraser object from StageLayerBottom upward; layers below it stay
        /// unselected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectAllObjects()
        {
            this.ClearSelectedObjects();
            for (int i = (int)Layer.StageLayerBottom; i < this.m_objects.Length; i++)
            {
                for (LinkedListNode<IObject2D> node = this.m_objects[i].First; node != null; node = node.Next)
                {
                    if (!(node.Value is BlackBoardControl.Model.Object.Vector.Eraser2D))
                    {
                        this.SelectNode(node);
                    }
                }
            }
            this.InvalidateViews(true);
            return this.m_selectedObjects.Count;
        }
        #endregion

        #region 查找对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(Point argPosition, IView argView)
        {
            return this.FindObject(argPosition, argView, null);
        }
        #endregion

        /// <summary>
        /// The first hit from FindObjects is the topmost one, or null if nothing is under the
        /// point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(Point argPosition, IView argView, Layer? argLayer)
        {
            List<IObject2D> found = this.FindObjects(argPosition, argView, argLayer);
            return found.Count == 0 ? null : found[0];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(List<Layer> argLayers, Point argPosition, IView argView)
        {
            List<IObject2D> found = this.FindObjects(argLayers, argPosition, argView);
            return found.Count == 0 ? null : found[0];
        }

        #region 查找对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(Point argPosition, IView argView)
        {
            return this.FindObjects(argPosition, argView, null);
        }
        #endregion

        /// <summary>
        /// With no layer given, all layers from StageLayerBottom to the last are searched in
        /// ascending order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(Point argPosition, IView argView, Layer? argLayer)
        {
            List<Layer> layers = new List<Layer>();
            if (argLayer.HasValue)
            {
                layers.Add(argLayer.Value);
            }
            else
            {
                for (int i = (int)Layer.StageLayerBottom; i < this.m_objects.Length; i++)
                {
                    layers.Add((Layer)i);
                }
            }
            return this.FindObjects(layers, argPosition, argView);
        }

        /// <summary>
        /// Layers are walked from the end of the given list and each list from its tail, so with
        /// layers in ascending order the topmost object is found first. For [Bottom, Middle, Top],
        /// Top's last object is tested first. Erasers are never returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(List<Layer> argLayers, Point argPosition, IView argView)
        {
            // The topmost object comes first.
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            List<IObject2D> found = new List<IObject2D>();
            for (int i = argLayers.Count - 1; i >= 0; i--)
            {
                for (LinkedListNode<IObject2D> node = this.m_objects[(int)argLayers[i]].Last; node != null; node = node.Previous)
                {
                    if (!(node.Value is BlackBoardControl.Model.Object.Vector.Eraser2D) && node.Value.Contains(point))
                    {
                        found.Add(node.Value);
                    }
                }
            }
            return found;
        }

        #region 清除选择框
        /// <summary>
        /// Only the selection and its two flags are reset; the objects keep their group and lock
        /// settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSelectedObjects()
        {
            this.m_selectedObjects.Clear();
            this.m_selectedObjectsMap.Clear();
            this.m_grouped = false;
            this.m_locked = false;
            this.InvalidateViews(true);
        }
        #endregion

        #region 修改对象
        /// <summary>
        /// Recolours the selected strokes, arrows and regions. Erasers keep the back colour. The
        /// undo step is taken even when nothing is selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyObjects(ObjectType argObjectType, params object[] argParams)
        {
            // argParams: the new colour of the selected strokes, arrows or regions.
            this.SaveStateToMemento("Modify");
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                if (node.Value is BlackBoardControl.Model.Object.Vector.WatercolorPen2D && !(node.Value is BlackBoardControl.Model.Object.Vector.Eraser2D))
                {
                    ((BlackBoardControl.Model.Object.Vector.WatercolorPen2D)node.Value).Color = (Color)argParams[0];
                }
                else if (node.Value is BlackBoardControl.Model.Object.Vector.Arrow2D)
                {
                    ((BlackBoardControl.Model.Object.Vector.Arrow2D)node.Value).Color = (Color)argParams[0];
                }
                else if (node.Value is BlackBoardControl.Model.Object.Vector.Region2D)
                {
                    ((BlackBoardControl.Model.Object.Vector.Region2D)node.Value).Color = (Color)argParams[0];
                }
            }
            this.Changed();
        }

        /// <summary>
        /// Describes the object found by the last HitObjects: type name, name, bound and lock
        /// state, or null if nothing was hit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetHitObjectInfo()
        {
            IObject2D hit = this.m_hitObject as IObject2D;
            return hit == null ? null : new object[] { hit.GetType().Name, hit.Name, hit.Bound, hit.Locked };
        }

        /// <summary>
        /// The selected objects in selection order, which is sorted into drawing order only after a
        /// reordering call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetSelectedObjectInfo()
        {
            object[] info = new object[this.m_selectedObjects.Count];
            for (int i = 0; i < info.Length; i++)
            {
                info[i] = this.m_selectedObjects[i].Value;
            }
            return info;
        }
        #endregion

        #region 图片处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderImage(Graphics argGraphics)
        {
            foreach (LinkedList<IObject2D> list in this.m_objects)
            {
                foreach (IObject2D obj in list)
                {
                    if (obj is BlackBoardControl.Model.Object.Raster.Image2D)
                    {
                        obj.RenderImage(argGraphics);
                    }
                }
            }
        }

        #region 规范方式获取渲染图像【开始】
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion() //截获全部对象
        {
            return this.CaptureEntireRegion(0, this.m_objects.Length - 1);
        }

        /// <summary>
        /// Draws layers 0 up to the given index inclusive over the back colour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(int maxLayerIndex) //截获全部对象
        {
            return this.CaptureEntireRegion(0, maxLayerIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(Layer layer) //截获指定切片层
        {
            return this.CaptureEntireRegion((int)layer, (int)layer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(int beginLayerIndex, int endLayerIndex)
        {
            return this.CaptureEntireRegionBitmap(beginLayerIndex, endLayerIndex, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmap(int beginLayerIndex, int endLayerIndex)
        {
            return this.CaptureEntireRegionBitmap(beginLayerIndex, endLayerIndex, null);
        }

        /// <summary>
        /// The bitmap is cleared with the back colour before the background copy, so transparent
        /// parts of the background show that colour. The layers are then drawn with no fill, which
        /// would otherwise cover the background. The caller owns the returned bitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmap(int beginLayerIndex, int endLayerIndex, Bitmap background)
        {
            // The layers are drawn over a copy of the given background, else over the back colour.
            this.m_isCaptureing = true;
            Bitmap bitmap = this.NewPageBitmap();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                if (background != null)
                {
                    g.Clear(this.m_backColor);
                    g.DrawImage(background, 0, 0, bitmap.Width, bitmap.Height);
                    this.RenderLayers(g, beginLayerIndex, endLayerIndex, Color.Empty);
                }
                else
                {
                    this.RenderLayers(g, beginLayerIndex, endLayerIndex, this.m_backColor);
                }
            }
            this.m_isCaptureing = false;
            return bitmap;
        }

        /// <summary>
        /// The kept picture starts filled with the back colour. Objects reporting IsNeedRender are
        /// drawn onto it and marked Rendered, so a second call with no new objects draws nothing.
        /// Nothing here clears the picture, so it only gains drawing. The returned bitmap stays
        /// owned by the page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapIncrement(int beginLayerIndex, int endLayerIndex)
        {
            // Only objects not drawn since the last call are added to the picture kept from it.
            this.m_isCaptureing = true;
            if (this.m_captureingBitmap == null)
            {
                this.m_captureingBitmap = this.NewPageBitmap();
                using (Graphics g = Graphics.FromImage(this.m_captureingBitmap))
                {
                    g.Clear(this.m_backColor);
                }
            }
            using (Graphics g = Graphics.FromImage(this.m_captureingBitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The range is clamped, so begin -1 and end 99 cover all layers.
                for (int i = Math.Max(0, beginLayerIndex); i <= Math.Min(endLayerIndex, this.m_objects.Length - 1); i++)
                {
                    foreach (IObject2D obj in this.m_objects[i])
                    {
                        if (obj.IsNeedRender)
                        {
                            obj.Render(g);
                            obj.Rendered = true;
                        }
                    }
                }
            }
            this.m_isCaptureing = false;
            return this.m_captureingBitmap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent() //截获全部对象
        {
            return this.CaptureEntireRegionTransparent(0, this.m_objects.Length - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent(Layer layer) //截获指定切片层
        {
            return this.CaptureEntireRegionTransparent((int)layer, (int)layer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent(int beginLayerIndex, int endLayerIndex)
        {
            return this.CaptureEntireRegionBitmapTransparent(beginLayerIndex, endLayerIndex, false);
        }

        /// <summary>
        /// Full page with every pure white pixel made transparent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparent()
        {
            return this.CaptureEntireRegionBitmapTransparent(0, this.m_objects.Length - 1, true);
        }

        /// <summary>
        /// Full page with white pixels kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparentWhiteNot()
        {
            return this.CaptureEntireRegionBitmapTransparent(0, this.m_objects.Length - 1, false);
        }

        /// <summary>
        /// No background is filled, and a new 32-bit ARGB bitmap starts fully transparent, so
        /// uncovered pixels stay see-through. MakeTransparent(White) also clears white pixels drawn
        /// by the objects themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparent(int beginLayerIndex, int endLayerIndex, bool isWhiteBgToTransparent)
        {
            this.m_isCaptureing = true;
            Bitmap bitmap = this.NewPageBitmap();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                this.RenderLayers(g, beginLayerIndex, endLayerIndex, Color.Empty);
            }
            if (isWhiteBgToTransparent)
            {
                bitmap.MakeTransparent(Color.White);
            }
            this.m_isCaptureing = false;
            return bitmap;
        }

        /// <summary>
        /// Builds a new page bitmap over the back colour from the cached per-layer pictures, lowest
        /// layer first. For range 1 to 2 it draws layer 1's picture, then layer 2's. Only layers
        /// marked dirty are rendered again. The caller owns the result, but not the cached
        /// pictures.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(int beginLayerIndex, int endLayerIndex)
        {
            Bitmap bitmap = this.NewPageBitmap();
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(this.m_backColor);
                for (int i = Math.Max(0, beginLayerIndex); i <= Math.Min(endLayerIndex, this.m_objects.Length - 1); i++)
                {
                    g.DrawImage(this.CaptureEntireRegionCache(i), 0, 0, bitmap.Width, bitmap.Height);
                }
            }
            return bitmap;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(Layer layer) //截获指定切片层
        {
            return this.CaptureEntireRegionCache((int)layer);
        }

        /// <summary>
        /// The returned bitmap is the cached one, shared and replaced later, so callers must not
        /// dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(int layerIndex)
        {
            // A layer's transparent picture is drawn again only after the layer changed.
            BlackBoardControl.Model.Screenshot screenshot = this.m_screenshots[layerIndex];
            // Changed marks every layer dirty, so any edit on the page redraws each layer's
            // picture on its next request.
            if (screenshot.Bitmap == null || screenshot.IsDirty)
            {
                ImageUtils.DisposeImage(ref screenshot.Bitmap);
                screenshot.Bitmap = this.CaptureEntireRegionBitmapTransparent(layerIndex, layerIndex, false);
                screenshot.IsDirty = false;
            }
            return screenshot.Bitmap;
        }

        /// <summary>
        /// Forces one layer's picture to be redrawn now and returns it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image UpdateEntireRegionCache(Layer layer)
        {
            this.m_screenshots[(int)layer].IsDirty = true;
            return this.CaptureEntireRegionCache(layer);
        }

        /// <summary>
        /// Returns the shared full-page bitmap, rebuilt when missing or after a change; callers
        /// must not dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetScreenshotCache()
        {
            if (this.m_screenshot == null || this.m_isNeedRedraw)
            {
                ImageUtils.DisposeImage(ref this.m_screenshot);
                this.m_screenshot = this.CaptureEntireRegionBitmap(0, this.m_objects.Length - 1, null);
                this.m_isNeedRedraw = false;
            }
            return this.m_screenshot;
        }
        #endregion

        /// <summary>
        /// The live layer lists, not a copy. Changes made through them take no undo step and do not
        /// call Changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinkedList<IObject2D>[] GetObjects()
        {
            return this.m_objects;
        }

        /// <summary>
        /// Renders the selection, in selection order, into a bitmap the size of the rounded-up
        /// selected bound, shifted so the bound's top-left lands at (0, 0). For bound (10, 20, 30,
        /// 40) the bitmap is 30×40 and drawing moves by (-10, -20). Returns null with nothing
        /// selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureSelectedObjects() //截获选择对象
        {
            if (this.m_selectedObjects.Count == 0)
            {
                return null;
            }
            Rectangle bound = Rectangle.Ceiling(this.SelectedBound);
            Bitmap bitmap = new Bitmap(Math.Max(1, bound.Width), Math.Max(1, bound.Height), PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TranslateTransform(-bound.X, -bound.Y);
                foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
                {
                    node.Value.Render(g);
                }
            }
            return bitmap;
        }
        #endregion

        #region 删除对象

        #region 删除所有对象
        /// <summary>
        /// Does nothing without a selection, so no empty undo step is saved. Each selected node is
        /// removed from whatever list it is in now.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects()
        {
            if (this.m_selectedObjects.Count == 0)
            {
                return;
            }
            this.SaveStateToMemento("Delete");
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects.ToArray())
            {
                // A node already out of its list, such as a member of a group removed earlier, is
                // skipped.
                if (node.List != null)
                {
                    node.List.Remove(node);
                }
            }
            this.ClearSelectedObjects();
            this.Changed();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects(Layer layer)
        {
            this.DeleteObjects(layer, true);
        }
        /// <summary>
        /// Empties one layer. The whole selection is cleared first, even its parts in other layers,
        /// so it holds no removed nodes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects(Layer layer, bool canUndo)
        {
            if (canUndo)
            {
                this.SaveStateToMemento("Delete");
            }
            this.ClearSelectedObjects();
            this.m_objects[(int)layer].Clear();
            this.Changed();
        }
        #endregion

        #region 清除指定对象
        /// <summary>
        /// Only layers from StageLayerBottom upward are cleared. The undo step is taken even if
        /// nothing is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearObjects(ObjectsType argObjectsType)
        {
            // Annotations are the vector strokes, arrows and regions; Objects are pictures and texts.
            this.SaveStateToMemento("Clear");
            this.ClearSelectedObjects();
            for (int i = (int)Layer.StageLayerBottom; i < this.m_objects.Length; i++)
            {
                LinkedListNode<IObject2D> node = this.m_objects[i].First;
                while (node != null)
                {
                    LinkedListNode<IObject2D> next = node.Next;
                    bool isAnnotation = node.Value is BlackBoardControl.Model.Object.Vector.Vector2D;
                    // All removes everything. Annotations removes Vector2D objects. Objects
                    // removes everything else, because isAnnotation must then be false to match.
                    if (argObjectsType == ObjectsType.All || (argObjectsType == ObjectsType.Annotations) == isAnnotation)
                    {
                        this.m_objects[i].Remove(node);
                    }
                    node = next;
                }
            }
            this.Changed();
        }
        #endregion

        #endregion

        /// <summary>
        /// The per-type clipboard slots, shared by all pages.
        /// </summary>
        internal IObject2D[] Clipboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_clipboard;
            }
        }

        /// <summary>
        /// The full list of the last copy, shared by all pages.
        /// </summary>
        internal List<IObject2D> ClipboardMulti
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return s_clipboardMulti;
            }
        }

        #region 复制已选择对象
        /// <summary>
        /// Copies of the selected objects, not the objects themselves, go to the clipboard, so
        /// later edits to the page do not change what is pasted. With nothing selected the
        /// clipboard keeps its previous content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyObjects()
        {
            if (this.m_selectedObjects.Count == 0)
            {
                return;
            }
            s_clipboardMulti.Clear();
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                s_clipboardMulti.Add((IObject2D)node.Value.Clone());
            }
            IObject2D first = s_clipboardMulti[0];
            // Only the first copied object fills its type's slot and the MultiObjects slot. Slots
            // of other types keep what earlier copies left.
            s_clipboard[(int)PasteTypeOf(first)] = first;
            s_clipboard[(int)PasteType.MultiObjects] = first;
        }
        #endregion

        #region 旋转图片
        /// <summary>
        /// Works only when a single picture is selected alone. It rotates about the centre of its
        /// bound by an angle in the same unit Rotate passes to RotateAt, degrees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RotateImage(float angle)
        {
            IObject2D image = this.GetInsertImageObject2D();
            if (image != null)
            {
                this.SaveStateToMemento("RotateImage");
                RectangleF bound = image.Bound;
                image.RotateAt(angle, new PointF(bound.Left + bound.Width / 2f, bound.Top + bound.Height / 2f));
                this.Changed();
            }
        }
        #endregion

        #region 自定义设置图片
        /// <summary>
        /// Pictures belong to the middle layer, everything else to the top layer, matching where
        /// NewObject puts them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Layer GetLayerByObjectType(IObject2D object2D)
        {
            return object2D is BlackBoardControl.Model.Object.Raster.Image2D ? Layer.StageLayerMiddle : Layer.StageLayerTop;
        }

        /// <summary>
        /// Exactly one selected node is required. A picture in a group is selected together with
        /// its group, so it does not count here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D GetInsertImageObject2D()
        {
            // The picture being worked on is the one selected alone.
            if (this.m_selectedObjects.Count == 1 && this.m_selectedObjects[0].Value is BlackBoardControl.Model.Object.Raster.Image2D)
            {
                return this.m_selectedObjects[0].Value;
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetInsertImage()
        {
            return this.GetInsertImageObject2D();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageOriginalData()
        {
            return this.GetObjectImage(this.GetInsertImageObject2D());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageRotatedData()
        {
            return this.CaptureSelectedObjects();
        }

        /// <summary>
        /// In the rotated outline the first edge of an unturned rectangle is horizontal. A
        /// difference in Y above 0.01 between its first two points means the picture is turned; at
        /// 30° the first edge rises by half its length. The path is disposed here, so RotatedBound
        /// must return a path the caller owns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInsertImageRotated()
        {
            IObject2D image = this.GetInsertImageObject2D();
            if (image == null)
            {
                return false;
            }
            using (GraphicsPath path = image.RotatedBound)
            {
                PointF[] corners = path.PathPoints;
                return corners.Length > 1 && Math.Abs(corners[0].Y - corners[1].Y) > 0.01f;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageRenderData()
        {
            return this.CaptureSelectedObjects();
        }

        /// <summary>
        /// Selects the given object with its group and returns its data. Anything that is not an
        /// IObject2D gives null with the selection left as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData SetInsertImage(object obj)
        {
            IObject2D image = obj as IObject2D;
            if (image == null)
            {
                return null;
            }
            this.ClearSelectedObjects();
            this.SelectNode(this.FindNode(image));
            return this.GetObjectImageData(image);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData GetObjectImageData(object obj)
        {
            IObject2D image = obj as IObject2D;
            if (image == null)
            {
                return null;
            }
            // Position and size come from the axis-aligned bound of the object as it is now.
            RectangleF bound = image.Bound;
            ImageData data = new ImageData();
            data.X = bound.X;
            data.Y = bound.Y;
            data.width = bound.Width;
            data.height = bound.Height;
            data.name = image.Name;
            data.zindex = image.Zindex;
            data.businessType = image.BusinessType;
            data.businessData = image.BusinessData;
            data.businessDataTag = image.BusinessDataTag;
            data.pictureSourceType = image.PictureSourceType;
            data.pictureSourceId = image.PictureSourceId;
            data.src = image.Src;
            return data;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetObjectImage(object obj)
        {
            BlackBoardControl.Model.Object.Raster.Image2D image = obj as BlackBoardControl.Model.Object.Raster.Image2D;
            return image == null ? null : image.Image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetObjectImageFullFileName(object obj)
        {
            BlackBoardControl.Model.Object.Raster.Image2D image = obj as BlackBoardControl.Model.Object.Raster.Image2D;
            return image == null ? null : image.FullFileName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetObjectRictText(object obj)
        {
            BlackBoardControl.Model.Object.Raster.RichText2D text = obj as BlackBoardControl.Model.Object.Raster.RichText2D;
            return text == null ? null : text.RichText;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetObjectImageFullFileName(object obj, string imageFullFileName)
        {
            BlackBoardControl.Model.Object.Raster.Image2D image = obj as BlackBoardControl.Model.Object.Raster.Image2D;
            if (image != null)
            {
                image.FullFileName = imageFullFileName;
            }
        }

        /// <summary>
        /// Disposes the picture's image and clears the reference so it is not used after disposal.
        /// No undo step is taken and the page is not marked changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseObjectImage(object obj)
        {
            BlackBoardControl.Model.Object.Raster.Image2D image = obj as BlackBoardControl.Model.Object.Raster.Image2D;
            if (image != null && image.Image != null)
            {
                image.Image.Dispose();
                image.Image = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
            return this.SetImage(imageFullFileName, imageSize, img, data, arglay, true);
        }

        /// <summary>
        /// The picture is placed at the data's X and Y, or at the origin without data.
        /// ApplyImageData then names, scales and turns it before it joins the layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay, bool canUndo)
        {
            if (canUndo)
            {
                this.SaveStateToMemento("SetImage");
            }
            BlackBoardControl.Model.Object.Raster.Image2D image = new BlackBoardControl.Model.Object.Raster.Image2D(this, data == null ? PointF.Empty : new PointF(data.X, data.Y), imageFullFileName, imageSize, img);
            this.ApplyImageData(image, data);
            this.AddObject(arglay, image);
            return image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteImage(Layer layer, string name)
        {
            this.DeleteObject2D(layer, name);
        }

        /// <summary>
        /// Removes the first object with that name in one layer. An undo step is taken only when
        /// one is found. The node leaves the selection first so the selection holds no removed
        /// node.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteObject2D(Layer layer, string name)
        {
            IObject2D obj = this.GetObject2D(layer, name);
            if (obj == null)
            {
                return false;
            }
            this.SaveStateToMemento("Delete");
            LinkedListNode<IObject2D> node = this.m_objects[(int)layer].Find(obj);
            this.UnselectNode(node);
            this.m_objects[(int)layer].Remove(node);
            this.Changed();
            return true;
        }

        /// <summary>
        /// Layers are tried from index 0 upward, and the search stops after the first removal, so
        /// at most one object goes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteObject2D(string name)
        {
            for (int i = 0; i < this.m_objects.Length; i++)
            {
                if (this.DeleteObject2D((Layer)i, name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first match in drawing order. A null name matches an object whose name is
        /// null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D GetObject2D(Layer layer, string name)
        {
            foreach (IObject2D obj in this.m_objects[(int)layer])
            {
                if (obj.Name == name)
                {
                    return obj;
                }
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> GetObject2Ds(Layer layer, BusinessType businessType)
        {
            return this.GetObject2Ds(new List<Layer> { layer }, businessType);
        }

        /// <summary>
        /// Results come in the given layer order, then in drawing order within each layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> GetObject2Ds(List<Layer> layers, BusinessType businessType)
        {
            List<IObject2D> found = new List<IObject2D>();
            foreach (Layer layer in layers)
            {
                foreach (IObject2D obj in this.m_objects[(int)layer])
                {
                    if (obj.BusinessType == businessType)
                    {
                        found.Add(obj);
                    }
                }
            }
            return found;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetObjectCount(Layer layer)
        {
            return this.m_objects[(int)layer].Count;
        }
        #endregion

        #region 文字对象
        /// <summary>
        /// The text becomes a picture in the top layer at the mapped position, sized by its image,
        /// with one undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetText(Point argPosition, IView argView, params object[] argParams)//插入文字
        {
            // argParams: the text's picture, its rich text, then optionally its name.
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            Image image = (Image)argParams[0];
            this.SaveStateToMemento("SetText");
            BlackBoardControl.Model.Object.Raster.RichText2D text = new BlackBoardControl.Model.Object.Raster.RichText2D(this, point, null, image.Size, image, (string)argParams[1]);
            text.Name = argParams.Length > 2 ? (string)argParams[2] : null;
            this.AddObject(Layer.StageLayerTop, text);
        }

        /// <summary>
        /// Replaces the node's value, so the new text keeps the old one's layer position and
        /// top-left corner. A missing name, or no text with that name in the top layer, adds the
        /// text as new at the given position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateText(Point argPosition, IView argView, params object[] argParams)//更新文字
        {
            // argParams as SetText; the text with that name is replaced in place.
            string name = argParams.Length > 2 ? (string)argParams[2] : null;
            IObject2D old = this.GetObject2D(Layer.StageLayerTop, name);
            if (old == null)
            {
                this.SetText(argPosition, argView, argParams);
                return;
            }
            Image image = (Image)argParams[0];
            this.SaveStateToMemento("UpdateText");
            BlackBoardControl.Model.Object.Raster.RichText2D text = new BlackBoardControl.Model.Object.Raster.RichText2D(this, old.Bound.Location, null, image.Size, image, (string)argParams[1]);
            text.Name = name;
            LinkedListNode<IObject2D> node = this.m_objects[(int)Layer.StageLayerTop].Find(old);
            // The node leaves the selection before its value is swapped.
            this.UnselectNode(node);
            node.Value = text;
            this.Changed();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteText(Layer layer, string name)
        {
            this.DeleteObject2D(layer, name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData SetInsertTextImage(object obj)
        {
            return this.SetInsertImage(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
            this.SetTextImage(imageFullFileName, imageSize, img, data, arglay, null);
        }

        /// <summary>
        /// The same as SetImage for a rich text picture, always with an undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay, string richText)
        {
            this.SaveStateToMemento("SetText");
            BlackBoardControl.Model.Object.Raster.RichText2D text = new BlackBoardControl.Model.Object.Raster.RichText2D(this, data == null ? PointF.Empty : new PointF(data.X, data.Y), imageFullFileName, imageSize, img, richText);
            this.ApplyImageData(text, data);
            this.AddObject(arglay, text);
            return text;
        }

        /// <summary>
        /// With data, a text of that name is deleted first and then a new one added. When one is
        /// found this takes two undo steps, delete then add.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
            if (data != null)
            {
                this.DeleteObject2D(arglay, data.name);
            }
            this.SetTextImage(imageFullFileName, imageSize, img, data, arglay, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteTextImage(Layer layer, string name)
        {
            this.DeleteObject2D(layer, name);
        }
        #endregion

        #region 剪切对象
        #region 剪切已选择对象
        /// <summary>
        /// The copy must come first, because deleting clears the selection it reads. Copying takes
        /// no undo step, so a cut is one undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CutObjects()
        {
            this.CopyObjects();
            this.DeleteObjects();
        }
        #endregion
        #endregion

        #region 粘贴对象
        /// <summary>
        /// Pasted objects become the new selection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PasteObjects(PasteType argType, Point argPosition, IView argView)
        {
            // The pasted objects keep their shape; their bound's top-left goes to the position.
            // Default and MultiObjects paste every copied object; another type, the one kept for it.
            bool all = argType == PasteType.Default || argType == PasteType.MultiObjects;
            List<IObject2D> source = all ? s_clipboardMulti : new List<IObject2D>();
            if (!all && s_clipboard[(int)argType] != null)
            {
                source.Add(s_clipboard[(int)argType]);
            }
            if (source.Count == 0)
            {
                return;
            }
            PointF point = PointF.Empty;
            this.MapCoordinate(argPosition, argView, ref point);
            // The union starts from the first bound, not from an empty rectangle, which would
            // stretch it to the origin. With objects at (100, 100, 50, 50) and (200, 120, 30, 30)
            // the union is (100, 100, 130, 50). Pasting at page point (10, 10) moves both by (-90,
            // -90).
            RectangleF bound = source[0].Bound;
            foreach (IObject2D obj in source)
            {
                bound = RectangleF.Union(bound, obj.Bound);
            }
            this.SaveStateToMemento("Paste");
            this.ClearSelectedObjects();
            foreach (IObject2D obj in source)
            {
                // Each paste clones again, so pasting twice gives two independent sets. The copies
                // are re-owned by this page and placed in the layer for their type.
                IObject2D copy = (IObject2D)obj.Clone();
                copy.Owner = this;
                copy.Translate(point.X - bound.X, point.Y - bound.Y);
                this.SelectNode(this.AddObject(this.GetLayerByObjectType(copy), copy));
            }
        }
        #endregion

        #region 平移已选择对象
        /// <summary>
        /// Called for each pointer move with the previous and current position. Unlocked selected
        /// objects move by the difference in page coordinates. At scale 1, (100, 100) to (110, 95)
        /// moves them (10, -5). Only the first call of a drag takes an undo step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Translate(Point argPointPre, Point argPoint, IView argView)
        {
            PointF pre = PointF.Empty;
            PointF point = PointF.Empty;
            this.MapCoordinate(argPointPre, argView, ref pre);
            this.MapCoordinate(argPoint, argView, ref point);
            this.SaveDragToMemento("Translate");
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                if (!node.Value.Locked)
                {
                    node.Value.Translate(point.X - pre.X, point.Y - pre.Y);
                }
            }
            this.Changed();
        }
        #endregion

        #region 缩放已选择对象
        /// <summary>
        /// The selected bound is read again on each call, so the scale factors apply step by step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Scale(ScaleAnchor argAnchor, Point argPointPre, Point argPoint, IView argView)
        {
            // The anchor dragged moves with the pointer; the opposite side stays.
            PointF pre = PointF.Empty;
            PointF point = PointF.Empty;
            this.MapCoordinate(argPointPre, argView, ref pre);
            this.MapCoordinate(argPoint, argView, ref point);
            RectangleF bound = this.SelectedBound;
            if (bound.Width <= 0f || bound.Height <= 0f)
            {
                return;
            }
            float dx = point.X - pre.X;
            float dy = point.Y - pre.Y;
            bool left = argAnchor == ScaleAnchor.TopLeft || argAnchor == ScaleAnchor.Left || argAnchor == ScaleAnchor.BottomLeft;
            bool right = argAnchor == ScaleAnchor.TopRight || argAnchor == ScaleAnchor.Right || argAnchor == ScaleAnchor.BottomRight;
            bool top = argAnchor == ScaleAnchor.TopLeft || argAnchor == ScaleAnchor.Top || argAnchor == ScaleAnchor.TopRight;
            bool bottom = argAnchor == ScaleAnchor.BottomLeft || argAnchor == ScaleAnchor.Bottom || argAnchor == ScaleAnchor.BottomRight;
            // With bound (0, 0, 100, 50) and the BottomRight anchor dragged by (20, 10), both
            // factors are 1.2 about (0, 0). Dragging Left by -20 gives 1.2 about the right edge.
            // Edge-middle anchors leave the other axis at 1.
            float scaleX = left ? (bound.Width - dx) / bound.Width : (right ? (bound.Width + dx) / bound.Width : 1f);
            float scaleY = top ? (bound.Height - dy) / bound.Height : (bottom ? (bound.Height + dy) / bound.Height : 1f);
            // A drag past the opposite edge would make a factor zero or negative and is ignored,
            // before any undo step is taken.
            if (scaleX <= 0f || scaleY <= 0f)
            {
                return;
            }
            PointF fixedPoint = new PointF(left ? bound.Right : bound.Left, top ? bound.Bottom : bound.Top);
            this.SaveDragToMemento("Scale");
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                if (!node.Value.Locked)
                {
                    node.Value.Scale(fixedPoint, scaleX, scaleY);
                }
            }
            this.Changed();
        }
        #endregion

        #region 旋转已选择对象
        /// <summary>
        /// The angle is the change in direction of the pointer seen from the centre, in degrees.
        /// With centre (0, 0), moving from (10, 0) to (0, 10) gives 90. Crossing the negative
        /// x-axis can give a value near ±360, which turns the same as the small angle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rotate(Point argPointPre, Point argPoint, bool argCalcCenter, IView argView)
        {
            PointF pre = PointF.Empty;
            PointF point = PointF.Empty;
            this.MapCoordinate(argPointPre, argView, ref pre);
            this.MapCoordinate(argPoint, argView, ref point);
            // Without recomputing, the centre set by the last render of the selection frame, or by
            // an earlier call, is used, so the centre does not drift during a drag.
            if (argCalcCenter)
            {
                RectangleF bound = this.SelectedBound;
                this.m_rotateCenter = new PointF(bound.Left + bound.Width / 2f, bound.Top + bound.Height / 2f);
            }
            PointF c = this.m_rotateCenter;
            float angle = (float)((Math.Atan2(point.Y - c.Y, point.X - c.X) - Math.Atan2(pre.Y - c.Y, pre.X - c.X)) * 180.0 / Math.PI);
            this.SaveDragToMemento("Rotate");
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                if (!node.Value.Locked)
                {
                    node.Value.RotateAt(angle, c);
                }
            }
            this.Changed();
        }
        #endregion

        #region 组合对象
        /// <summary>
        /// Needs at least two selected objects. Each member's OwnerGroup points at one shared list
        /// of their nodes, which SelectNode reads to select the whole group.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupObjects()
        {
            // The objects of a group share one node list, so selecting one selects all.
            if (this.m_selectedObjects.Count < 2)
            {
                return;
            }
            List<LinkedListNode<IObject2D>> group = new List<LinkedListNode<IObject2D>>(this.m_selectedObjects);
            foreach (LinkedListNode<IObject2D> node in group)
            {
                node.Value.OwnerGroup = group;
            }
            this.m_grouped = true;
            this.InvalidateViews(true);
        }
        #endregion

        #region 取消组合对象
        /// <summary>
        /// Clears the group of each selected object. Since selecting a member selects its whole
        /// group, the group comes apart as a whole.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UngroupObjects()
        {
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                node.Value.OwnerGroup = null;
            }
            this.m_grouped = false;
            this.InvalidateViews(true);
        }
        #endregion

        #region 锁定对象
        /// <summary>
        /// Locked objects are skipped by Translate, Scale, Rotate and Erase. The flag is set only
        /// when something was selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockObjects()
        {
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                node.Value.Locked = true;
            }
            this.m_locked = this.m_selectedObjects.Count > 0;
            this.InvalidateViews(true);
        }
        #endregion

        #region 解锁对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnlockObjects()
        {
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                node.Value.Locked = false;
            }
            this.m_locked = false;
            this.InvalidateViews(true);
        }
        #endregion

        #region 排序对象
        /// <summary>
        /// Relies on Order values renumbered just before by SortObjects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortSelectedObjects()
        {
            this.m_selectedObjects.Sort(Object2DComparison);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Object2DComparison(LinkedListNode<IObject2D> x, LinkedListNode<IObject2D> y)
        {
            return Object2DComparison2(x.Value, y.Value);
        }

        /// <summary>
        /// Renumbers Order from 0 in each layer by list position, then sorts the given list by
        /// layer and Order. An empty list only renumbers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SortObjects(List<IObject2D> argObjects)
        {
            // Drawing order: by layer, then by place in the layer.
            foreach (LinkedList<IObject2D> list in this.m_objects)
            {
                int order = 0;
                foreach (IObject2D obj in list)
                {
                    obj.Order = order++;
                }
            }
            argObjects.Sort(Object2DComparison2);
        }

        /// <summary>
        /// Relies on each object's OwnerLayer matching the list it is in, which AddObject, the
        /// backdrop image and MoveSelectedToLayer keep.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Object2DComparison2(IObject2D x, IObject2D y)
        {
            int result = x.OwnerLayer.CompareTo(y.OwnerLayer);
            return result != 0 ? result : x.Order.CompareTo(y.Order);
        }
        #endregion

        #region 最前层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveFront()
        {
            // Each selected object goes one place up in its layer.
            this.SaveStateToMemento("MoveFront");
            this.SortObjectsOfSelection();
            // Walking from the topmost selected object down keeps a block of selected neighbours
            // together. In A B C D with B and C selected, C swaps with D, then B with D, giving A
            // D B C. A selected neighbour is never jumped.
            for (int i = this.m_selectedObjects.Count - 1; i >= 0; i--)
            {
                LinkedListNode<IObject2D> node = this.m_selectedObjects[i];
                LinkedListNode<IObject2D> next = node.Next;
                if (next != null && !this.m_selectedObjectsMap.ContainsKey(next))
                {
                    LinkedList<IObject2D> list = node.List;
                    list.Remove(node);
                    list.AddAfter(next, node);
                }
            }
            this.Changed();
        }
        #endregion

        #region 下一层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveBack()
        {
            this.SaveStateToMemento("MoveBack");
            this.SortObjectsOfSelection();
            // Walking up from the lowest selected object. In A B C D with C selected, C swaps with
            // B, giving A C B D.
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                LinkedListNode<IObject2D> previous = node.Previous;
                if (previous != null && !this.m_selectedObjectsMap.ContainsKey(previous))
                {
                    LinkedList<IObject2D> list = node.List;
                    list.Remove(node);
                    list.AddBefore(previous, node);
                }
            }
            this.Changed();
        }
        #endregion

        #region 最顶层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToFirst()
        {
            this.SaveStateToMemento("MoveToFirst");
            this.SortObjectsOfSelection();
            // Forward order with AddLast keeps the selected objects' own order at the top of their
            // layer. In A B C D with A and C selected, the result is B D A C.
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                LinkedList<IObject2D> list = node.List;
                list.Remove(node);
                list.AddLast(node);
            }
            this.Changed();
        }
        #endregion

        #region 最下层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToLast()
        {
            this.SaveStateToMemento("MoveToLast");
            this.SortObjectsOfSelection();
            // Backward order with AddFirst keeps their order at the bottom of their layer. In A B
            // C D with B and D selected, the result is B D A C.
            for (int i = this.m_selectedObjects.Count - 1; i >= 0; i--)
            {
                LinkedListNode<IObject2D> node = this.m_selectedObjects[i];
                LinkedList<IObject2D> list = node.List;
                list.Remove(node);
                list.AddFirst(node);
            }
            this.Changed();
        }
        #endregion

        #region 对象层优先级
        #region 最下层对象
        /// <summary>
        /// Moves the selection to another layer, above that layer's current objects, with one undo
        /// step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToBottomLayer()
        {
            this.MoveSelectedToLayer(Layer.StageLayerBottom);
        }
        #endregion

        #region 中间层对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToMiddleLayer()
        {
            this.MoveSelectedToLayer(Layer.StageLayerMiddle);
        }
        #endregion

        #region 最上层对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToTopLayer()
        {
            this.MoveSelectedToLayer(Layer.StageLayerTop);
        }
        #endregion
        #endregion

        #region 对象与背景底图层相锁
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockToBackdropLayer()
        {
            // The objects join the backdrop layer after its current content. Setting a new
            // background image or colour later clears them with the rest of that layer.
            this.MoveSelectedToLayer(Layer.BackdropLayer);
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Disposes the objects of every layer and empties the lists, then releases the per-layer
        /// pictures, the page bitmap and the kept capture picture. The histories and views are
        /// emptied last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (this.m_objects != null)
            {
                foreach (LinkedList<IObject2D> list in this.m_objects)
                {
                    foreach (IObject2D obj in list)
                    {
                        obj.Dispose();
                    }
                    list.Clear();
                }
            }
            foreach (BlackBoardControl.Model.Screenshot screenshot in this.m_screenshots)
            {
                ImageUtils.DisposeImage(ref screenshot.Bitmap);
            }
            ImageUtils.DisposeImage(ref this.m_screenshot);
            ImageUtils.DisposeImage(ref this.m_captureingBitmap);
            this.undoStack.Clear();
            this.redoStack.Clear();
            this.m_views.Clear();
        }
        #endregion

        #region ICloneable
        /// <summary>
        /// Copies the layers, size, back colour and back image name. The copy gets its own id,
        /// slide entry id, history and views, and an empty selection. Its slide entry is not added
        /// to any slide.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            // A page with copies of this page's objects, look and size; its own id, history and views.
            Paper paper = new Paper(this.m_document);
            paper.m_size = this.m_size;
            paper.m_backColor = this.m_backColor;
            paper.m_backImageName = this.m_backImageName;
            paper.m_xmlData = new XmlData { ID = NextXmlDataId() };
            paper.m_objects = CloneObjects(this.m_objects);
            foreach (LinkedList<IObject2D> list in paper.m_objects)
            {
                foreach (IObject2D copy in list)
                {
                    // The copies are re-owned so their page is the new one.
                    copy.Owner = paper;
                }
            }
            return paper;
        }
        #endregion

        /// <summary>
        /// Most recent step on top. Any new step empties the redo stack.
        /// </summary>
        [NonSerialized]
        private Stack<IMemento> undoStack = new Stack<IMemento>();
        [NonSerialized]
        private Stack<IMemento> redoStack = new Stack<IMemento>();

        private static IObject2D[] s_clipboard;
        private static List<IObject2D> s_clipboardMulti;

        private DateTime m_createDateTime;
        private string m_id;
        private IDocument m_document;
        [NonSerialized]
        private List<IView> m_views;
        /// <summary>
        /// One list per Layer, indexed by (int)Layer, drawn head to tail.
        /// </summary>
        [NonSerialized]
        private LinkedList<IObject2D>[] m_objects;
        /// <summary>
        /// A transparent picture and dirty flag per layer, parallel to m_objects.
        /// </summary>
        [NonSerialized]
        private BlackBoardControl.Model.Screenshot[] m_screenshots;
        [NonSerialized]
        private Bitmap m_screenshot;
        [NonSerialized]
        private bool m_isNeedRedraw;
        [NonSerialized]
        private bool m_isNeedRedrawScreenshot;
        [NonSerialized]
        private bool m_isCaptureing;
        [NonSerialized]
        private bool m_isUseScreenshotBitmap;
        [NonSerialized]
        private Bitmap m_captureingBitmap;
        [NonSerialized]
        private Image m_screenshotShape;
        /// <summary>
        /// The object being drawn between BeginNewObject and EndNewObject, or null.
        /// </summary>
        [NonSerialized]
        private IObject m_objectHolder;
        [NonSerialized]
        private List<LinkedListNode<IObject2D>> m_selectedObjects;
        /// <summary>
        /// Node-to-index map used for fast membership tests. Only its keys are read;
        /// SortObjectsOfSelection rewrites the indices.
        /// </summary>
        [NonSerialized]
        private Dictionary<LinkedListNode<IObject2D>, int> m_selectedObjectsMap;
        [NonSerialized]
        private bool m_isPeriodUpdated;
        /// <summary>
        /// The undo step of the drag under way (see SaveDragToMemento).
        /// </summary>
        [NonSerialized]
        private IMemento m_dragMemento;

        private Color m_backColor;
        private static string BACK_IMAGE_DEFAULT_NAME;

        private PaperContext _paperContext;
        #region 自定义设置图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UndoRedoSetImage(Layer layer, IObject2D object2D)
        {
            LinkedListNode<IObject2D> node = this.m_objects[(int)layer].Find(object2D);
            if (node == null)
            {
                this.m_objects[(int)layer].AddLast(object2D);
            }
            else
            {
                this.m_objects[(int)layer].Remove(node);
            }
            this.Changed();
        }
        #endregion

        #region 自定义删除多个图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UndoRedoDeleteObjects(Layer layer)
        {
            this.ClearSelectedObjects();
            this.m_objects[(int)layer].Clear();
            this.Changed();
        }
        #endregion


        #region 公据定义函数
        #region 记忆状态
        /// <summary>
        /// Pushing a new step makes the redo steps unreachable, so their copied objects are
        /// disposed before the stack is emptied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICaretaker.AddMemento(IMemento argMemento)
        {
            this.undoStack.Push(argMemento);
            foreach (IMemento memento in this.redoStack)
            {
                ((IDisposable)memento.State).Dispose();
            }
            this.redoStack.Clear();
        }

        /// <summary>
        /// The current page is saved under the same action name onto the redo stack, then the
        /// popped state is restored. Restore copies it, so it is disposed afterwards. Returns false
        /// when there is nothing to undo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Undo()
        {
            if (this.undoStack.Count == 0)
            {
                return false;
            }
            IMemento memento = this.undoStack.Pop();
            // Pushed directly rather than through AddMemento, which would empty the redo stack.
            this.redoStack.Push(this.CreateMemento(memento.Action));
            memento.Originator.Restore(memento);
            ((IDisposable)memento.State).Dispose();
            return true;
        }

        /// <summary>
        /// Undoes step by step until the stack is empty, moving each step to the redo stack.
        /// Reports whether anything was undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UndoAll()
        {
            bool undone = false;
            while (this.Undo())
            {
                undone = true;
            }
            return undone;
        }

        /// <summary>
        /// The action name checked is the one EndNewObject saves for pen strokes, highlighters
        /// begun as WatercolorPen included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UndoPen()
        {
            // Undoes the last step only when it is a pen stroke.
            if (this.undoStack.Count == 0 || this.undoStack.Peek().Action != ObjectType.WatercolorPen.ToString())
            {
                return false;
            }
            return this.Undo();
        }

        /// <summary>
        /// Mirrors Undo. The current page goes onto the undo stack directly, so the remaining redo
        /// steps survive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Redo()
        {
            if (this.redoStack.Count == 0)
            {
                return false;
            }
            IMemento memento = this.redoStack.Pop();
            this.undoStack.Push(this.CreateMemento(memento.Action));
            memento.Originator.Restore(memento);
            ((IDisposable)memento.State).Dispose();
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RedoPen()
        {
            if (this.redoStack.Count == 0 || this.redoStack.Peek().Action != ObjectType.WatercolorPen.ToString())
            {
                return false;
            }
            return this.Redo();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RedoAll()
        {
            bool redone = false;
            while (this.Redo())
            {
                redone = true;
            }
            return redone;
        }

        /// <summary>
        /// For a change that takes no undo step; the page is only marked changed and repainted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NotSaveStateToMemento(string argAction)
        {
            // A change that takes no undo step: the page is only marked changed.
            this.Changed();
        }

        /// <summary>
        /// Must be called before the page is changed, since the memento copies the current layers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveStateToMemento(string argAction)
        {
            ((ICaretaker)this).AddMemento(this.CreateMemento(argAction));
        }

        /// <summary>
        /// A move, scale or rotation takes one undo step per drag: its first call after a press
        /// (HitObjects) or after another step saves the page, the calls that follow do not.
        /// </summary>
        private void SaveDragToMemento(string argAction)
        {
            // HitObjects resets m_dragMemento. The first move of a drag saves a step and remembers
            // it. Later moves return early while that step is still on top of the stack. After an
            // undo or any other step the top differs and the next move saves again. With nothing
            // selected no step is taken.
            if (this.m_selectedObjects.Count == 0 || (this.undoStack.Count > 0 && this.undoStack.Peek() == this.m_dragMemento))
            {
                return;
            }
            this.SaveStateToMemento(argAction);
            this.m_dragMemento = this.undoStack.Peek();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOriginator.Restore(IMemento argMemento)
        {
            // The old nodes are about to leave the page, so the selection is cleared first to hold
            // none of them.
            this.ClearSelectedObjects();
            // The memento's lists are copied, so the memento can be disposed after restoring and
            // the page never shares objects with it.
            LinkedList<IObject2D>[] objects = CloneObjects(argMemento.State.Objects);
            for (int i = 0; i < objects.Length; i++)
            {
                this.m_objects[i] = objects[i];
            }
            // Back colour and back image name are restored; the page size is not part of the
            // state.
            this.m_backColor = argMemento.State.BackColor;
            this.m_backImageName = argMemento.State.BackImageName;
            this.Changed();
        }

        #region 撤销备忘录
        /// <summary>
        /// The copied layers and background settings held by one undo or redo step. It owns its
        /// objects and disposes them when the step is dropped.
        /// </summary>
        private class MementoState : IMementoState, IDisposable
        {
            static MementoState()
            {
                KYJngMCOCJNSf8T7gH.CycVm4iFU();
            }

            private LinkedList<IObject2D>[] m_objects;
            private Color m_backColor;
            private string m_backImageName;

            #region IMementoState
            public LinkedList<IObject2D>[] Objects
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.m_objects;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.m_objects = value;
                }
            }

            public Color BackColor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.m_backColor;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.m_backColor = value;
                }
            }

            public string BackImageName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return this.m_backImageName;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                    this.m_backImageName = value;
                }
            }
            #endregion

            #region IDisposable
            /// <summary>
            /// Disposes the copied objects; the lists themselves are left as they are.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
                foreach (LinkedList<IObject2D> list in this.m_objects)
                {
                    foreach (IObject2D obj in list)
                    {
                        obj.Dispose();
                    }
                }
            }
            #endregion
        }
        #endregion

        #endregion
        #endregion

        private BlackBoardControl.Model.Object.IObject2D[][] m_objectsHolder;
        [NonSerialized]
        private BlackBoardControl.Model.Object.IObject m_hitObject;

        #region 背景屏幕截图
        private int imageLayerMaxZindex = 2;
        private int textLayerMaxZindex = 0;
        #endregion

        #region 选择对象层
        #region 对象选择框状态
        [NonSerialized]
        private bool m_boundVisible;
        #endregion

        #region 脏区矩形框
        [NonSerialized]
        private Rectangle[] m_trackers;
        #endregion


        #region 脏区（组合）矩形框
        [NonSerialized]
        private Rectangle m_groupTracker;
        #endregion

        #region 脏区（锁定）矩形框
        [NonSerialized]
        private bool m_grouped;
        #endregion
        #endregion
        [NonSerialized]
        private Rectangle m_lockTracker;
        [NonSerialized]
        private bool m_locked;
        [NonSerialized]
        private PointF[] m_scaleAnchors;
        [NonSerialized]
        private PointF m_rotateCenter;

        private string m_backImageName;

        #region 设置新对象的视图
        [NonSerialized]
        private IView m_modifiableView;
        #endregion

        #region 页面的大小、幻灯片条目与辅助方法
        private Size m_size;
        private XmlData m_xmlData;
        [NonSerialized]
        private bool m_isUpdated;
        [NonSerialized]
        private ObjectType m_newObjectType;
        private static int s_xmlDataId;

        /// <summary>
        /// A blank page of the given size in its document; with a slide, its entry is added to the slide.
        /// </summary>
        internal static IPaper CreatePaper(IDocument argDocument, Slide argSlide, Size argPaperSize)
        {
            // A blank page of the given size with a new slide entry id. The entry is added to the
            // slide when one is given.
            Paper paper = new Paper(argDocument);
            paper.m_size = argPaperSize;
            paper.m_xmlData = new XmlData { ID = NextXmlDataId() };
            if (argSlide != null)
            {
                argSlide.Add(paper.m_xmlData);
            }
            return paper;
        }

        private static string NextXmlDataId()
        {
            // Interlocked makes ids distinct even when pages are made on several threads. The
            // first id is "1".
            return System.Threading.Interlocked.Increment(ref s_xmlDataId).ToString();
        }

        public XmlData XmlData
        {
            // Null for a page made by the constructor alone, without CreatePaper or Clone.
            get { return this.m_xmlData; }
        }

        /// <summary>
        /// 页面图片
        /// </summary>
        public Image Image
        {
            // Renders a new full-page image on each read; the caller owns it.
            get { return this.CaptureEntireRegion(); }
        }

        /// <summary>
        /// 客户端设备笔迹所写的页(文档中的序号)
        /// </summary>
        public int GetLastPaperPageIndex(string clientId)
        {
            // The page's position in its document's Papers list, or 0 without a document.
            return this.m_document == null ? 0 : this.m_document.Papers.IndexOf(this);
        }

        /// <summary>
        /// Every change, whatever its layer, marks all per-layer pictures dirty and repaints all
        /// views. The next cached capture therefore renders each layer again.
        /// </summary>
        private void Changed()
        {
            this.m_isNeedRedraw = true;
            this.m_isUpdated = true;
            this.m_isPeriodUpdated = true;
            foreach (BlackBoardControl.Model.Screenshot screenshot in this.m_screenshots)
            {
                screenshot.IsDirty = true;
            }
            this.InvalidateViews(true);
        }

        private LinkedListNode<IObject2D> AddObject(Layer argLayer, IObject2D argObject)
        {
            // Setting OwnerLayer keeps sorting and layer moves in step with the list the object is
            // in. New objects go on top of their layer.
            argObject.OwnerLayer = argLayer;
            LinkedListNode<IObject2D> node = this.m_objects[(int)argLayer].AddLast(argObject);
            this.Changed();
            return node;
        }

        private LinkedListNode<IObject2D> FindNode(IObject2D argObject)
        {
            // Searches layers from index 0 up with LinkedList.Find and returns the first matching
            // node, or null.
            foreach (LinkedList<IObject2D> list in this.m_objects)
            {
                LinkedListNode<IObject2D> node = list.Find(argObject);
                if (node != null)
                {
                    return node;
                }
            }
            return null;
        }

        private void SelectNode(LinkedListNode<IObject2D> argNode)
        {
            if (argNode == null)
            {
                return;
            }
            // A grouped object brings the nodes of its whole group; otherwise just itself.
            List<LinkedListNode<IObject2D>> nodes = argNode.Value.OwnerGroup ?? new List<LinkedListNode<IObject2D>> { argNode };
            foreach (LinkedListNode<IObject2D> node in nodes)
            {
                // Nodes no longer in a list, such as removed group members, and nodes already
                // selected are skipped.
                if (node.List != null && !this.m_selectedObjectsMap.ContainsKey(node))
                {
                    this.m_selectedObjectsMap[node] = this.m_selectedObjects.Count;
                    this.m_selectedObjects.Add(node);
                    // The flags are only ever raised here; ClearSelectedObjects lowers them.
                    this.m_grouped |= node.Value.OwnerGroup != null;
                    this.m_locked |= node.Value.Locked;
                }
            }
        }

        private void UnselectNode(LinkedListNode<IObject2D> argNode)
        {
            // The grouped and locked flags are not recomputed when a node leaves.
            if (argNode != null && this.m_selectedObjectsMap.Remove(argNode))
            {
                this.m_selectedObjects.Remove(argNode);
            }
        }

        private RectangleF SelectedBound
        {
            // The union of the selected objects' bounds, or empty with nothing selected.
            get
            {
                RectangleF bound = RectangleF.Empty;
                foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
                {
                    bound = bound.IsEmpty ? node.Value.Bound : RectangleF.Union(bound, node.Value.Bound);
                }
                return bound;
            }
        }

        /// <summary>
        /// Eight points clockwise from the top-left: corners and edge middles in ScaleAnchor order.
        /// For (0, 0, 100, 50): (0,0), (50,0), (100,0), (100,25), (100,50), (50,50), (0,50),
        /// (0,25).
        /// </summary>
        private static PointF[] ScaleAnchorPoints(RectangleF argBound)
        {
            float centerX = argBound.Left + argBound.Width / 2f;
            float centerY = argBound.Top + argBound.Height / 2f;
            return new PointF[]
            {
                new PointF(argBound.Left, argBound.Top), new PointF(centerX, argBound.Top),
                new PointF(argBound.Right, argBound.Top), new PointF(argBound.Right, centerY),
                new PointF(argBound.Right, argBound.Bottom), new PointF(centerX, argBound.Bottom),
                new PointF(argBound.Left, argBound.Bottom), new PointF(argBound.Left, centerY)
            };
        }

        /// <summary>
        /// Draws the layers from begin to end in order, over the colour unless it is Empty.
        /// </summary>
        private void RenderLayers(Graphics argGraphics, int argBeginLayerIndex, int argEndLayerIndex, Color argBackColor)
        {
            // Color.Empty means no fill, which the transparent and background captures use.
            if (argBackColor != Color.Empty)
            {
                using (SolidBrush brush = new SolidBrush(argBackColor))
                {
                    argGraphics.FillRectangle(brush, new Rectangle(Point.Empty, this.m_size));
                }
            }
            argGraphics.SmoothingMode = SmoothingMode.AntiAlias;
            // The range is clamped to existing layers. Objects are drawn lowest layer first, head
            // to tail within each layer.
            for (int i = Math.Max(0, argBeginLayerIndex); i <= Math.Min(argEndLayerIndex, this.m_objects.Length - 1); i++)
            {
                foreach (IObject2D obj in this.m_objects[i])
                {
                    obj.Render(argGraphics);
                }
            }
        }

        /// <summary>
        /// The object being drawn and, on a view that edits, the selection's frame.
        /// </summary>
        private void RenderHolder(Graphics argGraphics, IView argView)
        {
            IObject2D holder = this.m_objectHolder as IObject2D;
            if (holder != null)
            {
                holder.Render(argGraphics);
            }
            // The frame is drawn only when it is visible, something is selected, and the view may
            // edit or no view is given.
            if (this.m_boundVisible && this.m_selectedObjects.Count > 0 && (argView == null || argView.Modifiable))
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddRectangle(this.SelectedBound);
                    this.GetAnchors(path);
                    this.RenderBound(argGraphics, path, this.m_grouped, argView);
                }
            }
        }

        private Bitmap NewPageBitmap()
        {
            // Bitmap rejects a zero width or height, so an empty page size gives a 1×1 bitmap.
            return new Bitmap(Math.Max(1, this.m_size.Width), Math.Max(1, this.m_size.Height), PixelFormat.Format32bppArgb);
        }

        private IMemento CreateMemento(string argAction)
        {
            // The layers are copied now, so later edits to the page do not change this step.
            LinkedList<IObject2D>[] objects = CloneObjects(this.m_objects);
            return new Memento(this, argAction, new MementoState { Objects = objects, BackColor = this.m_backColor, BackImageName = this.m_backImageName });
        }

        /// <summary>
        /// Exact copies of the layers' objects, grouped as the objects are.
        /// </summary>
        private static LinkedList<IObject2D>[] CloneObjects(LinkedList<IObject2D>[] argObjects)
        {
            LinkedList<IObject2D>[] copy = new LinkedList<IObject2D>[argObjects.Length];
            // Keyed by the original group list; List uses reference equality, so each original
            // group maps to exactly one new list.
            Dictionary<List<LinkedListNode<IObject2D>>, List<LinkedListNode<IObject2D>>> groups = new Dictionary<List<LinkedListNode<IObject2D>>, List<LinkedListNode<IObject2D>>>();
            for (int i = 0; i < argObjects.Length; i++)
            {
                copy[i] = new LinkedList<IObject2D>();
                foreach (IObject2D obj in argObjects[i])
                {
                    LinkedListNode<IObject2D> node = copy[i].AddLast((IObject2D)((Object2D)obj).Copy());
                    if (obj.OwnerGroup != null)
                    {
                        if (!groups.ContainsKey(obj.OwnerGroup))
                        {
                            groups[obj.OwnerGroup] = new List<LinkedListNode<IObject2D>>();
                        }
                        groups[obj.OwnerGroup].Add(node);
                        node.Value.OwnerGroup = groups[obj.OwnerGroup];
                    }
                }
            }
            return copy;
        }

        /// <summary>
        /// The tests run in this order and the first match wins, so an object passing several tests
        /// takes the earliest type. Arrows map to SolidLine; anything not listed maps to Default.
        /// </summary>
        private static PasteType PasteTypeOf(IObject2D argObject)
        {
            if (argObject is BlackBoardControl.Model.Object.Vector.Eraser2D) return PasteType.Eraser;
            if (argObject is BlackBoardControl.Model.Object.Vector.HighlightPen2D) return PasteType.HighlightPen;
            if (argObject is BlackBoardControl.Model.Object.Vector.WatercolorPen2D) return PasteType.WatercolorPen;
            if (argObject is BlackBoardControl.Model.Object.Vector.Arrow2D) return PasteType.SolidLine;
            if (argObject is BlackBoardControl.Model.Object.Vector.Region2D) return PasteType.Region;
            if (argObject is BlackBoardControl.Model.Object.Raster.Image2D) return PasteType.Image;
            return PasteType.Default;
        }

        /// <summary>
        /// Copies the descriptive fields, then scales the object from its top-left to the data's
        /// width and height. For a 200×100 bound and data 100×100 the factors are 0.5 and 1.
        /// Finally it turns the object about the centre of its new bound. Zero sizes skip scaling;
        /// null data changes nothing.
        /// </summary>
        private void ApplyImageData(IObject2D argObject, ImageData argData)
        {
            if (argData == null)
            {
                return;
            }
            argObject.Name = argData.name;
            argObject.Zindex = argData.zindex;
            argObject.BusinessType = argData.businessType;
            argObject.BusinessData = argData.businessData;
            argObject.BusinessDataTag = argData.businessDataTag;
            argObject.PictureSourceType = argData.pictureSourceType;
            argObject.PictureSourceId = argData.pictureSourceId;
            argObject.Src = argData.src;
            RectangleF bound = argObject.Bound;
            if (argData.width > 0f && argData.height > 0f && bound.Width > 0f && bound.Height > 0f)
            {
                argObject.Scale(bound.Location, argData.width / bound.Width, argData.height / bound.Height);
            }
            if (argData.angle != 0f)
            {
                bound = argObject.Bound;
                argObject.RotateAt(argData.angle, new PointF(bound.Left + bound.Width / 2f, bound.Top + bound.Height / 2f));
            }
        }

        /// <summary>
        /// Renumbers the layers, puts the selection in drawing order and rewrites the map's
        /// indices. The reordering loops rely on visiting nodes bottom to top.
        /// </summary>
        private void SortObjectsOfSelection()
        {
            this.SortObjects(new List<IObject2D>());
            this.SortSelectedObjects();
            for (int i = 0; i < this.m_selectedObjects.Count; i++)
            {
                this.m_selectedObjectsMap[this.m_selectedObjects[i]] = i;
            }
        }

        /// <summary>
        /// In drawing order, each node leaves its list and is appended to the target layer. The
        /// selection keeps its relative order on top of that layer, and the nodes stay selected.
        /// </summary>
        private void MoveSelectedToLayer(Layer argLayer)
        {
            this.SaveStateToMemento("MoveToLayer");
            this.SortObjectsOfSelection();
            foreach (LinkedListNode<IObject2D> node in this.m_selectedObjects)
            {
                node.List.Remove(node);
                node.Value.OwnerLayer = argLayer;
                this.m_objects[(int)argLayer].AddLast(node);
            }
            this.Changed();
        }
        #endregion
    }
}
