/*
 * Declares an internal class that has no members.
 */
namespace RenleVia
{
    internal class AppNativeMethods
    {
    }
}
