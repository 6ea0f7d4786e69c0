/*
 * Carries one binding: subject code, class id and teacher id, plus the list of pen AP entries
 * bound to them.
 */
using RenleVia.Wacom.PendoBtap;
using RenleVia.Ixnetec.PendoBtap;
using System.Collections.Generic;

namespace RenleVia.Bean{
    /// <summary>
    /// 绑定信息
    /// </summary>
    public class ApBindInfo {

        /// <summary>
        /// All four fields start null; nothing here fills them in or checks them.
        /// </summary>
        private string _subjectCode;

        /// <summary>
        /// 科目编码
        /// </summary>
        public string SubjectCode { get => _subjectCode; set => _subjectCode = value; }

        private string _classId;

        /// <summary>
        /// 班级编号
        /// </summary>
        public string ClassId { get => _classId; set => _classId = value; }

        private string _teacherUserId;

        /// <summary>
        /// 教师编号
        /// </summary>
        public string TeacherUserId { get => _teacherUserId; set => _teacherUserId = value; }

        /// <summary>
        /// Holds PendoApBindInfo entries despite the name. It stays null until a list is assigned,
        /// so readers must check for null before iterating.
        /// </summary>
        private List<PendoApBindInfo> _macAddrList;

        /// <summary>
        /// Mac地址
        /// </summary>
        public List<PendoApBindInfo> MacAddrList { get => _macAddrList; set => _macAddrList = value; }
    }

}
