/*
 * Holds one exam question's data: the image path, the picture source type and id, the business
 * type, the mark and mark position, the answer type and the right answer. Clone builds a new Exam
 * and copies each of the eight fields. Because each field is a string or an enum, the copy shares
 * no mutable state with the original.
 */
#region Using Directives

using System;

#endregion

namespace RenleVia.Bean
{
    public class Exam : ICloneable
    {
        private string _imageFullFileName;
        private Entity.Bean.PictureSourceType _pictureSourceType;
        private string _pictureSourceId;
        private Entity.Bean.ExamBusinessType _examBusinessType;
        private string _examMark;
        /// <summary>
        /// ExamMark and ExamMarkPos are free-form strings; no format is checked here.
        /// </summary>
        private string _examMarkPos;
        private AnswerType _answerType;
        private string _rightAnswer;

        #region Properties

        public string ImageFullFileName
        {
            get { return _imageFullFileName; }
            set { _imageFullFileName = value; }
        }

        public Entity.Bean.PictureSourceType PictureSourceType
        {
            get { return _pictureSourceType; }
            set { _pictureSourceType = value; }
        }

        public string PictureSourceId
        {
            get { return _pictureSourceId; }
            set { _pictureSourceId = value; }
        }

        public Entity.Bean.ExamBusinessType ExamBusinessType
        {
            get { return _examBusinessType; }
            set { _examBusinessType = value; }
        }

        public string ExamMark
        {
            get { return _examMark; }
            set { _examMark = value; }
        }

        public string ExamMarkPos
        {
            get { return _examMarkPos; }
            set { _examMarkPos = value; }
        }

        public AnswerType AnswerType
        {
            get { return _answerType; }
            set { _answerType = value; }
        }

        public string RightAnswer
        {
            get { return _rightAnswer; }
            set { _rightAnswer = value; }
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Writes the private fields directly rather than through the properties. A field added to
        /// Exam is left at its default in clones unless it is also copied here.
        /// </summary>
        public object Clone()
        {
            Exam c = new Exam();
            c._imageFullFileName = _imageFullFileName;
            c._pictureSourceType = _pictureSourceType;
            c._pictureSourceId = _pictureSourceId;
            c._examBusinessType = _examBusinessType;
            c._examMark = _examMark;
            c._examMarkPos = _examMarkPos;
            c._answerType = _answerType;
            c._rightAnswer = _rightAnswer;
            return c;
        }

        #endregion
    }
}
