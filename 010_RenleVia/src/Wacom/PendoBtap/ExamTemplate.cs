/*
 * Describes one template image for a subjective question: the page it sits on and the image file
 * path, plus the template's type, name, id and the students assigned to it.
 */
using System;
using System.Collections.Generic;
using TelleNia.XBjData;

namespace RenleVia.Wacom.PendoBtap
{
    public class ExamTemplate
    {
        /// <summary>
        /// 所处页面
        /// </summary>
        private int _pageNo;

        public int PageNo
        {
            get { return this._pageNo; }
            set { this._pageNo = value; }
        }
        /// <summary>
        /// 图片
        /// </summary>
        private String _fullFileName;

        public String FullFileName
        {
            get { return this._fullFileName; }
            set { this._fullFileName = value; }
        }

        /// <summary>
        /// 模板类型(1/2/3为A/B/C组)、名称、编号及其学生
        /// </summary>
        public int TemplateType { get; set; }
        public String TemplateName { get; set; }
        public String TemplateId { get; set; }
        public List<ExamStudent.Student> Students { get; set; }

        /// <summary>
        /// The parameterless constructor leaves page 0, a null path and null lists, for callers
        /// that fill in the properties afterwards.
        /// </summary>
        public ExamTemplate()
        {
        }

        /// <summary>
        /// 试题模板图
        /// </summary>
        /// <param name="fullFileName">模板图片路径</param>
        public ExamTemplate(int pageNo, string fullFileName)
        {
            this._pageNo = pageNo;
            this._fullFileName = fullFileName;
        }
    }
}
