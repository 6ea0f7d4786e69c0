namespace RenleVia.Bean
{
    /// <summary>
    /// 聚光灯结束时按下的按钮
    /// </summary>
    public enum SplotlightButtonType
    {
        Board,
        Exit,
        Close
    }
}
