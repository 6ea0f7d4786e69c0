using System;
using System.IO;

namespace RenleVia
{
    /// <summary>
    /// 设备数据文件: the pen device ids and the books (pages with their areas), in Device\ beside
    /// the program.
    /// </summary>
    public class ResourceUtil
    {
        public static string GetDeviceIdFileResourceResName()
        {
            return GetDeviceFile("PendoDeviceId.xml");
        }

        public static string GetWacomDeviceIdFileResourceResName()
        {
            return GetDeviceFile("WacomDeviceId.xml");
        }

        public static string GetWacomBookFileResourceResName()
        {
            return GetDeviceFile("WacomBook.xml");
        }

        public static string GetPendoBookFileResourceResName()
        {
            return GetDeviceFile("PendoBook.xml");
        }

        private static string GetDeviceFile(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Device", fileName);
        }
    }
}
