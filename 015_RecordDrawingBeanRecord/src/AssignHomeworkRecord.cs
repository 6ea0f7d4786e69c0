/*
 * SmartClassRecord that carries a homework source type, a source id and an assign time, and clones
 * itself by copying these along with the inherited type and creation time.
 */
using System;

namespace RecordDrawing.Bean.Record
{
    public class AssignHomeworkRecord : SmartClassRecord
    {
        private Entity.Bean.HomeworkSourceType homeworkSourceType;
        private String homeworkSourceId;
        private DateTime assignDateTime;

        public Entity.Bean.HomeworkSourceType HomeworkSourceType { get => homeworkSourceType; set => homeworkSourceType=value; }
        public string HomeworkSourceId { get => homeworkSourceId; set => homeworkSourceId=value; }
        /// <summary>
        /// Kept apart from the inherited CreateDateTime, so the assign time and the record's
        /// creation time can differ.
        /// </summary>
        public DateTime AssignDateTime { get => assignDateTime; set => assignDateTime=value; }

        public AssignHomeworkRecord()
        {

        }
        /// <summary>
        /// A null r throws NullReferenceException inside the base constructor before these
        /// assignments run.
        /// </summary>
        public AssignHomeworkRecord(AssignHomeworkRecord r) : base(r)
        {
            this.homeworkSourceType = r.HomeworkSourceType;
            this.homeworkSourceId = r.HomeworkSourceId;
            this.assignDateTime = r.AssignDateTime;
        }
        public override object Clone()
        {
            return new AssignHomeworkRecord(this);
        }
    }
}
