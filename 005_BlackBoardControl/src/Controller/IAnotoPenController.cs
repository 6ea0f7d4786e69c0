namespace BlackBoardControl.Controller
{
    /// <summary>
    /// Anoto笔触控接口
    /// </summary>
    public interface IAnotoPenController
    {
        /// <summary>
        /// 响应笔落下
        /// </summary>
        /// <param name="deviceSerial">笔序列号</param>
        /// <param name="time">时间戳</param>
        /// <param name="penDownSeqNbr">笔落序号</param>
        /// <param name="isValidColor">色彩是否有效</param>
        /// <param name="r">红</param>
        /// <param name="g">绿</param>
        /// <param name="b">蓝</param>
        /// <param name="isSpcdGenerated">是否为特殊坐标</param>
        void OnPenDown(string deviceSerial, ulong time, byte penDownSeqNbr, bool isValidColor, byte r, byte g, byte b, bool isSpcdGenerated);
        /// <summary>
        /// 响应笔移动
        /// </summary>
        /// <param name="deviceSerial">笔序列号</param>
        /// <param name="time">时间戳</param>
        /// <param name="page">页面</param>
        /// <param name="x">x坐标</param>
        /// <param name="y">y坐标</param>
        /// <param name="imgSeqNbr">笔落序号</param>
        /// <param name="force">压力值</param>
        /// <param name="pririraBookAuWidth">笔记本页面宽度</param>
        /// <param name="pririraBookAuHeight">笔记本页面高度</param>
        void OnPenNewCoordinate(string deviceSerial, ulong time, string page, int x, int y, byte imgSeqNbr, byte force, int pririraBookAuWidth, int pririraBookAuHeight);
        /// <summary>
        /// 响应笔升起
        /// </summary>
        /// <param name="deviceSerial">笔序列号</param>
        /// <param name="time">时间戳</param>
        /// <param name="penDownSeqNbr">笔落序号</param>
        /// <param name="isSpcdGenerated">是否为特殊坐标</param>
        /// <param name="isDraw">是否画图结束</param>
        void OnPenUp(string deviceSerial, ulong time, byte penDownSeqNbr, bool isSpcdGenerated, bool isDraw);
    }
}
