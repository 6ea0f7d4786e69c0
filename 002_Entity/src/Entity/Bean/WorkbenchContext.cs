/*
 * Records one workbench session: start and end times, how many micro courses were saved, and the
 * path of the lesson zip. Every member is a plain get/set over a private field, so the times start
 * at DateTime.MinValue, the count at 0 and the path at null. Nothing here computes a duration,
 * keeps EndDateTime after StartDateTime, or checks that the zip file exists.
 */
using System;
namespace Entity.Bean
{
    /// <summary>
    /// 工作台使用上下文
    /// </summary>
    public class WorkbenchContext
    {
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        private int _savedMicroCourseCount;
        private string _lessonZipFullFileName;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartDateTime
        {
            get
            {
                return this._startDateTime;
            }
            set
            {
                this._startDateTime = value;
            }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndDateTime
        {
            get
            {
                return this._endDateTime;
            }
            set
            {
                this._endDateTime = value;
            }
        }
        /// <summary>
        /// 本节课保存的微课数量
        /// </summary>
        public int SavedMicroCourseCount
        {
            get
            {
                return this._savedMicroCourseCount;
            }
            set
            {
                this._savedMicroCourseCount = value;
            }
        }
        /// <summary>
        /// 本节课备课文件压缩包
        /// </summary>
        public string LessonZipFullFileName
        {
            get
            {
                return this._lessonZipFullFileName;
            }
            set
            {
                this._lessonZipFullFileName = value;
            }
        }
    }
}
