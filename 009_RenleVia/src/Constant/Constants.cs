namespace RenleVia.Constant
{
    public class Constants
    {
        /// <summary>
        /// 课程包数据文件名, 在工作目录临时文件夹中
        /// </summary>
        public const string LESSON_DATA_FILE_NAME = "Lesson.dat";
    }
}
