namespace TelleNia.Support
{
    public enum DownloadState
    {
        Waiting,
        Downloading,
        Suspended,
        Canceled,
        Completed
    }
}
