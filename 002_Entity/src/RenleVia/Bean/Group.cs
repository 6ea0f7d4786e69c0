/*
 * Represents a group of students with local and server ids, an owner id, a name, a creation time
 * and grade details. Students are held three ways: as a list, as a map by student id and as a map
 * by card id. Each is a separately settable property that this class neither creates nor keeps in
 * sync. FindStudent searches only the list.
 */
#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace RenleVia.Bean
{
    public class Group
    {
        private long _localGroupId;
        private string _serverGroupId;
        private string _md5UserId;
        private string _groupName;
        private DateTime _createDateTime;
        private List<Student> _students;

        private Dictionary<string, Student> _studentsMap; // key: StudentMd5UserId
        private Dictionary<long, Student> _studentCardIdsMap; // key: StudentCardId

        public long LocalGroupId
        {
            get { return _localGroupId; }
            set { _localGroupId = value; }
        }

        public string ServerGroupId
        {
            get { return _serverGroupId; }
            set { _serverGroupId = value; }
        }

        public string Md5UserId
        {
            get { return _md5UserId; }
            set { _md5UserId = value; }
        }

        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        public DateTime CreateDateTime
        {
            get { return _createDateTime; }
            set { _createDateTime = value; }
        }

        public List<Student> Students
        {
            get { return _students; }
            set { _students = value; }
        }

        // 年级编码
        public string GradeCode
        {
            get;
            set;
        }

        // 年级名称
        public string GradeName
        {
            get;
            set;
        }

        // 入学年份
        public string EntryYear
        {
            get;
            set;
        }

        // 班级类型
        public int ClassType
        {
            get;
            set;
        }

        /// <summary>
        /// May be null; nothing here builds it from Students.
        /// </summary>
        public Dictionary<string, Student> StudentsMap
        {
            get { return _studentsMap; }
            set { _studentsMap = value; }
        }

        public Dictionary<long, Student> StudentCardIdsMap
        {
            get { return _studentCardIdsMap; }
            set { _studentCardIdsMap = value; }
        }

        /// <summary>
        /// Returns null for a null or empty id, a null list or no match. When ids are duplicated,
        /// the first match in list order wins.
        /// </summary>
        public Student FindStudent(string studentMd5UserId)
        {
            Student ret = null;
            if (string.IsNullOrEmpty(studentMd5UserId))
            {
                return ret;
            }

            if (_students != null)
            {
                // This is a linear scan, so cost grows with Students.Count. StudentsMap is not
                // consulted, so a student present only in the map is not found.
                for (int i = 0; i < _students.Count; ++i)
                {
                    Student temp = _students[i];
                    if (temp.StudentMd5UserId == studentMd5UserId)
                    {
                        ret = temp;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Leaves out GroupName, the grade fields and the students.
        /// </summary>
        public override string ToString()
        {
            return string.Format("LocalGroupId = {0}, ServerGroupId = {1}, Md5UserId = {2}, CreateDateTime = {3}", LocalGroupId, ServerGroupId, Md5UserId, CreateDateTime);
        }
    }
}
