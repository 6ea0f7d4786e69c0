/*
 * Holds the start and end record indexes of one recording, plus a flag that says whether it has
 * already been saved.
 */
using RecordDrawing.Bean.Record;

namespace RecordDrawing
{
    public class MicroCourseRecordInfo
    {
        private int startRecordIndex;
        private int endRecordIndex;
        private bool isSaved;

        /// <summary>
        /// 录制起始点的index
        /// </summary>
        public int StartRecordIndex { get => startRecordIndex; set => startRecordIndex = value; }
        /// <summary>
        /// 录制终点的index
        /// </summary>
        public int EndRecordIndex { get => endRecordIndex; set => endRecordIndex = value; }
        /// <summary>
        /// 是否保存，如果保存一次后就不要再保存
        /// </summary>
        public bool IsSaved { get => isSaved; set => isSaved = value; }

        /// <summary>
        /// Leaves both indexes at zero and the flag false; nothing here checks that the start comes
        /// before the end.
        /// </summary>
        public MicroCourseRecordInfo()
        {

        }
    }
}
