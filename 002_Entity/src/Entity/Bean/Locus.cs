/*
 * Describes one Locus item as stored locally and on the server: ids on both sides, name,
 * description, type, tags, owner, timing, page count, cover and file URLs, and the progress of
 * upload, download and conversion. The constructor sets the server locus, subject and file ids and
 * the local id to -1. IsUploaded keeps UploadStatus in step whenever it is assigned. Apart from
 * that one setter, every property is a plain field.
 */
#region Using Directives

using System;
using RenleVia.Bean;

#endregion

namespace Entity.Bean
{
    public class Locus
    {
        private long _serverLocusId;        // 微课服务器端主键
        private string _tags;
        private int _serverSubjectId;       // 学科服务器端主键
        private string _examId;
        private string _examSrcUrl;
        private string _uploadUser;
        private string _metaDuration;
        private int _playCount;
        private int _localLocusId;              // 本地主键
        private string _locusFullFileName;      // 友播文件全路径
        private string _locusName;              // 微课名称
        private string _locusDescription;       // 简介
        private LocusType _locusType;  // 微课类型
        private bool _isUploaded;               // 上传服务器端后设置为True
        private UploadStatus _uploadStatus;               // 上传状态
        private int _uploadPercent;             // 上传百分比
        private int _paperCount;               // 页数
        private int _duration;                  // 播放时长
        private DateTime _createDateTime;       // 建立时间
        private User _user;                     // 微课所属用户
        private string _md5UserId;              // msu
        private long _serverFileId;             // 文件服务器端主键
        private DownloadStatus _prevDownloadStatus;    // 上一下载状态
        private DownloadStatus _downloadStatus; // 下载状态
        /// <summary>
        /// ConvertStatus is a bare int, not an enum, so its values carry no names in this class.
        /// </summary>
        private int _convertStatus; // 转换状态
        private string _coverUrl;
        private string _fileUrl;
        private string _fileName;


        /// <summary>
        /// Four ids start at -1 rather than 0. Every other field keeps its default, so a fresh
        /// Locus has null strings, a null User, a default DateTime and zero counts.
        /// </summary>
        public Locus()
        {
            _serverLocusId = -1;
            _serverSubjectId = -1;
            _localLocusId = -1;
            _serverFileId = -1;
        }

        #region Properties

        public long ServerLocusId
        {
            get { return _serverLocusId; }
            set { _serverLocusId = value; }
        }

        public string Tags
        {
            get { return _tags; }
            set { _tags = value; }
        }

        public int ServerSubjectId
        {
            get { return _serverSubjectId; }
            set { _serverSubjectId = value; }
        }

        public string ExamId
        {
            get { return _examId; }
            set { _examId = value; }
        }

        public string ExamSrcUrl
        {
            get { return _examSrcUrl; }
            set { _examSrcUrl = value; }
        }

        public string UploadUser
        {
            get { return _uploadUser; }
            set { _uploadUser = value; }
        }

        public string MetaDuration
        {
            get { return _metaDuration; }
            set { _metaDuration = value; }
        }

        public int PlayCount
        {
            get { return _playCount; }
            set { _playCount = value; }
        }

        public int LocalLocusId
        {
            get { return _localLocusId; }
            set { _localLocusId = value; }
        }

        public string LocusFullFileName
        {
            get { return _locusFullFileName; }
            set { _locusFullFileName = value; }
        }

        public string LocusName
        {
            get { return _locusName; }
            set { _locusName = value; }
        }

        public string LocusDescription
        {
            get { return _locusDescription; }
            set { _locusDescription = value; }
        }

        public LocusType LocusType
        {
            get { return _locusType; }
            set { _locusType = value; }
        }

        /// <summary>
        /// Setting true forces UploadStatus to UploadSuccess and setting false forces WaitUpload,
        /// overwriting whatever status was stored before.
        /// </summary>
        public bool IsUploaded
        {
            get { return _isUploaded; }
            // The link runs one way only: assigning UploadStatus directly afterwards does not
            // update IsUploaded, so the two can disagree.
            set
            {
                _isUploaded = value;
                if (_isUploaded)
                {
                    this.UploadStatus = UploadStatus.UploadSuccess;
                }
                else
                {
                    this.UploadStatus = UploadStatus.WaitUpload;
                }
            }
        }

        /// <summary>
        /// Before IsUploaded is first assigned this holds the enum's zero value, not necessarily
        /// WaitUpload, because the constructor does not call that setter.
        /// </summary>
        public UploadStatus UploadStatus
        {
            get { return _uploadStatus; }
            set { _uploadStatus = value; }
        }

        /// <summary>
        /// UploadPercent is an unchecked int; this class enforces no 0–100 range and does not reset
        /// it when the status changes.
        /// </summary>
        public int UploadPercent
        {
            get { return _uploadPercent; }
            set { _uploadPercent = value; }
        }

        public int PaperCount
        {
            get { return _paperCount; }
            set { _paperCount = value; }
        }

        /// <summary>
        /// Duration and PaperCount are plain ints with no unit or range check here.
        /// </summary>
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// CreateDateTime is default(DateTime) until set; no clock is read here.
        /// </summary>
        public DateTime CreateDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public string Md5UserId
        {
            get { return _md5UserId; }
            set { _md5UserId = value; }
        }

        public long ServerFileId
        {
            get { return _serverFileId; }
            set { _serverFileId = value; }
        }

        /// <summary>
        /// PrevDownloadStatus and DownloadStatus are independent fields. Nothing here copies the
        /// old status into PrevDownloadStatus when DownloadStatus changes, so callers that rely on
        /// it must do that themselves.
        /// </summary>
        public DownloadStatus PrevDownloadStatus
        {
            get { return _prevDownloadStatus; }
            set { _prevDownloadStatus = value; }
        }

        public DownloadStatus DownloadStatus
        {
            get { return _downloadStatus; }
            set { _downloadStatus = value; }
        }

        public int ConvertStatus
        {
            get { return _convertStatus; }
            set { _convertStatus = value; }
        }

        public string CoverUrl
        {
            get { return _coverUrl; }
            set { _coverUrl = value; }
        }

        public string FileUrl
        {
            get { return _fileUrl; }
            set { _fileUrl = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }


        #endregion
    }
}
