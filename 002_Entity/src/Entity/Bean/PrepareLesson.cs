/*
 * Models one lesson preparation record as mutable properties: local and server identity, subject
 * and grade, textbook and chapter placement, file and cover addresses, upload and download state,
 * and the owning user. The constructor presets the server ids to -1 and the textbook and unit
 * fields to empty strings, so they do not start as 0 or null. Several values come in pairs: an Old
 * twin for the name, textbook id and chapter id, and a previous download status next to the
 * current one. The class only stores both values of each pair and never compares them. Clone
 * builds a field-by-field copy that shares the same User instance.
 */
using System;
using RenleVia.Bean;

namespace Entity.Bean
{
	/// <summary>
	/// 备课
	/// </summary>
	public class PrepareLesson
	{
        private string _localPrepareLessonId = null;
        /// <summary>
        /// Server-side ids start at -1 instead of 0; the constructor assigns the same values again.
        /// </summary>
        private long _serverPrepareLessonId = -1;
        private string _prepareLessonName = null;
        private string _prepareLessonDescription = null;
        /// <summary>
        /// Subject and grade ids start as empty strings, unlike Workbook, whose constructor sets
        /// them to "-1".
        /// </summary>
        private string _serverSubjectId = string.Empty;
        private string _serverGradeId = string.Empty;
        private int _paperCount = 0;
        private string _fileName = null;
        private bool _isUploaded = false;
        /// <summary>
        /// No initializer, so CreateDateTime reads as DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime _createDateTime;
        private User _user =  null;
        private string _md5UserId = null;
        private long _serverFileId = -1;
        /// <summary>
        /// Both download statuses start at the DownloadStatus enum's zero value. No member here
        /// copies DownloadStatus into PrevDownloadStatus when it changes, so callers that track a
        /// transition must do that before overwriting.
        /// </summary>
        private DownloadStatus _prevDownloadStatus;
        private DownloadStatus _downloadStatus;
        /// <summary>
        /// A plain integer with no enum behind it; the class gives no meaning to any value and only
        /// stores it.
        /// </summary>
        private int _updateStatus = 0;
        private string _coverUrl = null;
        private string _fileUrl = null;

		/// <summary>
		/// Field initializers run before this body, so the server values are set twice. The body
		/// also sets TextbookId, TextbookVersionId and Unit through Unit4 to empty strings, so
		/// these can be read without a null check. ChapterId, ChapterIdOld, TextbookIdOld and
		/// PrepareLessonNameOld are not set here and start null.
		/// </summary>
		public PrepareLesson()
		{
            _serverPrepareLessonId = -1;
            _serverSubjectId = string.Empty;
            _serverGradeId = string.Empty;
            _serverFileId = -1;
            TextbookId = string.Empty;
            TextbookVersionId = string.Empty;
            this.Unit = string.Empty;
            this.Unit1 = string.Empty;
            this.Unit2 = string.Empty;
            this.Unit3 = string.Empty;
            this.Unit4 = string.Empty;
		}

        /// <summary>
        /// 本地备课ID
        /// </summary>
        public string LocalPrepareLessonId
        {
            get
            {
                return _localPrepareLessonId;
            }
            set
            {
                _localPrepareLessonId = value;
            }
        }

        /// <summary>
        /// OA备课ID
        /// </summary>
        public long ServerPrepareLessonId
        {
            get
            {
                return _serverPrepareLessonId;
            }
            set
            {
                _serverPrepareLessonId = value;
            }
        }

        /// <summary>
        /// 备课名称
        /// </summary>
        public string PrepareLessonName
        {
            get
            {
                return _prepareLessonName;
            }
            set
            {
                _prepareLessonName = value;
            }
        }

        /// <summary>
        /// 备课名称旧值
        /// </summary>
        public string PrepareLessonNameOld { get; set; }

        /// <summary>
        /// 备课备注
        /// </summary>
        public string PrepareLessonDescription
        {
            get
            {
                return _prepareLessonDescription;
            }
            set
            {
                _prepareLessonDescription = value;
            }
        }

        /// <summary>
        /// 科目ID
        /// </summary>
        public string ServerSubjectId
        {
            get
            {
                return _serverSubjectId;
            }
            set
            {
                _serverSubjectId = value;
            }
        }

        /// <summary>
        /// 年级ID
        /// </summary>
        public string ServerGradeId
        {
            get
            {
                return _serverGradeId;
            }
            set
            {
                _serverGradeId = value;
            }
        }

        /// <summary>
        /// 页数
        /// </summary>
        public int PaperCount
        {
            // Stored as given; nothing keeps it in step with the file named by FileName.
            get
            {
                return _paperCount;
            }
            set
            {
                _paperCount = value;
            }
        }

        /// <summary>
        /// 电子课件文件名
        /// </summary>
        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// 是否已上传
        /// </summary>
        public bool IsUploaded
        {
            // Starts false, and no member of this class sets it, so it stays false until a caller
            // marks the upload done.
            get
            {
                return _isUploaded;
            }
            set
            {
                _isUploaded = value;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateDateTime
        {
            get
            {
                return _createDateTime;
            }
            set
            {
                _createDateTime = value;
            }
        }

        /// <summary>
        /// The owning account. Clone copies this reference, so a clone and its source point at one
        /// User object.
        /// </summary>
        public User User
        {
            get
            {
                return _user;
            }
            set
            {
                _user = value;
            }
        }

        /// <summary>
        /// MD5用户ID
        /// </summary>
        public string Md5UserId
        {
            get
            {
                return _md5UserId;
            }
            set
            {
                _md5UserId = value;
            }
        }

        /// <summary>
        /// OA备课课件表文件ID
        /// </summary>
        public long ServerFileId
        {
            // Stays -1 until a caller assigns the server file id; it is separate from
            // ServerPrepareLessonId, which also starts at -1.
            get
            {
                return _serverFileId;
            }
            set
            {
                _serverFileId = value;
            }
        }


        /// <summary>
        /// 老的下载状态
        /// </summary>
        public DownloadStatus PrevDownloadStatus
        {
            get
            {
                return _prevDownloadStatus;
            }
            set
            {
                _prevDownloadStatus = value;
            }
        }

        /// <summary>
        /// 下载状态
        /// </summary>
        public DownloadStatus DownloadStatus
        {
            get
            {
                return _downloadStatus;
            }
            set
            {
                _downloadStatus = value;
            }
        }


        /// <summary>
        /// 更新状态
        /// </summary>
        public int UpdateStatus
        {
            get
            {
                return _updateStatus;
            }
            set
            {
                _updateStatus = value;
            }
        }


        /// <summary>
        /// 课堂封面图片下载地址
        /// </summary>
        public string CoverUrl
        {
            get
            {
                return _coverUrl;
            }
            set
            {
                _coverUrl = value;
            }
        }


        /// <summary>
        /// 下载地址
        /// </summary>
        public string FileUrl
        {
            get
            {
                return _fileUrl;
            }
            set
            {
                _fileUrl = value;
            }
        }

        /// <summary>
        /// 教材ID
        /// </summary>
        public string TextbookIdOld { get; set; }

        /// <summary>
        /// 教材ID
        /// </summary>
        public string TextbookId { get; set; }

        /// <summary>
        /// 教材版本ID
        /// </summary>
        public string TextbookVersionId { get; set; }

        /// <summary>
        /// 章节ID
        /// </summary>
        public string ChapterIdOld { get; set; }

        /// <summary>
        /// 章节ID
        /// </summary>
        public string ChapterId { get; set; }

        /// <summary>
        /// 单元
        /// </summary>
        public string Unit { get; set; }
        /// <summary>
        /// 单元1
        /// </summary>
        public string Unit1 { get; set; }
        /// <summary>
        /// 单元2
        /// </summary>
        public string Unit2 { get; set; }
        /// <summary>
        /// 单元3
        /// </summary>
        public string Unit3 { get; set; }
        /// <summary>
        /// 单元4
        /// </summary>
        public string Unit4 { get; set; }

        /// <summary>
        /// Starts from the public constructor and then overwrites every property, including the
        /// ones the constructor preset, so the placeholders never survive into the copy. Strings
        /// are shared, but they are immutable; DateTime and enum values are copied as values. User
        /// is a reference and is shared, so changing clone.User.Nickname also changes the source's
        /// user, while assigning a different User to the clone leaves the source alone.
        /// </summary>
        public PrepareLesson Clone()
        {
            PrepareLesson prepareLesson = new PrepareLesson();
            prepareLesson.ChapterId = this.ChapterId;
            prepareLesson.ChapterIdOld = this.ChapterIdOld;
            prepareLesson.CoverUrl = this.CoverUrl;
            prepareLesson.CreateDateTime = this.CreateDateTime;
            prepareLesson.DownloadStatus = this.DownloadStatus;
            prepareLesson.FileName = this.FileName;
            prepareLesson.FileUrl = this.FileUrl;
            prepareLesson.IsUploaded = this.IsUploaded;
            prepareLesson.LocalPrepareLessonId = this.LocalPrepareLessonId;
            prepareLesson.Md5UserId = this.Md5UserId;
            prepareLesson.PaperCount = this.PaperCount;
            prepareLesson.PrepareLessonDescription = this.PrepareLessonDescription;
            prepareLesson.PrepareLessonName = this.PrepareLessonName;
            prepareLesson.PrepareLessonNameOld = this.PrepareLessonNameOld;
            prepareLesson.PrevDownloadStatus = this.PrevDownloadStatus;
            prepareLesson.ServerFileId = this.ServerFileId;
            prepareLesson.ServerGradeId = this.ServerGradeId;
            prepareLesson.ServerPrepareLessonId = this.ServerPrepareLessonId;
            prepareLesson.ServerSubjectId = this.ServerSubjectId;
            prepareLesson.TextbookId = this.TextbookId;
            prepareLesson.TextbookIdOld = this.TextbookIdOld;
            prepareLesson.TextbookVersionId = this.TextbookVersionId;
            prepareLesson.Unit = this.Unit;
            prepareLesson.Unit1 = this.Unit1;
            prepareLesson.Unit2 = this.Unit2;
            prepareLesson.Unit3 = this.Unit3;
            prepareLesson.Unit4 = this.Unit4;
            prepareLesson.UpdateStatus = this.UpdateStatus;
            prepareLesson.User = this.User;
            return prepareLesson;
        }
	}
}
