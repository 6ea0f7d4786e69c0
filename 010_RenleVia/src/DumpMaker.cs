namespace RenleVia
{
	// DumpMaker
	class DumpMaker
	{
		/// <summary>
		/// Starting as empty strings rather than null lets the crash path use them before they are
		/// set.
		/// </summary>
		private static string _oSVersion = string.Empty;
		private static string _deviceId = string.Empty;
		private static string _appVersion = string.Empty;
		/// <summary>
		/// MINIDUMP_EXCEPTION_INFORMATION.ThreadId needs the native Win32 thread id. A managed
		/// thread id is a different number and cannot be used there. Named "kernel32", as the INI
		/// functions are: Windows adds ".dll", and Mono maps "kernel32.dll" to its own functions.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32", EntryPoint = "GetCurrentThreadId")]
		private static extern uint GetCurrentThreadId();
		// "dbgHelp", as TelleNia.Common imports the same library (Windows matches names without case)
		[System.Runtime.InteropServices.DllImport("dbgHelp", EntryPoint = "MiniDumpWriteDump")]
		private static extern bool MiniDumpWriteDump(System.IntPtr hProcess, uint ProcessId, System.IntPtr hFile, int DumpType, ref global::RenleVia.DumpMaker.MINIDUMP_EXCEPTION_INFORMATION ExceptionParam, System.IntPtr UserStreamParam, System.IntPtr CallbackParam);
		/// <summary>
		/// Covers exceptions on non-UI threads. The runtime ends the process once this handler
		/// returns, so any dump has to be written before it returns.
		/// </summary>
		public static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
		{
			UnhandledException(false, e.ExceptionObject.ToString());
		}
		/// <summary>
		/// Covers exceptions raised on the Windows Forms UI thread, which
		/// Application.ThreadException reports instead of the AppDomain event.
		/// </summary>
		public static void ApplicationThread_UnhandledException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			UnhandledException(true, e.Exception.ToString());
		}

		// 记录崩溃信息并写出 dump 文件
		private static void UnhandledException(bool uiThread, string errorMessage)
		{
			global::RenleVia.LogUtil.GetCrashLogger().Error("{0} thread, OS {1}, device {2}, version {3}: {4}", uiThread ? "UI" : "worker", _oSVersion, _deviceId, _appVersion, errorMessage);
			CreateMiniDump();
		}

		// dump\yyyyMMddHHmmss.dmp beside the program
		private static void CreateMiniDump()
		{
			string folder = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "dump");
			System.IO.Directory.CreateDirectory(folder);
			string fileName = System.IO.Path.Combine(folder, System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".dmp");
			using (System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
			{
				System.Diagnostics.Process process = System.Diagnostics.Process.GetCurrentProcess();
				MINIDUMP_EXCEPTION_INFORMATION info = new MINIDUMP_EXCEPTION_INFORMATION();
				info.ThreadId = GetCurrentThreadId();
				try
				{
					info.ExceptionPointers = System.Runtime.InteropServices.Marshal.GetExceptionPointers();
				}
				catch (System.NotImplementedException)
				{
					// Mono keeps no exception pointers: the dump is written without them
				}
				info.ClientPointers = 1;
				MiniDumpWriteDump(process.Handle, (uint)process.Id, stream.SafeFileHandle.DangerousGetHandle(), MINIDUMP_TYPE.MiniDumpNormal, ref info, System.IntPtr.Zero, System.IntPtr.Zero);
			}
		}

		private static class MINIDUMP_TYPE
		{
			public const int MiniDumpNormal = 0;
		}

		/// <summary>
		/// Pack = 4 matches the native layout. On 64-bit this puts ExceptionPointers at offset 4
		/// and ClientPointers at 12, for 16 bytes. Default packing would give offsets 8 and 16 and
		/// 24 bytes, and the native side would read the wrong fields.
		/// </summary>
		[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 4)]
		public struct MINIDUMP_EXCEPTION_INFORMATION
		{
			public uint ThreadId;
			public System.IntPtr ExceptionPointers;
			public int ClientPointers;
		}
	}
}
