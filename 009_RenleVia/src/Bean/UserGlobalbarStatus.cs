namespace RenleVia.Bean
{
    /// <summary>
    /// 用户全局工具栏状态
    /// </summary>
    public class UserGlobalbarStatus
    {
    }
}
