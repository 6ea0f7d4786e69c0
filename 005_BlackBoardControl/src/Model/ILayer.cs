namespace BlackBoardControl.Model
{
    /// <summary>
    /// 层接口
    /// </summary>
    public interface ILayer
    {
        /// <summary>
        /// 上移一层
        /// </summary>
        void MoveFront();
        /// <summary>
        /// 下移一层
        /// </summary>
        void MoveBack();
        /// <summary>
        /// 置顶
        /// </summary>
        void MoveToFirst();
        /// <summary>
        /// 置底
        /// </summary>
        void MoveToLast();
        /// <summary>
        /// 置为底层
        /// </summary>
        void MoveToBottomLayer();
        /// <summary>
        /// 置为中间层
        /// </summary>
        void MoveToMiddleLayer();
        /// <summary>
        /// 置为顶层
        /// </summary>
        void MoveToTopLayer();
        /// <summary>
        /// 锁定到背景层
        /// </summary>
        void LockToBackdropLayer();
    }
}
