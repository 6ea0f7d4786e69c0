using Lessons.Model;
using System;
using System.Configuration;
using System.Net.NetworkInformation;

namespace ToaToiDeviceHelper
{
    /// <summary>
    /// 本机设备设置(WeiKe.exe.config的appSettings: LocalDeviceId, ClientRole为Teacher或Student)
    /// </summary>
    public class AppSettingsHelper
    {
        private static readonly AppSettingsHelper _instance = new AppSettingsHelper();

        public static AppSettingsHelper Instance
        {
            get { return _instance; }
        }

        public LocalDevice LocalDevice { get; private set; }

        public string ClientRole { get; set; }

        private AppSettingsHelper()
        {
            string deviceId = ConfigurationManager.AppSettings["LocalDeviceId"];
            LocalDevice = new LocalDevice(string.IsNullOrEmpty(deviceId) ? Environment.MachineName : deviceId);
            ClientRole = ConfigurationManager.AppSettings["ClientRole"] ?? "Teacher";
        }

        public bool IsTeacherClient()
        {
            return "Teacher".Equals(ClientRole, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsStudentClient()
        {
            return "Student".Equals(ClientRole, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsOnLine()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}

namespace Lessons.Model
{
    /// <summary>
    /// 本机设备
    /// </summary>
    public class LocalDevice
    {
        public string DeviceId { get; private set; }

        public LocalDevice(string deviceId)
        {
            DeviceId = deviceId;
        }
    }
}
