namespace TelleNia.Common
{
    /// <summary>
    /// Outcome of a server call (upload, download): success or error, the data returned, and an
    /// error message with its detail.
    /// </summary>
    public class ResponseResult
    {
        public ResultType ResultType { get; set; }

        public object ResultData { get; set; }

        public string ErrorMsg { get; set; }

        public string Detail { get; set; }
    }

    public enum ResultType
    {
        Success,
        Error
    }
}
