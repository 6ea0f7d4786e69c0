using System;
using System.Security.Principal;

namespace PptTools
{
    /// <summary>
    /// Runs a program with the rights of the user that is logged on. On Windows the primary token
    /// is the user's own; here it is the current process's user token.
    /// </summary>
    public class RunAsLimitedPrivilege : IDisposable
    {
        private WindowsIdentity identity;

        public IntPtr AcquirePrimaryTokenHandle
        {
            get
            {
                try
                {
                    identity = identity ?? WindowsIdentity.GetCurrent();
                    return identity.Token;
                }
                catch (Exception)
                {
                    return IntPtr.Zero;
                }
            }
        }

        /// <summary>
        /// Runs fileName with arguments, waits for it to end and returns its standard output.
        /// </summary>
        public void Execute(string fileName, string arguments, out string output)
        {
            output = LocalCodeService.ReadToExit(LocalCodeService.Launch(fileName, arguments));
        }

        public void Dispose()
        {
            if (identity != null)
                identity.Dispose();
            identity = null;
        }
    }
}
