using System.Collections.Generic;

namespace TelleNia.XBjData
{
    /// <summary>
    /// 一个模板(组)的考生: 模板、试卷、学生及附带信息(试题Id)
    /// </summary>
    public class ExamStudent
    {
        public class Student
        {
            public string StudentId { get; set; }
            public int StudentActivity { get; set; }
        }

        public string TemplateId { get; set; }
        public string ExamId { get; set; }
        public List<string> StudentIds { get; set; }
        public string Context { get; set; }

        public ExamStudent(string templateId, string examId, List<string> studentIds)
        {
            TemplateId = templateId;
            ExamId = examId;
            StudentIds = studentIds;
        }
    }
}
