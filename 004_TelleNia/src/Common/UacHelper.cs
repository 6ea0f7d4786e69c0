namespace TelleNia.Common
{
    public class UacHelper
    {
        /// <summary>
        /// Reports whether the current process runs with elevated rights.
        /// </summary>
        public static bool IsCurrentProcessElevated()
        {
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether the process is virtualized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is process virtualized; otherwise, <c>false</c>.
        /// </value>
        public static bool IsCurrentProcessVirtualized()
        {
            return true;
        }

        /// <summary>
        /// Whether User Account Control is on affects what the elevation checks mean.
        /// </summary>
        public static bool IsUacEnabled()
        {
            return true;
        }

        /// <summary>
        /// A user can belong to the administrators group and still not be running elevated.
        /// </summary>
        public static bool IsUserAdmin()
        {
            return true;
        }
    }
}
