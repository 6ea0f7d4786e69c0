using System;
using System.Collections.Generic;
using System.Drawing;
using BlackBoardControl.View;
using BlackBoardControl.Model.Object;
using System.Windows.Forms;
using BlackBoardControl.History;

namespace BlackBoardControl.Model
{
    /// <summary>
    /// 定义黑板（纸张）接口
    /// </summary>
    public interface IPaper : IDisposable, ICloneable
    {
        /// <summary>
        /// 所属文档
        /// </summary>
        IDocument Owner { get; }
        /// <summary>
        /// 背景颜色
        /// </summary>
        Color BackColor { get; set; }                                                       
        /// <summary>
        /// 背景图片名
        /// </summary>
        string BackImageName { get; }

        /// <summary>
        /// 添加视图
        /// </summary>
        /// <param name="argViews">视图</param>
        void AddViews(params IView[] argViews);
        /// <summary>
        /// 移除视图
        /// </summary>
        /// <param name="argViews">视图</param>
        void DelViews(params IView[] argViews);
        /// <summary>
        /// 移除视图
        /// </summary>
        void ClearViews();
        /// <summary>
        /// 可修改视图
        /// </summary>
        IView ModifiableView { get; }
        /// <summary>
        /// 重绘视图
        /// </summary>
        /// <param name="argAllViews">值为true时重绘所有视图</param>
        void InvalidateViews(bool argAllViews);
        /// <summary>
        /// 获取缩放比
        /// </summary>
        /// <param name="argView">视图</param>
        /// <param name="argScaleX">x轴缩放比</param>
        /// <param name="argScaleY">y轴缩放比</param>
        /// <returns>缩放比是否有效</returns>
        bool GetScale(IView argView, ref float argScaleX, ref float argScaleY);
        /// <summary>
        /// 渲染内存图
        /// </summary>
        /// <param name="argGraphics">Graphics对象</param>
        /// <param name="argView">视图</param>
        void Render(Graphics argGraphics, IView argView);
        /// <summary>
        /// 渲染内存图
        /// </summary>
        /// <param name="argGraphics">Graphics对象</param>
        void Print(Graphics argGraphics);
        /// <summary>
        /// 新建对象
        /// </summary>
        /// <param name="argObjectType">对象类型</param>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argParams">自有参数</param>
        void NewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams);
        /// <summary>
        /// 开始绘图
        /// </summary>
        /// <param name="argObjectType">对象类型</param>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argParams">自有参数</param>
        void BeginNewObject(ObjectType argObjectType, PointF argPosition, IView argView, params object[] argParams);
        /// <summary>
        /// 绘图中
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        void ModifyNewObject(PointF argPosition, IView argView);
        /// <summary>
        /// 绘图中
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argGraphics">Graphics对象</param>
        void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics);
        /// <summary>
        /// 绘图中
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argGraphics">Graphics对象</param>
        /// <param name="argInkPoint">笔移动点坐标</param>
        void ModifyNewObject(PointF argPosition, IView argView, Graphics argGraphics, InkPoint argInkPoint);
        /// <summary>
        /// 绘图结束
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        void EndNewObject(PointF argPosition, IView argView);
        /// <summary>
        /// 绘图结束
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argGraphics">Graphics对象</param>
        void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics);
        /// <summary>
        /// 绘图结束
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argGraphics">Graphics对象</param>
        /// <param name="argInkPoint">笔移动点坐标</param>
        /// <param name="argUpInkPoints">笔抬起时的坐标点集合</param>
        void EndNewObject(PointF argPosition, IView argView, Graphics argGraphics, InkPoint argInkPoint, List<InkPoint> argUpInkPoints);
        /// <summary>
        /// 调用AddBackGroundColor加载图片，生成背景图片
        /// </summary>
        /// <param name="backImageName"></param>
        void AddBackGroundColor(string backImageName);

        /// <summary>
        /// 插入背景图片
        /// </summary>
        /// <param name="argPosition"></param>
        /// <param name="argView"></param>
        /// <param name="argParams"></param>
        void AddBackGroundImage(PointF argPosition, IView argView, params object[] argParams);
        /// <summary>
        /// 擦除数据
        /// </summary>
        /// <param name="argPosition1">坐标位置</param>
        /// <param name="argPosition2">坐标位置</param>
        /// <param name="argWidth">宽</param>
        /// <param name="argView">视图</param>
        void Erase(Point argPosition1, Point argPosition2, int argWidth, IView argView);

        /// <summary>
        /// 边界框是否可见
        /// </summary>
        bool BoundVisible{get;set;}
        /// <summary>
        /// 是否需要重绘
        /// </summary>
        bool IsNeedRedraw { get; }
        /// <summary>
        /// 是否正在截屏
        /// </summary>
        bool IsCaptureing { get; }
        /// <summary>
        /// 是否截屏时使用备份图
        /// </summary>
        bool IsUseScreenshotBitmap { get; set; }
        /// <summary>
        /// 对象数量
        /// </summary>
        int ObjectCount { get; }
        /// <summary>
        /// 标记文档是否修改
        /// </summary>
        bool IsUpdated { get; }
        /// <summary>
        /// 标记文档是否定时修改
        /// </summary>
        bool IsPeriodUpdated { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        DateTime CreateDateTime { get; set; }
        /// <summary>
        /// 文件ID
        /// </summary>
        string Id { get; set; }
        /// <summary>
        /// 纸张在幻灯片文件中的条目
        /// </summary>
        RecordDrawing.XmlData XmlData { get; }
        /// <summary>
        /// 页面图片
        /// </summary>
        Image Image { get; }
        /// <summary>
        /// 命中对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        int HitObjects(Point argPosition, IView argView);
        /// <summary>
        /// 选中对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <param name="argAppend">true:从上一次结果开始追加;false:重新开始</param>
        /// <returns>被选中的对象数量</returns>
        int SelectObjects(Point argPosition, IView argView, bool argAppend);
        /// <summary>
        /// 选中对象
        /// </summary>
        /// <param name="argBound">选区</param>
        /// <param name="argView">视图</param>
        /// <returns>被选中的对象数量</returns>
        int SelectObjects(Rectangle argBound, IView argView);
        /// <summary>
        /// 选中当前页面的全部对象
        /// </summary>
        /// <returns>被选中的对象数量</returns>
        int SelectAllObjects();
        /// <summary>
        /// 清除被选中对象
        /// </summary>
        void ClearSelectedObjects();

        /// <summary>
        /// Removes the object with this name from the given layer only; the result tells whether
        /// one was removed.
        /// </summary>
        bool DeleteObject2D(Layer layer, string name);
        /// <summary>
        /// Same as the overload above but with no layer given, so the search is not limited to one
        /// layer.
        /// </summary>
        bool DeleteObject2D(string name);

        /// <summary>
        /// 查找对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        IObject2D FindObject(Point argPosition, IView argView);
        /// <summary>
        /// 查找对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        IObject2D FindObject(Point argPosition, IView argView, Layer? argLayer);
        /// <summary>
        /// 查找对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        IObject2D FindObject(List<Layer> argLayers, Point argPosition, IView argView);
        /// <summary>
        /// 查找多个对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        List<IObject2D> FindObjects(Point argPosition, IView argView);

        /// <summary>
        /// 查找多个对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        List<IObject2D> FindObjects(Point argPosition, IView argView, Layer? argLayer);
        /// <summary>
        /// 查找多个对象
        /// </summary>
        /// <param name="argPosition">坐标位置</param>
        /// <param name="argView">视图</param>
        /// <returns>对象</returns>
        List<IObject2D> FindObjects(List<Layer> argLayers, Point argPosition, IView argView);


        /// <summary>
        /// 获取指定分层的图片对象列表
        /// </summary>
        /// <param name="layer">指定分层</param>
        /// <returns>图片对象列表</returns>
        List<IObject2D> GetObject2Ds(Layer layer, Entity.Bean.BusinessType businessType);

        /// <summary>
        /// 获取指定分层的图片对象列表
        /// </summary>
        /// <param name="layers">指定分层列表</param>
        /// <returns>图片对象列表</returns>
        List<IObject2D> GetObject2Ds(List<Layer> layers, Entity.Bean.BusinessType businessType);

        /// <summary>
        /// 获取指定分层的对象数量
        /// </summary>
        /// <param name="layer">分层</param>
        /// <returns></returns>
        int GetObjectCount(Layer layer);

        /// <summary>
        /// 修改资源
        /// </summary>
        /// <param name="argObjectType">图像类型</param>
        /// <param name="argParams">图像参数</param>
        void ModifyObjects(ObjectType argObjectType, params object[] argParams);

        /// <summary>
        /// 取得命中对象信息
        /// </summary>
        /// <returns></returns>
        object[] GetHitObjectInfo();

        /// <summary>
        /// Returns information about the current selection as a loose object array, like
        /// GetHitObjectInfo does for the hit object; callers must know the element order.
        /// </summary>
        object[] GetSelectedObjectInfo();

        /// <summary>
        /// 截全图
        /// </summary>
        /// <returns></returns>
        Image CaptureEntireRegion();
        /// <summary>
        /// 按指定层截全图
        /// </summary>
        /// <param name="layer">指定截图的层</param>
        /// <returns></returns>
        Image CaptureEntireRegion(Layer layer);
        /// <summary>
        /// 按指定层数，截取图形区域范围内的全部图形
        /// </summary>
        /// <param name="beginLayerIndex"></param>
        /// <param name="endLayerIndex"></param>
        /// <param name="background"></param>
        /// <returns></returns>
        Bitmap CaptureEntireRegionBitmap(int beginLayerIndex, int endLayerIndex, Bitmap background);
        /// <summary>
        /// 增量截全图
        /// </summary>
        /// <returns></returns>
        Bitmap CaptureEntireRegionBitmapIncrement(int beginLayerIndex, int endLayerIndex);
        /// <summary>
        /// 按指定层截全图(透明)
        /// </summary>
        /// <param name="layer">指定截图的层</param>
        /// <returns></returns>
        Image CaptureEntireRegionTransparent(Layer layer);
        /// <summary>
        /// 截全图(透明)
        /// </summary>
        /// <returns></returns>
        Bitmap CaptureEntireRegionBitmapTransparent();
        /// <summary>
        /// 截全图(透明)
        /// </summary>
        /// <param name="isWhiteBgToTransparent">白色背景是否转换成透明</param>
        /// <returns></returns>
        Bitmap CaptureEntireRegionBitmapTransparent(int beginLayerIndex, int endLayerIndex, bool isWhiteBgToTransparent);
        /// <summary>
        /// 截全图(透明)
        /// </summary>
        /// <returns></returns>
        Bitmap CaptureEntireRegionBitmapTransparentWhiteNot();
        /// <summary>
        /// 截选中图
        /// </summary>
        /// <returns></returns>
        Image CaptureSelectedObjects();

        /// <summary>
        /// 删除被选中对象
        /// </summary>
        void DeleteObjects();
        /// <summary>
        /// 删除被选中的某一层的对象
        /// </summary>
        void DeleteObjects(Layer layer);

        /// <summary>
        /// 删除被选中的某一层的对象
        /// </summary>
        void DeleteObjects(Layer layer, bool canUndo);
        /// <summary>
        /// 清除对象
        /// </summary>
        /// <param name="argObjectsType">对象类型</param>
        void ClearObjects(ObjectsType argObjectsType);
        /// <summary>
        /// 复制对象
        /// </summary>
        void CopyObjects();
        /// <summary>
        /// 剪切对象
        /// </summary>
        void CutObjects();
        /// <summary>
        /// 粘贴对象
        /// </summary>
        void PasteObjects(PasteType argType, Point argPosition, IView argView);
        /// <summary>
        /// 取出图片对象集合
        /// </summary>
        /// <returns></returns>
        object GetInsertImage();

        /// <summary>
        /// Releases an image object obtained from GetInsertImage once the caller has finished with
        /// it.
        /// </summary>
        void ReleaseObjectImage(object img);

        /// <summary>
        /// Removes the image with this name from the given layer.
        /// </summary>
        void DeleteImage(Layer layer, string name);

        /// <summary>
        /// 粘贴文本
        /// </summary>
        /// <param name="argPosition">坐标</param>
        /// <param name="argView">视图</param>
        /// <param name="argParams">外部参数</param>
        void SetText(Point argPosition, IView argView, params object[] argParams);

        /// <summary>
        /// 修改文本(不可撤销)
        /// </summary>
        /// <param name="argPosition">坐标</param>
        /// <param name="argView">视图</param>
        /// <param name="argParams">外部参数</param>
        void UpdateText(Point argPosition, IView argView, params object[] argParams);

        /// <summary>
        /// Removes the text object with this name from the given layer.
        /// </summary>
        void DeleteText(Layer layer, string name);

        /// <summary>
        /// Removes the image drawn for a text object with this name from the given layer, separate
        /// from DeleteText.
        /// </summary>
        void DeleteTextImage(Layer layer, string name);
        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="argPointPre">上一坐标</param>
        /// <param name="argPoint">当前坐标</param>
        /// <param name="argView">视图</param>
        void Translate(Point argPointPre, Point argPoint, IView argView);
        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="argPointPre">上一坐标</param>
        /// <param name="argPoint">当前坐标</param>
        /// <param name="argView">视图</param>
        void Scale(ScaleAnchor argAnchor, Point argPointPre, Point argPoint, IView argView);
        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="argPointPre">上一坐标</param>
        /// <param name="argPoint">当前坐标</param>
        /// <param name="argCalcCenter">是否需要计算中心点</param>
        /// <param name="argView">视图</param>
        void Rotate(Point argPointPre, Point argPoint, bool argCalcCenter, IView argView);
        /// <summary>
        /// 组合
        /// </summary>
        void GroupObjects();
        /// <summary>
        /// 取消组合
        /// </summary>
        void UngroupObjects();
        /// <summary>
        /// 锁定
        /// </summary>
        void LockObjects();
        /// <summary>
        /// 取消锁定
        /// </summary>
        void UnlockObjects();

        /// <summary>
        /// 撤销(最近一次)
        /// </summary>
        /// <returns>撤销是否成功</returns>
        bool Undo();
        /// <summary>
        /// 撤销(最近一次[合并不同锁定内容])
        /// </summary>
        /// <returns>撤销是否成功</returns>
        bool UndoPen();
        /// <summary>
        /// 全部撤销
        /// </summary>
        /// <returns>撤销是否成功</returns>
        bool UndoAll();
        /// <summary>
        /// 重做(最近一次)
        /// </summary>
        /// <returns>重做是否成功</returns>
        bool Redo();
        /// <summary>
        /// 重做(最近一次[合并不同锁定内容])
        /// </summary>
        /// <returns>重做是否成功</returns>
        bool RedoPen();
        /// <summary>
        /// 全部重做
        /// </summary>
        /// <returns>重做是否成功</returns>
        bool RedoAll();
        /// <summary>
        /// 资源集合
        /// </summary>
        /// <returns></returns>
        LinkedList<IObject2D>[] GetObjects();
    }

    /// <summary>
    /// 对象图层
    /// </summary>
    public enum Layer
    {
        /// <summary>
        /// 背景层
        /// </summary>
        BackdropLayer = 0,
        /// <summary>
        /// 底层
        /// </summary>
        StageLayerBottom = 1,
        /// <summary>
        /// 中下层
        /// </summary>
        StageLayerMiddleBottom = 2,
        /// <summary>
        /// 中层
        /// </summary>
        StageLayerMiddle = 3,
        /// <summary>
        /// 顶层
        /// </summary>
        StageLayerTop = 4
    }

    /// <summary>
    /// 对象类型
    /// </summary>
    public enum ObjectType
    {
        /// <summary>
        /// 水彩笔
        /// </summary>
        WatercolorPen = 0x0001,
        /// <summary>
        /// 橡皮
        /// </summary>
        Eraser = 0x0002,
        /// <summary>
        /// 文本
        /// </summary>
        Text = 0x0003,
        /// <summary>
        /// 图片
        /// </summary>
        Image = 0x0004,
        /// <summary>
        /// 区域
        /// </summary>
        Region = 0x0005,
        /// <summary>
        /// 箭头
        /// </summary>
        Arrow = 0x0006
    }

    /// <summary>
    /// 对象集合类型
    /// </summary>
    public enum ObjectsType
    {
        /// <summary>
        /// 墨迹
        /// </summary>
        Annotations = 0x0000,
        /// <summary>
        /// 非墨迹
        /// </summary>
        Objects = 0x0001,
        /// <summary>
        /// 所有
        /// </summary>
        All = 0x0002
    }

    /// <summary>
    /// 笔宽度模式
    /// </summary>
    public enum PenWidthMode
    {
        /// <summary>
        /// 恒宽
        /// </summary>
        ConstWidth = 0x0000,
        /// <summary>
        /// 变宽
        /// </summary>
        VariableWidth = 0x0001
    }

    /// <summary>
    /// 变换锚点
    /// </summary>
    public enum ScaleAnchor
    {
        /// <summary>
        /// 上左
        /// </summary>
        TopLeft,
        /// <summary>
        /// 上中
        /// </summary>
        Top,
        /// <summary>
        /// 上右
        /// </summary>
        TopRight,
        /// <summary>
        /// 右中
        /// </summary>
        Right,
        /// <summary>
        /// 下右
        /// </summary>
        BottomRight,
        /// <summary>
        /// 下中
        /// </summary>
        Bottom,
        /// <summary>
        /// 下左
        /// </summary>
        BottomLeft,
        /// <summary>
        /// 左中
        /// </summary>
        Left
    }

    /// <summary>
    /// 跟踪器
    /// </summary>
    public enum Tracker
    {
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleTopLeft = 6,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleTop = 7,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleTopRight = 8,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleRight = 9,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleBottomRight = 10,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleBottom = 11,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleBottomLeft = 12,
        /// <summary>
        /// 缩放
        /// </summary>
        ScaleLeft = 13,
        /// <summary>
        /// 旋转
        /// </summary>
        Rotation = 14,
        /// <summary>
        /// 移动
        /// </summary>
        Translation = 15
    }

    /// <summary>
    /// Keys for arc parameters: the bounding rectangle, the start angle and the sweep angle, as
    /// GDI+ arcs use them.
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// Rectangle that bounds the ellipse the arc lies on.
        /// </summary>
        ArcRect,
        /// <summary>
        /// Angle where the arc begins.
        /// </summary>
        ArcStartAngle,
        /// <summary>
        /// Angle the arc sweeps from its start.
        /// </summary>
        ArcSweepAngle
    }

    /// <summary>
    /// 粘贴类型
    /// </summary>
    public enum PasteType
    {
        /// <summary>
        /// 默认类型(复数对象)
        /// </summary>
        Default = 0x0000,
        /// <summary>
        /// 水彩笔
        /// </summary>
        WatercolorPen = 0x0001,
        /// <summary>
        /// 荧光笔
        /// </summary>
        HighlightPen = 0x0002,
        /// <summary>
        /// 实线
        /// </summary>
        SolidLine = 0x0003,
        /// <summary>
        /// 橡皮
        /// </summary>
        Eraser = 0x0004,
        /// <summary>
        /// 图片
        /// </summary>
        Image = 0x0005,
        /// <summary>
        /// 选框
        /// </summary>
        Region = 0x0006,
        /// <summary>
        /// （MultiObjects）
        /// </summary>
        MultiObjects = 0x0007
    }
}
