namespace RenleVia
{
    /// <summary>
    /// 开始录音的结果
    /// </summary>
    public enum SoundRecState
    {
        RECORD_SUCCESS,
        RECORD_EXECPTION
    }
}
