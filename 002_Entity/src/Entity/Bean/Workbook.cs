/*
 * Models one workbook record: local and server ids, file name, descriptive text, type and page
 * count, subject and grade, download and conversion state, and cover and file addresses. Every
 * property is a plain get/set over a private field. The only logic is in the constructor, which
 * sets the server ids to -1 and the server subject and grade ids to the string "-1". Type and
 * conversion state are plain ints, and nothing links SubjectName or GradeName to the matching
 * server ids.
 */
using System;
using RenleVia.Bean;

namespace Entity.Bean
{
    /// <summary>
    /// 教辅
    /// </summary>
    public class Workbook
    {
        public Workbook()
        {
            // Field initializers run before this body, so the -1 ids are set twice and the null
            // subject and grade initializers are replaced by "-1". A fresh Workbook therefore
            // starts with no null ServerSubjectId or ServerGradeId, unlike PrepareLesson, which
            // uses empty strings.
            _serverWorkbookId = -1;
            _serverFileId = -1;
            _serverSubjectId = "-1";
            _serverGradeId = "-1";
        }

        private string _localWorkbookId = null;
        private string _fileName = null;
        private string _workbookName = null;
        private string _workbookDescription = null;
        /// <summary>
        /// Starts at 0 and accepts any integer; this class defines no named values for it.
        /// </summary>
        private int _workbookType = 0;
        private int _pageCount = 0;
        private string _subjectName = null;
        private string _grade_name = null;
        /// <summary>
        /// No initializer, so CreateDateTime reads as DateTime.MinValue until it is set.
        /// </summary>
        private DateTime _createDateTime;
        private long _serverWorkbookId = -1;
        private long _serverFileId = -1;
        private string _serverSubjectId = null;
        private string _serverGradeId = null;
        /// <summary>
        /// Both download statuses start at the enum's zero value. Nothing here copies
        /// DownloadStatus into PrevDownloadStatus, so callers that track a transition must save the
        /// old value before overwriting.
        /// </summary>
        private DownloadStatus _prevDownloadStatus;
        private DownloadStatus _downloadStatus;
        /// <summary>
        /// Stored as an int rather than the ConvertStatus enum, so the property takes any integer;
        /// 0 is the starting value.
        /// </summary>
        private int _convertStatus = 0;
        private string _coverUrl = null;
        private string _fileUrl = null;

        /// <summary>
        /// 本地教辅ID
        /// </summary>
        public string LocalWorkbookId
        {
            get
            {
                return _localWorkbookId;
            }
            set
            {
                _localWorkbookId = value;
            }
        }

        /// <summary>
        /// 电子教辅文件名（OA提供）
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
        /// 教辅名称
        /// </summary>
        public string WorkbookName
        {
            get
            {
                return _workbookName;
            }
            set
            {
                _workbookName = value;
            }
        }

        /// <summary>
        /// 教辅备注
        /// </summary>
        public string WorkbookDescription
        {
            get
            {
                return _workbookDescription;
            }
            set
            {
                _workbookDescription = value;
            }
        }

        /// <summary>
        /// 教辅类型
        /// </summary>
        public int WorkbookType
        {
            get
            {
                return _workbookType;
            }
            set
            {
                _workbookType = value;
            }
        }

        /// <summary>
        /// 页数
        /// </summary>
        public int PageCount
        {
            // Stored as given; nothing keeps it in step with the file named by FileName.
            get
            {
                return _pageCount;
            }
            set
            {
                _pageCount = value;
            }
        }

        /// <summary>
        /// 科目名称
        /// </summary>
        public string SubjectName
        {
            get
            {
                return _subjectName;
            }
            set
            {
                _subjectName = value;
            }
        }

        /// <summary>
        /// 年级名称
        /// </summary>
        public string GradeName
        {
            get
            {
                return _grade_name;
            }
            set
            {
                _grade_name = value;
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
        /// OA教辅ID
        /// </summary>
        public long ServerWorkbookId
        {
            get
            {
                return _serverWorkbookId;
            }
            set
            {
                _serverWorkbookId = value;
            }
        }

        /// <summary>
        /// OA资料表文件ID
        /// </summary>
        public long ServerFileId
        {
            // Stays -1 until it is set, independently of ServerWorkbookId, which also starts at
            // -1.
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
        /// 转换状态
        /// </summary>
        public int ConvertStatus
        {
            get
            {
                return _convertStatus;
            }
            set
            {
                _convertStatus = value;
            }
        }


        /// <summary>
        /// 云课堂封面图片下载地址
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
    }
}
