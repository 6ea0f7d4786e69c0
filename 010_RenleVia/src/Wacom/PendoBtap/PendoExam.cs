using TelleNia;
using Entity.Bean;
using RenleVia.Bean;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 笔套考试
    /// </summary>
    public class PendoExam
    {
    }
}
