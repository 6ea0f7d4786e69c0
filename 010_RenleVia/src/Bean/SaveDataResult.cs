/*
 * Carries the outcome of a save or export: a status code, a message, the export file path, per-key
 * image and locus progress maps, and an arbitrary tag. Success is derived only from the status
 * code. IsError and MessageId are separate values that a caller must set itself.
 */
using RenleVia.Common;
using RenleVia.Config;
using RenleVia.Utility;
using System;
using System.Collections.Generic;

namespace RenleVia.Bean
{
    /// <summary>
    /// 保存数据操作结果
    /// </summary>
    public class SaveDataResult
    {
        /// <summary>
        /// Starts at the unknown-error code, so a result whose status is never assigned reports
        /// IsSuccess as false.
        /// </summary>
        private int _Status = SaveDataStatus.Err_Unknown;
        private string _Message = "";
        private string _zipFullFileName = "";
        /// <summary>
        /// The three progress maps stay null until a caller assigns them, so readers must check for
        /// null before use.
        /// </summary>
        private Dictionary<string, List<string>> _macImageWithBgSrcs = null;
        private Dictionary<string, List<string>> _macImageWithoutBgSrcs = null;
        private Dictionary<string, Dictionary<string, Object>> _macLocusDataSrcs = null;
        private Object _Tag = null;

        /// <summary>
        /// 保存结果状态码
        /// </summary>
        public int Status { get { return _Status; } set { _Status = value; } }

        /// <summary>
        /// 保存结果说明
        /// </summary>
        public string Message { get { return _Message; } set { _Message = value; } }

        /// <summary>
        /// 导出文件完整路径名
        /// </summary>
        public string ZipFullFileName { get { return _zipFullFileName; } set { _zipFullFileName = value; } }

        /// <summary>
        /// 专用导出方式二存储图片的进度
        /// </summary>
        public Dictionary<string, List<string>> MacImageWithBgSrcs { get { return _macImageWithBgSrcs; } set { _macImageWithBgSrcs = value; } }

        /// <summary>
        /// 专用导出方式三存储图片的进度
        /// </summary>
        public Dictionary<string, List<string>> MacImageWithoutBgSrcs { get { return _macImageWithoutBgSrcs; } set { _macImageWithoutBgSrcs = value; } }

        /// <summary>
        /// 专用导出方式二、三存储笔迹数据进度
        /// </summary>
        public Dictionary<string, Dictionary<string, Object>> MacLocusDataSrcs { get { return _macLocusDataSrcs; } set { _macLocusDataSrcs = value; } }

        /// <summary>
        /// 其它数据
        /// </summary>
        public Object Tag { get { return _Tag; } set { _Tag = value; } }

        /// <summary>
        /// 是否出错, 出错时的消息编号和内容
        /// </summary>
        public bool IsError { get; set; }
        /// <summary>
        /// IsError and MessageId are independent of Status; setting either one changes neither
        /// IsSuccess nor the other.
        /// </summary>
        public int MessageId { get; set; }
        /// <summary>
        /// Alias of Message: both read and write the same _Message field, so setting either one
        /// replaces the value seen through the other.
        /// </summary>
        public string MessageText { get { return _Message; } set { _Message = value; } }

        /// <summary>
        /// 保存数据是否成功
        /// </summary>
        public Boolean IsSuccess
        {
            get
            {
                // Only this one status code counts as success; every other value yields false.
                return this.Status == SaveDataStatus.Suc_OK_AndMergeSuc;
            }
        }

        public override string ToString()
        {
            // Produces text such as Status:3;Message:done; and an empty Message gives
            // Status:3;Message:;
            return "Status:" + this.Status + ";Message:" + this.Message + ";";
        }
    }
}
