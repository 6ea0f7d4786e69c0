namespace Entity.History
{
    /// <summary>
    /// A locally saved locus (note) waiting for its upload, with the state of its last try.
    /// </summary>
    public class LocusCloudDraftEntity
    {
        public long LocusId { get; set; }

        /// <summary>
        /// The saved locus file that is uploaded.
        /// </summary>
        public string FileName { get; set; }

        public ApiResponseType ApiResponseType { get; set; }

        public int RetryCount { get; set; }
    }

    public enum ApiResponseType
    {
        /// <summary>
        /// Not tried yet.
        /// </summary>
        None,
        Finish,
        Cancel,
        StopHttpRequest,
        Retry
    }
}
