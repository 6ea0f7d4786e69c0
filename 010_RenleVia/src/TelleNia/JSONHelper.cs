using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelleNia
{
    /// <summary>
    /// JSON报文转换
    /// </summary>
    public static class JSONHelper
    {
        /// <summary>
        /// 第一层为字典; 字符串、数字等为其值, 对象和数组为JToken
        /// </summary>
        public static Dictionary<string, object> ToJsonObject(string json)
        {
            Dictionary<string, object> result = new Dictionary<string, object>();
            foreach (KeyValuePair<string, JToken> item in JObject.Parse(json))
            {
                JValue value = item.Value as JValue;
                result[item.Key] = value != null ? value.Value : item.Value;
            }
            return result;
        }

        public static bool IsExist(JObject jo, string key)
        {
            return jo != null && jo[key] != null && jo[key].Type != JTokenType.Null;
        }

        public static string ToJSONString(Dictionary<string, object> message)
        {
            return JsonConvert.SerializeObject(message);
        }
    }
}
