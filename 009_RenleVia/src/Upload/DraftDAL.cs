using System.IO;
using Entity.History;
using Util;

namespace SourceData
{
    /// <summary>
    /// The drafts of the locally saved loci: their upload states are kept as JSON files in the
    /// Draft folder beside the program, with the upload retry rules.
    /// </summary>
    public class DraftDAL
    {
        private static readonly DraftDAL _instance = new DraftDAL();

        public static DraftDAL Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Failed uploads are retried this many times.
        /// </summary>
        public int AceCloudUploadMaxRetryCount
        {
            get { return 3; }
        }

        /// <summary>
        /// Minutes to wait before a retry.
        /// </summary>
        public int AceCloudUploadRetryInterval
        {
            get { return 5; }
        }

        public string DraftPath
        {
            get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Draft"); }
        }

        /// <summary>
        /// The first draft (by file name) whose upload has not finished, or null.
        /// </summary>
        public LocusCloudDraftEntity GetUnfinishedDraft()
        {
            if (!Directory.Exists(DraftPath))
                return null;
            string[] files = Directory.GetFiles(DraftPath, "*.json");
            System.Array.Sort(files);
            foreach (string file in files)
            {
                LocusCloudDraftEntity entity = Newtonsoft.Json.JsonConvert.DeserializeObject<LocusCloudDraftEntity>(File.ReadAllText(file));
                if (entity.ApiResponseType != ApiResponseType.Finish)
                    return entity;
            }
            return null;
        }

        public void SaveDraft(LocusCloudDraftEntity entity)
        {
            Directory.CreateDirectory(DraftPath);
            File.WriteAllText(Path.Combine(DraftPath, entity.LocusId + ".json"), Json.ToJson(entity));
        }
    }
}
