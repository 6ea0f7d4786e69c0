/*
 * Holds one student's ids, number, name, avatar addresses, creation time and roll state, and can
 * copy itself through Clone. Properties are plain get/set over private fields with no checks. The
 * numeric ids start at 0, the strings at null and RollDateTime at null.
 */
using System;

namespace RenleVia.Bean
{
    public class Student : ICloneable
    {
        private long _localStudentId;
        private long _studentCardId;
        private string _studentMd5UserId = null;
        private string _studentNo = null;
        private string _studentName = null;
        private string _header50Url = null;
        private string _header100Url = null;
        private DateTime _createDateTime;
        private RollStatus _rollStatus;
        /// <summary>
        /// Nullable, so "no time" is null here, while CreateDateTime falls back to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _rollDateTime = null;

        public long LocalStudentId
        {
            get
            {
                return _localStudentId;
            }
            set
            {
                _localStudentId = value;
            }
        }

        public long StudentCardId
        {
            get
            {
                return _studentCardId;
            }
            set
            {
                _studentCardId = value;
            }
        }

        public string StudentMd5UserId
        {
            get
            {
                return _studentMd5UserId;
            }
            set
            {
                _studentMd5UserId = value;
            }
        }

        public string StudentNo
        {
            get
            {
                return _studentNo;
            }
            set
            {
                _studentNo = value;
            }
        }

        public string StudentName
        {
            get
            {
                return _studentName;
            }
            set
            {
                _studentName = value;
            }
        }

        public string Header50Url
        {
            get
            {
                return _header50Url;
            }
            set
            {
                _header50Url = value;
            }
        }

        public string Header100Url
        {
            get
            {
                return _header100Url;
            }
            set
            {
                _header100Url = value;
            }
        }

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

        public RollStatus RollStatus
        {
            get
            {
                return _rollStatus;
            }
            set
            {
                _rollStatus = value;
            }
        }

        public DateTime? RollDateTime
        {
            get
            {
                return _rollDateTime;
            }
            set
            {
                _rollDateTime = value;
            }
        }

        #region ICloneable 成员

        /// <summary>
        /// Copies all ten private fields directly rather than through the properties, giving a
        /// member-wise copy. Strings are shared but immutable, and the DateTime and nullable
        /// DateTime values are copied as values. Setting a property on the clone replaces only the
        /// clone's field and leaves the source alone. The return type is object, as ICloneable
        /// requires, so callers must cast the result to Student.
        /// </summary>
        public object Clone()
        {
            Student student = new Student();
            student._localStudentId = this._localStudentId;
            student._studentCardId = this._studentCardId;
            student._studentMd5UserId = this._studentMd5UserId;
            student._studentNo = this._studentNo;
            student._studentName = this._studentName;
            student._header50Url = this._header50Url;
            student._header100Url = this._header100Url;
            student._createDateTime = this._createDateTime;
            student._rollStatus = this._rollStatus;
            student._rollDateTime = this._rollDateTime;

            return student;
        }

        #endregion
    }
}
