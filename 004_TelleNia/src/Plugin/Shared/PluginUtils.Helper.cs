using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

namespace TelleNia.Plugin.Shared
{
    /// <summary>
    /// The helper program that PluginUtils runs, and the host checks it makes before running it.
    /// </summary>
    public partial class PluginUtils
    {
        /// <summary>
        /// The WPS→PDF helper program, relative to the application folder.
        /// </summary>
        public static string KSOHelperFileNameS = "WpsHelper.exe";

        /// <summary>
        /// Version of the helper that GetWpsHelperFullFileName last handed out.
        /// </summary>
        public static string KSOHelperVersionV;

        private static string KSOHelperV
        {
            get { return AssemblyName.GetAssemblyName(Path.Combine(GetAppPath(), KSOHelperFileNameS)).Version.ToString(); }
        }

        /// <summary>
        /// Resource files ship beside the application.
        /// </summary>
        public static string GetResourceFile(string fileName)
        {
            return Path.Combine(GetAppPath(), fileName);
        }

        /// <summary>
        /// This library is loaded by desktop programs, never inside a browser window.
        /// </summary>
        public static bool IsWorkingInWebWindow()
        {
            return false;
        }

        /// <summary>
        /// True on a Windows domain controller (product type LanmanNT).
        /// </summary>
        public static bool IsADServer()
        {
            return "LanmanNT".Equals(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\ProductOptions", "ProductType", null));
        }
    }
}
