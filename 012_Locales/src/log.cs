/*
 * Sends log messages to the trace listeners; every overload turns its input into one string and
 * hands it to Write(string).
 */
using System;
using System.Diagnostics;

namespace Locales
{
	class Log
	{
		public static void Write(string format, params object[] args)
		{
			Write(string.Format(format, args));
		}

		public static void Write(string message)
		{
			Trace.WriteLine(message);
		}

		public static void Write(string description, Exception ex)
		{
			Write(string.Format("{0}\r\n{1}", description, ex.ToString()));
		}

		public static void Write(Exception ex)
		{
			Write(ex.ToString());
		}
	}
}
