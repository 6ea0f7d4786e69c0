using System.Drawing.Drawing2D;

namespace BlackBoardControl.View
{
    /// <summary>
    /// 支持缩放接口
    /// </summary>
    interface IScaling
    {
        /// <summary>
        /// 缩放矩阵
        /// </summary>
        Matrix ScaleMatrix { get; }
        /// <summary>
        /// 逆缩放矩阵
        /// </summary>
        Matrix ScaleMatrixRev { get; }
    }
}
