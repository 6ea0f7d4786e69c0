/*
 * Adds four subject fields to what Phase provides. Each is a plain get/set over a private field
 * with no checks, so the string values start null and LocalSubjectId starts at 0.
 */
namespace Entity.Bean
{
    /// <summary>
    /// 学科
    /// </summary>
    public class Subject : Phase
    {
        private int _localSubjectId;
        /// <summary>
        /// Kept as a string, the same type as ServerSubjectId on PrepareLesson and Workbook, while
        /// the local id is an int.
        /// </summary>
        private string _serverSubjectId;
        private string _subjectName;
        private string _subjectCode;

        /// <summary>
        /// 本地学科ID
        /// </summary>
        public int LocalSubjectId
        {
            get
            {
                return _localSubjectId;
            }
            set
            {
                _localSubjectId = value;
            }
        }

        /// <summary>
        /// 服务器备课科目ID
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
        /// 科目代码
        /// </summary>
        public string SubjectCode
        {
            get
            {
                return _subjectCode;
            }
            set
            {
                _subjectCode = value;
            }
        }
    }
}
