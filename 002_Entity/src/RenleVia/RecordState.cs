namespace RenleVia
{
    /// <summary>
    /// 录制状态
    /// </summary>
    public enum RecordState
    {
        /// <summary>
        /// 还没使用录制功能
        /// </summary>
        NoRecord = 0,
        /// <summary>
        /// 录制中
        /// </summary>
        Recording = 1,
        /// <summary>
        /// 暂停录制
        /// </summary>
        RecordPause = 2,
        /// <summary>
        /// 已有录制
        /// </summary>
        HaveRecord = 3,
        /// <summary>
        /// 播放中
        /// </summary>
        Playing = 4,
        /// <summary>
        /// 暂停播放
        /// </summary>
        PlayPause = 5
    }
}
