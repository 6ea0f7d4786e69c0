using System;
using System.Security.Principal;
using Microsoft.Win32;

namespace TelleNia.Common
{
    public class UacHelper
    {
        private const string UacPolicyKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";

        /// <summary>
        /// Reports whether the current process runs with elevated rights.
        /// </summary>
        public static bool IsCurrentProcessElevated()
        {
            // With UAC on, only an elevated token carries the administrators role; without UAC an
            // administrator always runs elevated.
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Gets a value indicating whether the process is virtualized.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is process virtualized; otherwise, <c>false</c>.
        /// </value>
        public static bool IsCurrentProcessVirtualized()
        {
            // File and registry virtualization applies to 32-bit processes that UAC runs without
            // elevation.
            return IsUacEnabled() && IntPtr.Size == 4 && !IsCurrentProcessElevated();
        }

        /// <summary>
        /// Whether User Account Control is on affects what the elevation checks mean.
        /// </summary>
        public static bool IsUacEnabled()
        {
            return Convert.ToInt32(Registry.GetValue(UacPolicyKey, "EnableLUA", null) ?? 0) != 0;
        }

        /// <summary>
        /// A user can belong to the administrators group and still not be running elevated.
        /// </summary>
        public static bool IsUserAdmin()
        {
            // Membership of the administrators group counts even without elevation; where the
            // groups cannot be listed, the role check decides.
            try
            {
                var groups = WindowsIdentity.GetCurrent().Groups;
                if (groups != null && groups.Contains(new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null)))
                    return true;
            }
            catch (NotImplementedException)
            {
            }
            return IsCurrentProcessElevated();
        }
    }
}
