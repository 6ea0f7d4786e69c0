using System.Collections.Concurrent; 

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// btap包常量
    /// </summary>
    internal class PendoBtpPacketConstants
    {

    }
}
