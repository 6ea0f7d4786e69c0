namespace RenleVia
{
    /// <summary>
    /// 主窗口的状态
    /// </summary>
    internal enum MainStateType
    {
        Normal,
        Minimized,
        Maximized
    }
}
