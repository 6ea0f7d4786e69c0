/*
 * Declares an internal class that has no members.
 */
namespace RenleVia.Wacom.PendoBtap
{
    internal class PendoBtpPacketConstants
    {
    }
}
