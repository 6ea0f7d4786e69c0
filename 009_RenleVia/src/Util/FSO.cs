using System.IO;
using Newtonsoft.Json;

namespace RenleVia.Util
{
    public static class FSO
    {
        /// <summary>
        /// The object written as JSON in the file.
        /// </summary>
        public static T ReadJsonFile<T>(string fileName)
        {
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(fileName));
        }
    }
}
