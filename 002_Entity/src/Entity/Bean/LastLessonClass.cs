/*
 * Records the last lesson class for a user: user and class ids, grade and class names, a
 * free-class flag, the lesson id, the lesson-class id and number, and a time difference.
 */
#region Using Directives


#endregion

namespace Entity.Bean
{
    public class LastLessonClass
    {
        public string UserOpenId { get; set; }

        public string ClassId { get; set; }

        public string GradeName { get; set; }

        public string ClassName { get; set; }

        public bool IsFreeClass { get; set; }

        public long LessonId { get; set; }

        public int LessonClassId { get; set; }

        public int LessonClassNo { get; set; }

        public long LessonTimeDiff { get; set; }
    }
}
