namespace TelleNia.Support
{
    /// <summary>
    /// An item of a download queue; Utils.HttpDownload polls its state between reads, waits while
    /// it is suspended and stops once it is no longer downloading.
    /// </summary>
    public interface IDownloadItem
    {
        DownloadState State { get; }
    }
}
