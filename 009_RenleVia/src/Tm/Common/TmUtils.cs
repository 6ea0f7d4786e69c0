/*
 * Reads and writes the current user's Tm server settings through
 * GlobalBaseValue.GetCurUser().GetConfig and UpdateConfig, passing a default value to each read.
 * It makes random Wi-Fi names and passwords, formats address lists for replies, and compares
 * string arrays or sets as unordered collections.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using RenleVia.Util;
using RenleVia.Bean;
using Wasp.Util;
using TelleNia;

namespace RenleVia.Tm.Common
{
    public class TmUtils
    {
        public static string GetAndCreateServerDeviceId()
        {
            return GlobalBaseValue.GetAndCreateServerDeviceId();
        }

        public static string GetAndCreateServerUserLocalId()
        {
            return GlobalBaseValue.GetAndCreateServerUserLocalId();
        }

        public static string GetServerDeviceName()
        {
            // The machine name is passed to GetConfig as the default value for the device name.
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_CONFIG_SERVER_DEVICE_NAME, System.Environment.MachineName);
        }

        public static bool GetServerUsePassword()
        {
            bool usePasswd = false;
            // bool.TryParse sets usePasswd to false when the stored text is not "true" or "false"
            // in any letter case, so unreadable values count as no password.
            bool.TryParse(GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_CONFIG_SERVER_USE_PASSWORD, "false"), out usePasswd);
            return usePasswd;
        }

        public static string GetServerPassword()
        {
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_CONFIG_SERVER_PASSWORD, "");
        }

        public static string GetServerFileSavePath()
        {
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_CONFIG_SERVER_FILE_SAVE_PATH, GlobalBaseValue.GetUserCacheFilepath());
        }

        public static string GetServerBoardFileSavePath()
        {
            // This reads the same key as GetServerFileSavePath but with a different default, and
            // appends \BlackBoard to whatever comes back. For example, a stored "D:\Share" gives
            // "D:\Share\BlackBoard".
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_CONFIG_SERVER_FILE_SAVE_PATH, GlobalBaseValue.GetUserCacheFilepath() + "Desktop") + @"\BlackBoard";
        }

        public static string GetAndCreateVirtualWifiSsid()
        {
            // CreateVirtualWifiSsid runs on every call, even when a value is stored, because C#
            // evaluates the argument before GetConfig is called.
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_VIRTUAL_WIFI_SSID, CreateVirtualWifiSsid());
        }

        public static string GetAndCreateVirtualWifiPassword()
        {
            return GlobalBaseValue.GetCurUser().GetConfig(TmConstantsKey.TM_USER_VIRTUAL_WIFI_PASSWORD, CreateVirtualWifiPassword());
        }

        public static string CreateVirtualWifiSsid()
        {
            // This gives "wifi" plus four digits, for example "wifi3071".
            return "wifi" + GetRandomizeFourNumber();
        }

        public static string CreateVirtualWifiPassword()
        {
            return GetRandomizeSixNumber();
        }

        public static string GetRandomizeFourNumber()
        {
            Random rd = new Random();
            // Random.Next excludes its upper bound, so the first digit is 1 to 9 and the rest are
            // 0 to 9. The string therefore never starts with zero and always has four digits.
            int num1 = rd.Next(1, 10);
            int num2 = rd.Next(0, 10);
            int num3 = rd.Next(0, 10);
            int num4 = rd.Next(0, 10);
            return num1 + "" + num2 + "" + num3 + "" + num4;
        }

        public static string GetRandomizeSixNumber()
        {
            // This gives six digits from a cryptographic generator, with the first digit 1 to 9,
            // so the password is always six characters long.
            using (RandomNumberGenerator rd = new RNGCryptoServiceProvider())
            {
                int num1 = NextSecure(rd, 1, 10);
                int num2 = NextSecure(rd, 0, 10);
                int num3 = NextSecure(rd, 0, 10);
                int num4 = NextSecure(rd, 0, 10);
                int num5 = NextSecure(rd, 0, 10);
                int num6 = NextSecure(rd, 0, 10);
                return num1 + "" + num2 + "" + num3 + "" + num4 + "" + num5 + "" + num6;
            }
        }

        private static int NextSecure(RandomNumberGenerator rd, int minValue, int maxValue)
        {
            byte[] bytes = new byte[4];
            rd.GetBytes(bytes);
            // Four random bytes become a uint, which is reduced modulo the range size and shifted
            // by minValue. For example, 4000000007 % 10 = 7, and 7 + 0 gives 7. maxValue must be
            // greater than minValue, because equal bounds divide by zero.
            return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
        }

        /// <summary>
        /// The updates run in order: name, then password, then path. The first failure stops the
        /// chain, and the updates already made stay saved. A non-empty password turns password use
        /// on and an empty one turns it off. A null password throws at Equals, outside any catch.
        /// </summary>
        public static bool UpdateTmServerUserConfig(string deviceName, string connectPassword, string cacheDir)
        {
            if (UpdateTmServerDeviceName(deviceName))
            {
                if (UpdateTmServerPassword(!connectPassword.Equals(""), connectPassword))
                {
                    if (UpdateTmServerFileSavePath(cacheDir))
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return false;
        }

        private static bool UpdateTmServerDeviceName(string deviceName)
        {
            // Any exception, including one from GetCurUser, is logged and turned into false.
            try
            {
                User user = GlobalBaseValue.GetCurUser();
                return UpdateTmUserConfig(user, TmConstantsKey.TM_USER_CONFIG_SERVER_DEVICE_NAME, deviceName);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger()._Debug("更新共享名称失败", ex);
                return false;
            }
        }

        private static bool UpdateTmServerPassword(bool serverUsePassword, string serverPassword)
        {
            try
            {
                User user = GlobalBaseValue.GetCurUser();
                // The && skips writing the password if saving the flag fails. serverUsePassword +
                // "" stores "True" or "False", which GetServerUsePassword parses back.
                return UpdateTmUserConfig(user, TmConstantsKey.TM_USER_CONFIG_SERVER_USE_PASSWORD, serverUsePassword + "")
                    && UpdateTmUserConfig(user, TmConstantsKey.TM_USER_CONFIG_SERVER_PASSWORD, serverPassword);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger()._Debug("更新连接密码失败", ex);
                return false;
            }
        }

        private static bool UpdateTmServerFileSavePath(string fileSavePath)
        {
            try
            {
                User user = GlobalBaseValue.GetCurUser();
                return UpdateTmUserConfig(user, TmConstantsKey.TM_USER_CONFIG_SERVER_FILE_SAVE_PATH, fileSavePath);
            }
            catch (Exception ex)
            {
                LogHelper.GetLogger()._Debug("更新传输文件保存路径失败", ex);
                return false;
            }
        }

        private static bool UpdateTmUserConfig(User user, string configCode, string configValue)
        {
            return user.UpdateConfig(configCode, configValue);
        }

        public static string GetIpAddress(HashSet<string> ipAddressList)
        {
            // A null or empty set gives the IP_ADDRESS_127 constant instead of an empty string.
            if (ipAddressList == null || ipAddressList.Count == 0)
            {
                return GlobalBaseValue.IP_ADDRESS_127;
            }
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Join(",", ipAddressList));
            return builder.ToString();
        }

        public static List<Dictionary<string, object>> GetNetworkNames(List<Tuple<string, HashSet<string>>> networkNameList)
        {
            // Null or empty input gives an empty list, never null.
            List<Dictionary<string, object>> networks = new List<Dictionary<string, object>>();
            if (networkNameList == null || networkNameList.Count == 0)
            {
                return networks;
            }
            foreach (Tuple<string, HashSet<string>> network in networkNameList)
            {
                Dictionary<string, object> networksInfo = new Dictionary<string, object>();
                networksInfo["networkName"] = network.Item1;
                // The HashSet itself is stored under "ipAddressList", so later changes to it show
                // through the dictionary.
                networksInfo["ipAddressList"] = network.Item2;
                networks.Add(networksInfo);
            }
            return networks;
        }

        /// <summary>
        /// Returns the items in s2 but not in s1 first, then the items in s1 but not in s2. Null
        /// counts as empty, and Except drops duplicates. For example, s1 {a,b} and s2 {b,c,c} give
        /// ({c},{a}).
        /// </summary>
        public static Tuple<string[], string[]> DiffValue(string[] s1, string[] s2)
        {
            if (s1 == null)
            {
                s1 = new string[] { };
            }
            if (s2 == null)
            {
                s2 = new string[] { };
            }
            List<string> tempList = new List<string>();
            tempList.AddRange(s1);
            List<string> excepted = s2.Except(tempList).ToList();
            tempList.Clear();
            tempList.AddRange(s2);
            List<string> mExcepted = s1.Except(tempList).ToList();
            tempList.Clear();
            return new Tuple<string[], string[]>(excepted.ToArray(), mExcepted.ToArray());
        }

        /// <summary>
        /// Compares the contents as sets, ignoring order and duplicates, so {a,a,b} equals {b,a}.
        /// Two nulls are equal, and a single null equals an empty array.
        /// </summary>
        public static bool IsSameValue(string[] s1, string[] s2)
        {
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null)
            {
                s1 = new string[] { };
            }
            if (s2 == null)
            {
                s2 = new string[] { };
            }
            List<string> tempList = new List<string>();
            tempList.AddRange(s1);
            List<string> excepted = s2.Except(tempList).ToList();
            List<string> mExcepted = s1.Except(s2).ToList();
            if (excepted.Count == 0 && mExcepted.Count == 0)
            {
                return true;
            }
            return false;
        }

        public static bool IsSameValue(HashSet<string> s1, HashSet<string> s2)
        {
            if (s1 == null && s2 == null)
            {
                return true;
            }
            if (s1 == null)
            {
                s1 = new HashSet<string> { };
            }
            if (s2 == null)
            {
                s2 = new HashSet<string> { };
            }
            // Enumerable.Except without a comparer uses the default string equality, not a custom
            // comparer a set may carry, so "A" and "a" differ here.
            IEnumerable<string> excepted = s2.Except(s1);
            IEnumerable<string> mExcepted = s1.Except(s2);
            if (excepted.Count<string>() == 0 && mExcepted.Count<string>() == 0)
            {
                return true;
            }
            return false;
        }
    }
}
