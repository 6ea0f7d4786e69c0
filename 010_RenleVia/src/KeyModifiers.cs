/*
 * Combinable modifier key flags: each is a power of two, so Ctrl with Shift gives six.
 */
using System;

namespace RenleVia
{
	[Flags]
	public enum KeyModifiers
	{
		None = 0,
		Alt = 1,
		Ctrl = 2,
		Shift = 4,
		WindowsKey = 8
	}
}
