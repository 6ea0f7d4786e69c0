/*
 * Tracks one online resource being fetched: its id, image URL, local file path, download status
 * and percent, the download's ResponseResult, file size, name and title.
 */
#region Using Directives

using TelleNia.Common;

#endregion

namespace RenleVia.Bean
{
    public class OnlineResource
    {
        private string _resourceId;     // 资源ID
        private string _imageUrl;   // 图片URL
        /// <summary>
        /// This field backs the LocalFullFileName property.
        /// </summary>
        private string _localFileName;  // 文件全路径
        private DownloadStatus _downloadStatus; // 文件下载状态
        /// <summary>
        /// Null until a download result is stored.
        /// </summary>
        private ResponseResult _responseResult; // 下载文件的返回结果
        private int _downloadPercent;   // 下载完成的百分比

        public string ResourceId
        {
            get { return _resourceId; }
            set { _resourceId = value; }
        }

        public string ImageUrl
        {
            get { return _imageUrl; }
            set { _imageUrl = value; }
        }

        public string LocalFullFileName
        {
            get { return _localFileName; }
            set { _localFileName = value; }
        }

        public DownloadStatus DownloadStatus
        {
            get { return _downloadStatus; }
            set { _downloadStatus = value; }
        }

        public ResponseResult ResponseResult
        {
            get { return _responseResult; }
            set { _responseResult = value; }
        }

        /// <summary>
        /// DownloadPercent is an unchecked int that is not tied to DownloadStatus, so the caller
        /// must update both.
        /// </summary>
        public int DownloadPercent
        {
            get { return _downloadPercent; }
            set { _downloadPercent = value; }
        }

        /// <summary>
        /// FileSize is a long, so sizes above 2 GB fit.
        /// </summary>
        public long FileSize
        {
            get;
            set;
        }

        public string FileName
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }
    }
}
