/*
 * Gathers the state of one lesson: names and class details, start and end times, the user and
 * group, the current exam with its picture, status and answer grab, the list of all exams,
 * temporary exam data, a saved micro course count and a save flag. Apart from IsNeedSaveLesson,
 * every member is a plain field or auto-property. Nothing here creates the Exams list or links
 * Exam to an entry in Exams.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Entity.Bean;

#endregion

namespace RenleVia.Bean
{
    public class Lesson
    {
        private string _lessonName;
        private string _lessonDescription;
        private DateTime _startDateTime;
        private DateTime _endDateTime;
        private User _user;
        private Group _group;
        private GrabAnswer _grabAnswer;
        private ExamPicture _examPicture;
        private Exam _exam;
        private ExamStatus _examStatus;
        private string _lessonDataFullFileName;
        private LessonStatus _lessonStatus;
        private LessonActionType _lessonActionType;
        private string _tempExamData;  // 临时数据
        /// <summary>
        /// Nullable, so "no source recorded" is distinct from the enum's zero value.
        /// </summary>
        private PictureSourceType? _tempExamPictureSourceType;  // 图片来源

        // 所有的习题
        private List<Exam> _exams;

        // 已保存的微课数量
        private int _savedMicroCourseCount;

        private LessonSaveFlag _saveFlag;

        #region Properties

        public string LessonName
        {
            get { return _lessonName; }
            set { _lessonName = value; }
        }

        // 课堂ID
        public string ClassId
        {
            get;
            set;
        }

        public string LessonDescription
        {
            get { return _lessonDescription; }
            set { _lessonDescription = value; }
        }

        /// <summary>
        /// StartDateTime and EndDateTime are not checked against each other, so an end before the
        /// start is accepted.
        /// </summary>
        public DateTime StartDateTime
        {
            get { return _startDateTime; }
            set { _startDateTime = value; }
        }

        public DateTime EndDateTime
        {
            get { return _endDateTime; }
            set { _endDateTime = value; }
        }

        public User User
        {
            get { return _user; }
            set { _user = value; }
        }

        public Group Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public GrabAnswer GrabAnswer
        {
            get { return _grabAnswer; }
            set { _grabAnswer = value; }
        }

        public ExamPicture ExamPicture
        {
            get { return _examPicture; }
            set { _examPicture = value; }
        }

        public Exam Exam
        {
            get { return _exam; }
            set { _exam = value; }
        }

        public ExamStatus ExamStatus
        {
            get { return _examStatus; }
            set { _examStatus = value; }
        }

        public string LessonDataFullFileName
        {
            get { return _lessonDataFullFileName; }
            set { _lessonDataFullFileName = value; }
        }

        public LessonStatus LessonStatus
        {
            get { return _lessonStatus; }
            set { _lessonStatus = value; }
        }

        /// <summary>
        /// SaveTo, ClassName, GradeName and ClassType are auto-properties with no link to Group or
        /// its grade fields.
        /// </summary>
        public string SaveTo
        {
            get;
            set;
        }

        public string ClassName
        {
            get;
            set;
        }

        public string GradeName
        {
            get;
            set;
        }

        public int ClassType
        {
            get;
            set;
        }

        public LessonActionType LessonActionType
        {
            get { return _lessonActionType; }
            set { _lessonActionType = value; }
        }

        /// <summary>
        /// TempExamData is a free string; nothing here parses it.
        /// </summary>
        public string TempExamData
        {
            get { return _tempExamData; }
            set { _tempExamData = value; }
        }

        public PictureSourceType? TempExamPictureSourceType
        {
            get { return _tempExamPictureSourceType; }
            set { _tempExamPictureSourceType = value; }
        }

        /// <summary>
        /// Null until assigned; callers must check before iterating.
        /// </summary>
        public List<Exam> Exams
        {
            get { return _exams; }
            set { _exams = value; }
        }

        /// <summary>
        /// A plain counter that this class never increments, so callers must update it for
        /// IsNeedSaveLesson to change.
        /// </summary>
        public int SavedMicroCourseCount
        {
            get { return _savedMicroCourseCount; }
            set { _savedMicroCourseCount = value; }
        }

        /// <summary>
        /// True only when SavedMicroCourseCount is above zero: 0 gives false, 3 gives true, and a
        /// negative count also gives false. SaveFlag, LessonStatus and the other fields play no
        /// part.
        /// </summary>
        public bool IsNeedSaveLesson()
        {
            return (_savedMicroCourseCount > 0);
        }

        public LessonSaveFlag SaveFlag
        {
            get { return _saveFlag; }
            set { _saveFlag = value; }
        }

        #endregion
    }
}
