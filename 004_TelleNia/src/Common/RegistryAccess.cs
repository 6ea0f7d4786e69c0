/*
 * Reads and writes registry values in a chosen hive through the default view, and a read can
 * optionally fall back to the 32-bit view. SetPeldaDexUsageFlag uses SetValue to store 1 under the
 * client-state key in the current user's hive.
 */
namespace TelleNia.Common
{
	using Microsoft.Win32;
	using System.Runtime.CompilerServices;

	public class RegistryAccess
	{
		public static readonly string PELDADEX_OMAHA_ID = "{84ECF96C-AE4E-4c14-A629-95BE3C63298E}";
		/// <summary>
		/// Built once at type initialization, with the ID above as the last path segment.
		/// </summary>
		public static readonly string PELDADEX_OMAHA_CLIENTSTATE_KEY = string.Format("Software\\Google\\Update\\ClientState\\{0}", PELDADEX_OMAHA_ID);
		public static readonly string PELDADEX_OMAHA_USAGESTATS_VALUE_NAME = "usagestats";
		public static readonly string PELDADEX_OMAHA_USED_FLAG_VALUE_NAME = "last_contacted_today";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPeldaDexUsageFlag()
		{
			SetValue(RegistryHive.CurrentUser, PELDADEX_OMAHA_CLIENTSTATE_KEY, PELDADEX_OMAHA_USED_FLAG_VALUE_NAME, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetValue(RegistryHive hive, string keyName, string valueName, object value)
		{
			// CreateSubKey opens the key or creates missing segments; if it returns null, nothing
			// is written.
			using (RegistryKey root = GetHiveRoot(hive))
			using (RegistryKey subkey = root.CreateSubKey(keyName))
			{
				if (subkey != null)
				{
					subkey.SetValue(valueName, value);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetValue(RegistryHive hive, string keyName, string valueName)
		{
			// Only the default view is read, with no 32-bit fallback.
			return GetValue(hive, keyName, valueName, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetValue(RegistryHive hive, string keyName, string valueName, bool try32BitHive)
		{
			object result = null;
			using (RegistryKey root = GetHiveRoot(hive))
			using (RegistryKey subkey = root.OpenSubKey(keyName))
			{
				if (subkey != null)
				{
					result = subkey.GetValue(valueName);
				}
			}
			// The 32-bit view is queried only when the default read returned null, whether the key
			// or the value was missing.
			if (result == null && try32BitHive)
			{
				RegistryView view = RegistryView.Registry32;
				using (RegistryKey root = RegistryKey.OpenBaseKey(hive, view))
				using (RegistryKey subkey = root.OpenSubKey(keyName))
				{
					if (subkey != null)
					{
						result = subkey.GetValue(valueName);
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static RegistryKey GetHiveRoot(RegistryHive hive)
		{
			return RegistryKey.OpenBaseKey(hive, RegistryView.Default);
		}
	}
}
