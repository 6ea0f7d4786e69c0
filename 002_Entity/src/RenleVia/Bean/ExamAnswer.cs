/*
 * Records one student's answer: the student id and number, the answer text and the time it was
 * given. All four are plain fields with no checks.
 */
using System;

namespace RenleVia.Bean
{
    public class ExamAnswer
    {
        private int _studentId;
        private string _studentNo;
        private string _answerContent;
        private DateTime _answerDateTime;

        public int StudentId
        {
            get { return _studentId; }
            set { _studentId = value; }
        }

        public string StudentNo
        {
            get { return _studentNo; }
            set { _studentNo = value; }
        }

        public string AnswerContent
        {
            get { return _answerContent; }
            set { _answerContent = value; }
        }

        /// <summary>
        /// AnswerDateTime is default(DateTime) until assigned.
        /// </summary>
        public DateTime AnswerDateTime
        {
            get { return _answerDateTime; }
            set { _answerDateTime = value; }
        }
    }
}
