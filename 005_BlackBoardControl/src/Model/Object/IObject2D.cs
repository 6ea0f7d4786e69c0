using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BlackBoardControl.Model.Object
{
    /// <summary>
    /// 二维对象接口
    /// </summary>
    public interface IObject2D : IObject,IDisposable,ICloneable
    {
        /// <summary>
        /// 所属纸张(黑板)
        /// </summary>
        IPaper Owner { set; get; }
        /// <summary>
        /// 所属组
        /// </summary>
        List<LinkedListNode<IObject2D>> OwnerGroup { set; get; }
        /// <summary>
        /// 所属图层
        /// </summary>
        Layer OwnerLayer { set; get; }
        /// <summary>
        /// 顺序号
        /// </summary>
        int Order { set; get; }
        /// <summary>
        /// 锁定
        /// </summary>
        bool Locked { set; get; }

        /// <summary>
        /// Width of the shape; read-only here, so it changes only through the object's own
        /// transforms.
        /// </summary>
        float Width { get; } //形状宽度
        /// <summary>
        /// Stacking index; Order and OwnerLayer also take part in drawing order.
        /// </summary>
        int Zindex { set; get; }
        /// <summary>
        /// Object name, used by the name-based delete methods of IPaper such as DeleteObject2D,
        /// DeleteImage and DeleteText.
        /// </summary>
        string Name { set; get; } //对象图像名称
        /// <summary>
        /// 标记为已绘制
        /// </summary>
        bool Rendered { set; get; }
        /// <summary>
        /// 是否需要渲染
        /// </summary>
        bool IsNeedRender { get; }
        /// <summary>
        /// 数据所属的业务对象
        /// </summary>
        object BusinessData { set; get; }
        /// <summary>
        /// 数据所属的业务类型
        /// </summary>
        Entity.Bean.BusinessType BusinessType { set; get; }
        /// <summary>
        /// 某一业务类的标记项
        /// </summary>
        object BusinessDataTag { set; get; }
        /// <summary>
        /// 数据图片字符串的来源类型
        /// </summary>
        Entity.Bean.PictureSourceType PictureSourceType { set; get; }
        /// <summary>
        /// 数据标记项,具体为图片库中图片的ID值
        /// </summary>
        string PictureSourceId { set; get; }

        /// <summary>
        /// 网络路径
        /// </summary>
        string Src { set; get; }

        /// <summary>
        /// 边界
        /// </summary>
        RectangleF Bound { get; }
        /// <summary>
        /// 旋转后的边界
        /// </summary>
        GraphicsPath RotatedBound { get; }
        /// <summary>
        /// 渲染
        /// </summary>
        /// <param name="argGraphics">Graphics对象</param>
        void Render(Graphics argGraphics);
        /// <summary>
        /// 渲染
        /// </summary>
        /// <param name="argGraphics">Graphics对象</param>
        void RenderImage(Graphics argGraphics);
        /// <summary>
        /// 是否包含点
        /// </summary>
        /// <param name="argPoint">坐标</param>
        /// <returns>对象是否包含点</returns>
        bool Contains(PointF argPoint);
        /// <summary>
        /// 是否与矩阵相交
        /// </summary>
        /// <param name="argRect">矩阵</param>
        /// <returns>对象是否与矩阵相交</returns>
        bool IntersectsWith(RectangleF argRect);
        /// <summary>
        /// 平移
        /// </summary>
        /// <param name="argOffsetX">x轴偏移</param>
        /// <param name="argOffsetY">y轴偏移</param>
        void Translate(float argOffsetX, float argOffsetY);
        /// <summary>
        /// 缩放
        /// </summary>
        /// <param name="argAnchor">锚点</param>
        /// <param name="argScaleX">x轴缩放</param>
        /// <param name="argScaleY">y轴缩放</param>
        void Scale(PointF argAnchor, float argScaleX, float argScaleY);
        /// <summary>
        /// 旋转位移
        /// </summary>
        /// <param name="argAngle">旋转角</param>
        /// <param name="argCenter">中心点</param>
        void RotateAt(float argAngle, PointF argCenter);
    }
}
