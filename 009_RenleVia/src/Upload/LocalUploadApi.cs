using System;
using System.IO;
using System.Net;
using Entity.History;
using RenleVia.Properties;
using TelleNia.Common;

namespace Util
{
    /// <summary>
    /// Uploads one saved locus file by HTTP POST to the UploadUrl of the settings, the locus id in
    /// the query, reporting the bytes sent through ProcessEvent.
    /// </summary>
    public class LocalUploadApi
    {
        private readonly LocusCloudDraftEntity _entity;
        private readonly bool _cancel;

        public LocalUploadApi(LocusCloudDraftEntity entity, bool cancel)
        {
            _entity = entity;
            _cancel = cancel;
        }

        /// <summary>
        /// (total bytes, bytes sent)
        /// </summary>
        public Action<long, long> ProcessEvent { get; set; }

        /// <summary>
        /// Null when cancelled before it started; otherwise the server's answer or the error.
        /// </summary>
        public ResponseResult DoUpload()
        {
            if (_cancel)
                return null;
            try
            {
                byte[] data = File.ReadAllBytes(_entity.FileName);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Settings.Default.UploadUrl + "?locusId=" + _entity.LocusId);
                request.Method = "POST";
                request.ContentType = "application/octet-stream";
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    for (int offset = 0; offset < data.Length; offset += 65536)
                    {
                        int count = Math.Min(65536, data.Length - offset);
                        stream.Write(data, offset, count);
                        if (ProcessEvent != null)
                            ProcessEvent(data.Length, offset + count);
                    }
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    return new ResponseResult { ResultType = ResultType.Success, ResultData = reader.ReadToEnd(), Detail = (int)response.StatusCode + " " + response.StatusDescription };
                }
            }
            catch (Exception ex)
            {
                return new ResponseResult { ResultType = ResultType.Error, ErrorMsg = ex.Message, Detail = ex.ToString() };
            }
        }
    }

    /// <summary>
    /// The locus to upload again, after so many minutes.
    /// </summary>
    public class WaitData
    {
        public WaitData(string id, int minutes)
        {
            Id = id;
            Minutes = minutes;
        }

        public string Id { get; private set; }

        public int Minutes { get; private set; }
    }

    public static class Json
    {
        public static string ToJson(object value)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(value);
        }
    }

    /// <summary>
    /// The upload log, written into the app's log (LogUtil).
    /// </summary>
    public static class LargeLog4Net
    {
        public static void Debug(string message)
        {
            RenleVia.LogUtil.GetWarnLogger().Warn("DEBUG " + message);
        }

        public static void Info(string message)
        {
            RenleVia.LogUtil.GetWarnLogger().Warn("INFO " + message);
        }

        public static void Error(string message)
        {
            RenleVia.LogUtil.GetCrashLogger().Error(message);
        }
    }
}
