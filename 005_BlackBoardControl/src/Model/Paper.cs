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
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// This is a serializable page. Views, per-layer objects, selection, screenshots and undo/redo
    /// state are all NonSerialized and come back as default values after deserialization; only the
    /// id, creation time, owner document, back color, back image name, paper context and
    /// m_objectsHolder are written.
    /// </summary>
    [Serializable]
    public class Paper : IPaper, IDisposable, ICloneable, ILayer, ICaretaker, IOriginator
    {

        /// <summary>
        /// The two calls before the field setup run first. The clipboard fields are assigned only
        /// after them, so keep that order.
        /// </summary>
        static Paper()
        {
            KYJngMCOCJNSf8T7gH.CycVm4iFU();
            hU4x3GePSuIEn9q1kR.Rul53eN1pQAkHhMgbS.ma70aBPzgjicI();
            // The clipboard has one slot for each name defined in PasteType, so adding a value to
            // that enum grows the array without any other change here. The array is static, so
            // every page shares the same slots.
            s_clipboard = new IObject2D[Enum.GetNames(typeof(PasteType)).Length];
            s_clipboardMulti = new List<IObject2D>();
            BACK_IMAGE_DEFAULT_NAME = KYJngMCOCJNSf8T7gH.Ushn1vyok(0xef0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Paper(IDocument argDocument)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Paper()
        {
        }

        public IDocument Owner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(IDocument);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public PaperContext PaperContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(PaperContext);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

            }
        }

        #region 整体移动本页
        /// <summary>
        /// 整体移动本页
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveImage()
        {
        }
        #endregion

        public Color BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Color);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string BackImageName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        internal bool Grouped
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        internal bool Locked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public bool IsNeedRedraw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public bool IsCaptureing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public bool IsUseScreenshotBitmap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public Bitmap CaptureingBitmap
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Bitmap);
            }
        }

        public Bitmap Screenshot
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(Bitmap);
            }
        }

        public int ObjectCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(int);
            }
        }

        public bool IsUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }

        public bool IsPeriodUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public DateTime CreateDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return default(DateTime);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddViews(params IView[] argViews)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DelViews(params IView[] argViews)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearViews()
        {
        }

        public IView ModifiableView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvalidateViews(bool argAllViews)
        {
        }

        /// <summary>
        /// This private overload also reports the client width and height through ref parameters.
        /// The bool result says whether the values were produced, so check it before using them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetScale(IView argView, ref float argScaleX, ref float argScaleY, ref int argClientWidth, ref int argClientHeight)
        {
            return true;
        }

        /// <summary>
        /// The scale values come back through ref arguments. Check the bool result before using
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetScale(IView argView, ref float argScaleX, ref float argScaleY)
        {
            return true;
        }

        /// <summary>
        /// This maps a view point into page coordinates and writes the result through the ref
        /// argument. It is only valid when the method returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MapCoordinate(PointF argPointView, IView argView, ref PointF argPointPaper)
        {
            return true;
        }

        /// <summary>
        /// This is the rectangle form of the view-to-page mapping. The input is integer view pixels
        /// and the output is float page units.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool MapCoordinate(Rectangle argRectView, IView argView, ref RectangleF argRectPaper)
        {
            return true;
        }

        #region 渲染到指定图形设备上
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Render(Graphics argGraphics, IView argView)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenderWithBuffer(Graphics argGraphics, IView argView)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenderNoBuffer(Graphics argGraphics, IView argView)
        {
        }
        #endregion

        #region 为打印而渲染
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Print(Graphics argGraphics)
        {
        }
        #endregion

        #region 渲染选择框
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderBound(Graphics argGraphics, GraphicsPath argBound, bool argGroupVisible, IView argView)
        {
        }

        /// <summary>
        /// This is static and internal so that other types can add the same anchor figures to a
        /// path without a Paper instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddAnchors(GraphicsPath argPath, RectangleF argBound)
        {
        }

        /// <summary>
        /// This is static. It returns a new path holding only the first figure of argPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static GraphicsPath GetFirstSubPath(GraphicsPath argPath)
        {
            return default(GraphicsPath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetAnchors(GraphicsPath argPath)
        {
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams)
        {
        }

        /// <summary>
        /// BeginNewObject, ModifyNewObject and EndNewObject form a sequence for drawing one object,
        /// and they share m_modifiableView.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginNewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics, InkPoint argInkPoint)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics)
        {
        }

        /// <summary>
        /// This ends a stroke and receives the final ink point together with the points collected
        /// on pen-up.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics, InkPoint argInkPoint, List<InkPoint> argUpInkPoints)
        {
        }

        #region 添加页背景色
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundColor(string backImageName)
        {
        }
        #endregion

        #region 添加页背景图
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(string imageFullFileName, Size imageSize, Image img, ImageData data)
        {
        }

        /// <summary>
        /// The canUndo flag says whether the change is recorded in undo history; the shorter
        /// overload does not take it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(string imageFullFileName, Size imageSize, Image img, ImageData data, bool canUndo)
        {
        }
        #endregion


        #region AddBackGroundImage
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddBackGroundImage(PointF argPosition, IView argView, params object[] argParams)
        {
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Erase(Point argPosition1, Point argPosition2, int argWidth, IView argView)
        {
        }

        public bool BoundVisible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        #region 点选对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int HitObjects(Point argPosition, IView argView)
        {
            return 0;
        }
        #endregion

        #region 点选对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectObjects(Point argPosition, IView argView, bool argAppend)
        {
            return 0;
        }
        #endregion

        #region 框选对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectObjects(Rectangle argBound, IView argView)
        {
            return 0;
        }
        #endregion

        #region 选择所有对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SelectAllObjects()
        {
            return 0;
        }
        #endregion

        #region 查找对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(Point argPosition, IView argView)
        {
            return null;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(Point argPosition, IView argView, Layer? argLayer)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D FindObject(List<Layer> argLayers, Point argPosition, IView argView)
        {
            return null;
        }

        #region 查找对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(Point argPosition, IView argView)
        {
            return null;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(Point argPosition, IView argView, Layer? argLayer)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> FindObjects(List<Layer> argLayers, Point argPosition, IView argView)
        {
            return null;
        }

        #region 清除选择框
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSelectedObjects()
        {
        }
        #endregion

        #region 修改对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ModifyObjects(ObjectType argObjectType, params object[] argParams)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetHitObjectInfo()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetSelectedObjectInfo()
        {
            return null;
        }
        #endregion

        #region 图片处理
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenderImage(Graphics argGraphics)
        {
        }

        #region 规范方式获取渲染图像【开始】
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion() //截获全部对象
        {
            return null;
        }

        /// <summary>
        /// Layers up to maxLayerIndex are captured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(int maxLayerIndex) //截获全部对象
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(Layer layer) //截获指定切片层
        {
            return null;
        }

        /// <summary>
        /// Layers from beginLayerIndex to endLayerIndex are captured.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegion(int beginLayerIndex, int endLayerIndex)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmap(int beginLayerIndex, int endLayerIndex)
        {
            return null;
        }

        /// <summary>
        /// The result is drawn over the given background bitmap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmap(int beginLayerIndex, int endLayerIndex, Bitmap background)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapIncrement(int beginLayerIndex, int endLayerIndex)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent() //截获全部对象
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent(Layer layer) //截获指定切片层
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionTransparent(int beginLayerIndex, int endLayerIndex)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparent()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparentWhiteNot()
        {
            return null;
        }

        /// <summary>
        /// When isWhiteBgToTransparent is set, a white background is made transparent in the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap CaptureEntireRegionBitmapTransparent(int beginLayerIndex, int endLayerIndex, bool isWhiteBgToTransparent)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(int beginLayerIndex, int endLayerIndex)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(Layer layer) //截获指定切片层
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureEntireRegionCache(int layerIndex)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image UpdateEntireRegionCache(Layer layer)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Bitmap GetScreenshotCache()
        {
            return null;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LinkedList<IObject2D>[] GetObjects()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image CaptureSelectedObjects() //截获选择对象
        {
            return null;
        }
        #endregion

        #region 删除对象

        #region 删除所有对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects(Layer layer)
        {
        }
        /// <summary>
        /// The canUndo flag says whether the deletion can be undone.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteObjects(Layer layer, bool canUndo)
        {
        }
        #endregion

        #region 清除指定对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearObjects(ObjectsType argObjectsType)
        {
        }
        #endregion

        #endregion

        /// <summary>
        /// This exposes the shared static per-type clipboard to the assembly.
        /// </summary>
        internal IObject2D[] Clipboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This exposes the shared static multi-object clipboard to the assembly.
        /// </summary>
        internal List<IObject2D> ClipboardMulti
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        #region 复制已选择对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyObjects()
        {
        }
        #endregion

        #region 旋转图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RotateImage(float angle)
        {
        }
        #endregion

        #region 自定义设置图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Layer GetLayerByObjectType(IObject2D object2D)
        {
            return default(Layer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D GetInsertImageObject2D()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetInsertImage()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageOriginalData()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageRotatedData()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInsertImageRotated()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetInsertImageRenderData()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData SetInsertImage(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData GetObjectImageData(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetObjectImage(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetObjectImageFullFileName(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetObjectRictText(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetObjectImageFullFileName(object obj, string imageFullFileName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReleaseObjectImage(object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
            return null;
        }

        /// <summary>
        /// The canUndo flag says whether setting the image enters undo history.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay, bool canUndo)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteImage(Layer layer, string name)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteObject2D(Layer layer, string name)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteObject2D(string name)
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IObject2D GetObject2D(Layer layer, string name)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> GetObject2Ds(Layer layer, BusinessType businessType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<IObject2D> GetObject2Ds(List<Layer> layers, BusinessType businessType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetObjectCount(Layer layer)
        {
            return default(int);
        }
        #endregion

        #region 文字对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetText(Point argPosition, IView argView, params object[] argParams)//插入文字
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateText(Point argPosition, IView argView, params object[] argParams)//更新文字
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteText(Layer layer, string name)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageData SetInsertTextImage(object obj)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object SetTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay, string richText)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateTextImage(string imageFullFileName, Size imageSize, Image img, ImageData data, Layer arglay)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteTextImage(Layer layer, string name)
        {
        }
        #endregion

        #region 剪切对象
        #region 剪切已选择对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CutObjects()
        {
        }
        #endregion
        #endregion

        #region 粘贴对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PasteObjects(PasteType argType, Point argPosition, IView argView)
        {
        }
        #endregion

        #region 平移已选择对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Translate(Point argPointPre, Point argPoint, IView argView)
        {
        }
        #endregion

        #region 缩放已选择对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Scale(ScaleAnchor argAnchor, Point argPointPre, Point argPoint, IView argView)
        {
        }
        #endregion

        #region 旋转已选择对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Rotate(Point argPointPre, Point argPoint, bool argCalcCenter, IView argView)
        {
        }
        #endregion

        #region 组合对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GroupObjects()
        {
        }
        #endregion

        #region 取消组合对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UngroupObjects()
        {
        }
        #endregion

        #region 锁定对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockObjects()
        {
        }
        #endregion

        #region 解锁对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UnlockObjects()
        {
        }
        #endregion

        #region 排序对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SortSelectedObjects()
        {
        }

        /// <summary>
        /// This comparison works on linked list nodes for sorting the selection. It is static and
        /// uses no page state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Object2DComparison(LinkedListNode<IObject2D> x, LinkedListNode<IObject2D> y)
        {
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SortObjects(List<IObject2D> argObjects)
        {
        }

        /// <summary>
        /// This comparison works on plain objects for SortObjects. It is kept separate from the
        /// node-based comparison above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int Object2DComparison2(IObject2D x, IObject2D y)
        {
            return 0;
        }
        #endregion

        #region 最前层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveFront()
        {
        }
        #endregion

        #region 下一层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveBack()
        {
        }
        #endregion

        #region 最顶层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToFirst()
        {
        }
        #endregion

        #region 最下层
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToLast()
        {
        }
        #endregion

        #region 对象层优先级
        #region 最下层对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToBottomLayer()
        {
        }
        #endregion

        #region 中间层对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToMiddleLayer()
        {
        }
        #endregion

        #region 最上层对象
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MoveToTopLayer()
        {
        }
        #endregion
        #endregion

        #region 对象与背景底图层相锁
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LockToBackdropLayer()
        {
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// The page holds bitmaps and object lists, so call Dispose when a page is removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }
        #endregion

        #region ICloneable
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Clone()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// This is NonSerialized, so a deserialized page does not carry its undo history. Field
        /// initializers do not run when a formatter rebuilds the object, so this stack is null
        /// after deserialization until something assigns it.
        /// </summary>
        [NonSerialized]
        private Stack<IMemento> undoStack = new Stack<IMemento>();
        /// <summary>
        /// Redo history follows the same rule as undoStack. It is not saved with the page and is
        /// not rebuilt by deserialization.
        /// </summary>
        [NonSerialized]
        private Stack<IMemento> redoStack = new Stack<IMemento>();

        /// <summary>
        /// This is static, so copy and paste on one page can be read from any other page. Static
        /// fields are never written by serialization, so a copy does not survive saving and loading
        /// a page.
        /// </summary>
        private static IObject2D[] s_clipboard;
        /// <summary>
        /// This is a static multi-object clipboard shared by all pages. It is kept apart from the
        /// per-type slots in s_clipboard.
        /// </summary>
        private static List<IObject2D> s_clipboardMulti;

        private DateTime m_createDateTime;
        private string m_id;
        private IDocument m_document;
        /// <summary>
        /// Views are attached at run time with AddViews and are never serialized.
        /// </summary>
        [NonSerialized]
        private List<IView> m_views;
        [NonSerialized]
        private LinkedList<IObject2D>[] m_objects;
        [NonSerialized]
        private Screenshot[] m_screenshots;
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
        /// <summary>
        /// This bitmap is used during capture. It is NonSerialized and not part of a saved page.
        /// </summary>
        [NonSerialized]
        private Bitmap m_captureingBitmap;
        [NonSerialized]
        private Image m_screenshotShape;
        [NonSerialized]
        private IObject m_objectHolder;
        /// <summary>
        /// Selected objects are kept as their LinkedListNode in m_objects, not as the objects
        /// themselves. A node that has been removed from its list must not be kept here.
        /// </summary>
        [NonSerialized]
        private List<LinkedListNode<IObject2D>> m_selectedObjects;
        /// <summary>
        /// This maps each selected node to an int and goes with m_selectedObjects. Both must be
        /// changed together so that a lookup agrees with the list.
        /// </summary>
        [NonSerialized]
        private Dictionary<LinkedListNode<IObject2D>, int> m_selectedObjectsMap;
        [NonSerialized]
        private bool m_isPeriodUpdated;

        private Color m_backColor;
        /// <summary>
        /// This is assigned once in the static constructor and shared by every page as the fallback
        /// background image name.
        /// </summary>
        private static string BACK_IMAGE_DEFAULT_NAME;

        private PaperContext _paperContext;
        #region 自定义设置图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UndoRedoSetImage(Layer layer, IObject2D object2D)
        {
        }
        #endregion

        #region 自定义删除多个图片
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UndoRedoDeleteObjects(Layer layer)
        {
        }
        #endregion


        #region 公据定义函数
        #region 记忆状态
        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through
        /// ICaretaker, not through a Paper reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICaretaker.AddMemento(IMemento argMemento)
        {
        }

        /// <summary>
        /// Undo returns whether a step was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Undo()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UndoAll()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UndoPen()
        {
            return true;
        }

        /// <summary>
        /// Redo returns whether a step was taken.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Redo()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RedoPen()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RedoAll()
        {
            return true;
        }

        /// <summary>
        /// This takes an action name like SaveStateToMemento but is a separate entry point, so both
        /// must be kept when history handling changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void NotSaveStateToMemento(string argAction)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SaveStateToMemento(string argAction)
        {
        }

        /// <summary>
        /// This is an explicit IOriginator implementation that restores the page from a memento. It
        /// is reached only through the interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IOriginator.Restore(IMemento argMemento)
        {
        }

        #region 撤销备忘录
        /// <summary>
        /// This is a snapshot stored in an undo or redo memento. It holds the per-layer object
        /// lists together with the background color and image name, so restoring it brings back
        /// both content and background in a single step.
        /// </summary>
        private class MementoState : IMementoState, IDisposable
        {
            /// <summary>
            /// The same call as in Paper's static constructor runs before this nested type is first
            /// used.
            /// </summary>
            static MementoState()
            {
                KYJngMCOCJNSf8T7gH.CycVm4iFU();
            }

            /// <summary>
            /// The layout is the same as Paper.m_objects, one list per layer, so a restore can swap
            /// the lists back in layer by layer.
            /// </summary>
            private LinkedList<IObject2D>[] m_objects;
            private Color m_backColor;
            private string m_backImageName;

            #region IMementoState
            public LinkedList<IObject2D>[] Objects
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return null;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                }
            }

            public Color BackColor
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return default(Color);
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                }
            }

            public string BackImageName
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                get
                {
                    return null;
                }
                [MethodImpl(MethodImplOptions.NoInlining)]
                set
                {
                }
            }
            #endregion

            #region IDisposable
            /// <summary>
            /// A memento holds object lists that may own images, so it is disposable; dispose it
            /// when it is dropped from the undo or redo stack.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }
            #endregion
        }
        #endregion

        #endregion
        #endregion

        /// <summary>
        /// This is a jagged array of objects and is not marked NonSerialized. Of the fields holding
        /// page objects, it is the only one that serialization writes, which makes it the persisted
        /// counterpart of the per-layer lists in m_objects.
        /// </summary>
        private BlackBoardControl.Model.Object.IObject2D[][] m_objectsHolder;
        [NonSerialized]
        private BlackBoardControl.Model.Object.IObject m_hitObject;

        #region 背景屏幕截图
        /// <summary>
        /// This is the starting upper z-index for the image layer and begins at 2.
        /// </summary>
        private int imageLayerMaxZindex = 2;
        /// <summary>
        /// This is the starting upper z-index for the text layer and begins at 0.
        /// </summary>
        private int textLayerMaxZindex = 0;
        #endregion

        #region 选择对象层
        #region 对象选择框状态
        [NonSerialized]
        private bool m_boundVisible;
        #endregion

        #region 脏区矩形框
        /// <summary>
        /// These are per-object tracker rectangles for the current selection. They are
        /// NonSerialized and rebuilt at run time.
        /// </summary>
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
        /// <summary>
        /// These are scale anchor points in page coordinates for the selection bound. They are not
        /// serialized.
        /// </summary>
        [NonSerialized]
        private PointF[] m_scaleAnchors;
        /// <summary>
        /// This is the rotation center used by Rotate. It is not serialized.
        /// </summary>
        [NonSerialized]
        private PointF m_rotateCenter;

        private string m_backImageName;

        #region 设置新对象的视图
        /// <summary>
        /// This is the view in which a new object is being drawn between BeginNewObject and
        /// EndNewObject. It is not serialized.
        /// </summary>
        [NonSerialized]
        private IView m_modifiableView;
        #endregion
    }
}
