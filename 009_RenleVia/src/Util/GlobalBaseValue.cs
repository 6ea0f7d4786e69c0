using System;
using System.Collections.Generic;
using System.IO;
using Entity.Bean;
using RenleVia.Bean;

namespace RenleVia.Util
{
    /// <summary>
    /// 本机与当前用户的全局值
    /// </summary>
    public class GlobalBaseValue
    {
        public const string IP_ADDRESS_127 = "127.0.0.1";

        private static readonly object locker = new object();

        /// <summary>
        /// 当前用户; its settings start empty
        /// </summary>
        private static readonly User _curUser = new User { UserConfigs = new Dictionary<string, UserConfig>() };

        public static User GetCurUser()
        {
            return _curUser;
        }

        /// <summary>
        /// 本机ID, kept in the localhost.id file and made the first time
        /// </summary>
        public static string GetAndCreateServerDeviceId()
        {
            return GetAndCreateId(AppUtils.GetLocalhostIdFullFileName());
        }

        /// <summary>
        /// 本机用户ID, kept beside the local user's data
        /// </summary>
        public static string GetAndCreateServerUserLocalId()
        {
            return GetAndCreateId(AppUtils.GetLocalhostPath() + @"\user.id");
        }

        /// <summary>
        /// 用户缓存目录 (ends with the separator)
        /// </summary>
        public static string GetUserCacheFilepath()
        {
            return AppUtils.GetAppDataPath() + @"\UserCache\";
        }

        private static string GetAndCreateId(string fullFileName)
        {
            lock (locker)
            {
                if (!File.Exists(fullFileName))
                {
                    File.WriteAllText(fullFileName, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(fullFileName);
            }
        }
    }
}
