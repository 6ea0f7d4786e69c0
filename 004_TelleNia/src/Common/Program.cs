using System;
using System.Runtime.CompilerServices;

#pragma warning disable 169

namespace TelleNia.Common
{
    internal class Program
    {
        #region Methods

        /// <summary>
        /// Windows Forms, the clipboard and common dialogs need the main thread to run in a
        /// single-threaded apartment.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [STAThread]
        private static void Main(string[] args)
        {
        }

        #endregion
    }
}
