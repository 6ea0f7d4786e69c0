/*
 * Describes one file in cloud sync: its name, type, size, upload and download state, progress and
 * timestamps, laid out for DataContract serialization under snake_case names. The enum, long,
 * DateTime and bool values are marked IgnoreDataMember and reach the wire through companion
 * properties. Their getters convert the typed value to an int or string, and their setters convert
 * back, so reading a serialized record fills the typed values. FileExistFlagInt and Percent report
 * values computed from the upload and download state, not just what was stored.
 */
using System;
using RenleVia.Bean;
using System.Runtime.Serialization;

namespace Entity.Bean
{
    /// <summary>
    /// 同步文件日志
    /// </summary>
    [DataContract]
    public class SyncFileLog
    {
        /// <summary>
        /// Both ids start at -1, so a fresh log serializes sync_id as -1 and resource_server_id as
        /// "-1"; both statuses start at None.
        /// </summary>
        public SyncFileLog()
        {
            this.UploadStatus = UploadStatus.None;
            this.DownloadStatus = DownloadStatus.None;
            this.Id = -1;
            this.ServerId = -1;
        }

        /// <summary>
        /// 本地同步ID
        /// </summary>
        [DataMember(Name="sync_id")]
        public int Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// 服务器文件名称
        /// </summary>
        [DataMember(Name = "file_name")]
        public string FileName { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        [IgnoreDataMember]
        public SyncFileType SyncFileType { get; set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        [DataMember(Name = "file_type")]
        public int SyncFileTypeInt
        {
            get
            {
                // The enum cast does no range check, so any int read from file_type is kept, even
                // one with no named SyncFileType member.
                return (int)this.SyncFileType;
            }
            set
            {
                this.SyncFileType = (SyncFileType)value;
            }
        }

        /// <summary>
        /// 文件大小
        /// </summary>
        [DataMember(Name = "file_size")]
        public long FileSize { get; set; }

        /// <summary>
        /// 上传状态
        /// </summary>
        [IgnoreDataMember]
        public UploadStatus UploadStatus { get; set; }

        /// <summary>
        /// 上传状态
        /// </summary>
        [DataMember(Name = "upload_status")]
        public int UploadStatusInt
        {
            get
            {
                return (int)this.UploadStatus;
            }
            set
            {
                this.UploadStatus = (UploadStatus)value;
            }
        }

        /// <summary>
        /// 下载状态
        /// </summary>
        [IgnoreDataMember]
        public DownloadStatus DownloadStatus { get; set; }

        /// <summary>
        /// 下载状态
        /// </summary>
        [DataMember(Name = "download_status")]
        public int DownloadStatusInt 
        {
            get
            {
                return (int)this.DownloadStatus;
            }
            set
            {
                this.DownloadStatus = (DownloadStatus)value;
            }
        }

        /// <summary>
        /// 本地资源ID
        /// </summary>
        [DataMember(Name="resource_id")]
        public string LocalId { get; set; }

        /// <summary>
        /// 服务器资源ID
        /// </summary>
        [IgnoreDataMember]
        public long ServerId { get; set; }

        /// <summary>
        /// 服务器资源ID
        /// </summary>
        [DataMember(Name = "resource_server_id")]
        public string ServerIdStr 
        {
            get
            {
                return this.ServerId.ToString();
            }
            set
            {
                // A value that does not parse gives 0.
                long serverId = 0;
                long.TryParse(value, out serverId);
                this.ServerId = serverId;
            }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        [IgnoreDataMember]
        public DateTime CreateDateTime { get; set; }

        [DataMember(Name = "create_datetime")]
        public string CreateDateTimeStr
        {
            get
            {
                // A DateTime that was never set is DateTime.MinValue, which writes as "0001-01-01
                // 00:00:00".
                return this.CreateDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            set
            {
                try
                {
                    // Convert.ToDateTime turns a null string into DateTime.MinValue. Text it
                    // cannot parse throws; the exception is logged and CreateDateTime keeps its
                    // previous value.
                    this.CreateDateTime = Convert.ToDateTime(value);
                }
                catch (Exception ex)
                {
                    TelleNia.Common.Log.Write(ex);
                }
            }
        }

        /// <summary>
        /// 同步时间
        /// </summary>
        [IgnoreDataMember]
        public DateTime SyncDateTime { get; set; }

        /// <summary>
        /// 同步时间
        /// </summary>
        [DataMember(Name = "sync_datetime")]
        public string SyncDateTimeStr 
        {
            get
            {
                return this.SyncDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            set
            {
                try
                {
                    // Same rules as CreateDateTimeStr: an unparseable value is logged and the
                    // previous SyncDateTime is kept.
                    this.SyncDateTime = Convert.ToDateTime(value);
                }
                catch (Exception ex)
                {
                    TelleNia.Common.Log.Write(ex);
                }
            }
        }

        /// <summary>
        /// 文件是否存在标志
        /// </summary>
        public bool FileExistFlag { get; set; }

        /// <summary>
        /// 文件是否存在标志
        /// </summary>
        [DataMember(Name="file_exist_flag")]
        public int FileExistFlagInt 
        {
            get
            {
                // A successfully uploaded Xclass file reports 1 whatever FileExistFlag holds; in
                // every other case the flag is reported as 1 or 0.
                if (UploadStatus == RenleVia.Bean.UploadStatus.UploadSuccess && SyncFileType == Entity.Bean.SyncFileType.Xclass)
                {
                    return 1;
                }
                if (!FileExistFlag)
                {
                    return 0;
                }
                return 1;
            }
            set
            {
                // Only exactly 1 counts as true; 2 or -1 read in as false.
                FileExistFlag = value == 1;
            }
        }

        /// <summary>
        /// MD5用户ID
        /// </summary>
        [DataMember(Name = "user_uuid")]
        public string Md5UserId { get; set; }

        /// <summary>
        /// Holds the last value written to Percent; the getter shows it only while a transfer is in
        /// progress.
        /// </summary>
        private int _percent;

        /// <summary>
        /// 百分比
        /// </summary>
        [DataMember(Name="percent")]
        public int Percent
        {
            get
            {
                // Success is checked first, so an upload success reports 100 even while
                // DownloadStatus is Downloading. Example: after Percent = 40, a log with both
                // statuses None reads back 0, one with UploadStatus Uploading reads 40, and one
                // with DownloadSuccess reads 100.
                if (UploadStatus == UploadStatus.UploadSuccess || DownloadStatus == DownloadStatus.DownloadSuccess)
                {
                    return 100;
                }
                if (UploadStatus == UploadStatus.Uploading || DownloadStatus == DownloadStatus.Downloading)
                {
                    return _percent;
                }
                return 0;
            }
            set
            {
                _percent = value;
            }
        }

        /// <summary>
        /// 标签Json
        /// </summary>
        [DataMember(Name="resource_data")]
        public string TagJson { get; set; }

        /// <summary>
        /// 异常
        /// </summary>
        [DataMember(Name="exception")]
        public string Exception { get; set; }

        /// <summary>
        /// 下载速度
        /// </summary>
        [DataMember(Name="speed")]
        public int Speed { get; set; }
    }
}
