using Entity.History;
using SourceData;

namespace Util
{
    /// <summary>
    /// The locus waiting for upload, and the keeping of its upload state.
    /// </summary>
    public class UploadService
    {
        private static readonly UploadService _instance = new UploadService();

        public static UploadService Instance
        {
            get { return _instance; }
        }

        private LocusCloudDraftEntity _uploadLoucs;

        /// <summary>
        /// The locus being uploaded; once it has finished, the next unfinished draft.
        /// </summary>
        public LocusCloudDraftEntity UploadLoucs
        {
            get
            {
                if (_uploadLoucs == null || _uploadLoucs.ApiResponseType == ApiResponseType.Finish)
                    _uploadLoucs = DraftDAL.Instance.GetUnfinishedDraft() ?? _uploadLoucs;
                return _uploadLoucs;
            }
            set { _uploadLoucs = value; }
        }

        public void UploadLocusStat(LocusCloudDraftEntity entity)
        {
            DraftDAL.Instance.SaveDraft(entity);
        }
    }
}
