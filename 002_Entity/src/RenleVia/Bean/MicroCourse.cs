/*
 * Holds a micro course's data: its local id, source type, name, description, cover and audio
 * paths, page count, duration, recording state, subject id, class ids and a flag about the device
 * microphone at start. Clone makes a member-wise copy of all fourteen fields. Because each field
 * is a string, int, bool or enum, the copy can be changed without affecting the original.
 */
#region Using Directives

using System;

#endregion

namespace RenleVia.Bean
{
    public class MicroCourse : ICloneable
    {
        /// <summary>
        /// Nothing here generates this id; it is null until set.
        /// </summary>
        private string _localMicroCourseId;
        private MicroCourseSourceType _microCourseSourceType;
        private bool _isLessoning;
        private string _microCourseName;
        private string _microCourseDescription;
        private string _coverFullFileName;
        private string _audioFullFileName;
        /// <summary>
        /// PaperCount and Duration are plain ints; no unit or range is enforced.
        /// </summary>
        private int _paperCount;
        private int _duration;
        private RecordState _recordState;
        /// <summary>
        /// ServerSubjectId defaults to 0 here, unlike Locus, which starts its subject id at -1.
        /// </summary>
        private int _serverSubjectId;
        private string _classIds;
        private string _classId;
        private bool _isTmDeviceMicOn; // 启动时是否打开了设备的录音开关

        #region Properties

        public string LocalMicroCourseId
        {
            get { return _localMicroCourseId; }
            set { _localMicroCourseId = value; }
        }

        // 微课来源类型
        public MicroCourseSourceType MicroCourseSourceType
        {
            get { return _microCourseSourceType; }
            set { _microCourseSourceType = value; }
        }

        // 是否正在讲课
        public bool IsLessoning
        {
            get { return _isLessoning; }
            set { _isLessoning = value; }
        }

        // 微课名称
        public string MicroCourseName
        {
            get { return _microCourseName; }
            set { _microCourseName = value; }
        }

        // 微课描述
        public string MicroCourseDescription
        {
            get { return _microCourseDescription; }
            set { _microCourseDescription = value; }
        }

        // 封面图片全路径
        public string CoverFullFileName
        {
            get { return _coverFullFileName; }
            set { _coverFullFileName = value; }
        }

        // 音频文件全路径
        public string AudioFullFileName
        {
            get { return _audioFullFileName; }
            set { _audioFullFileName = value; }
        }

        // 页数
        public int PaperCount
        {
            get { return _paperCount; }
            set { _paperCount = value; }
        }

        // 时长
        public int Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        // 录制状态
        public RecordState RecordState
        {
            get { return _recordState; }
            set { _recordState = value; }
        }

        // 学科ID
        public int ServerSubjectId
        {
            get { return _serverSubjectId; }
            set { _serverSubjectId = value; }
        }

        // 班级ID
        public string ClassIds
        {
            get { return _classIds; }
            set { _classIds = value; }
        }

        // 班级ID，逗号分割
        public string ClassId
        {
            get { return _classId; }
            set { _classId = value; }
        }

        // 启动时是否打开了设备的录音开关
        public bool IsTmDeviceMicOn
        {
            get { return _isTmDeviceMicOn; }
            set { _isTmDeviceMicOn = value; }
        }


        #endregion

        #region ICloneable Members

        /// <summary>
        /// Copies the private fields directly instead of going through the properties. Any field
        /// added to the class must also be copied here, or clones will hold its default.
        /// </summary>
        public object Clone()
        {
            MicroCourse o = new MicroCourse();
            o._localMicroCourseId = _localMicroCourseId;
            o._microCourseSourceType = _microCourseSourceType;
            // IsLessoning and RecordState are copied as they are, so a clone taken during a lesson
            // starts in the same state as the original.
            o._isLessoning = _isLessoning;
            o._microCourseName = _microCourseName;
            o._microCourseDescription = _microCourseDescription;
            o._coverFullFileName = _coverFullFileName;
            o._audioFullFileName = _audioFullFileName;
            o._paperCount = _paperCount;
            o._duration = _duration;
            o._recordState = _recordState;
            o._serverSubjectId = _serverSubjectId;
            // Both ClassIds and ClassId are copied; they are separate strings, and neither is
            // derived from the other.
            o._classIds = _classIds;
            o._classId = _classId;
            o._isTmDeviceMicOn = _isTmDeviceMicOn;
            return o;
        }

        #endregion
    }
}
