using Newtonsoft.Json;
using System;
using System.Text;

namespace TelleNia.XBjData
{
    /// <summary>
    /// 考生信息的传输编码(JSON的base64)
    /// </summary>
    public static class ExamEncrypt
    {
        public static string EncodeEncrypt(ExamStudent examStudent)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(examStudent)));
        }

        public static ExamStudent DecodeEncrypt(string encrypt)
        {
            return JsonConvert.DeserializeObject<ExamStudent>(Encoding.UTF8.GetString(Convert.FromBase64String(encrypt)));
        }
    }
}
