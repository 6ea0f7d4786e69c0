/*
 * Holds the state of one subjective exam sitting: the exam and paper ids, the template images, the
 * answer document, per-device answers and pen-stroke segments, and per-group students, statuses
 * and codes. Papers for a device are found through a chain of calls. GetFirstPaperImage calls
 * GetFirstPaper, which takes the first entry from GetPapers. GetPapers looks up the device's
 * AnswerInfo in Answers and asks Document for the papers listed in its EndPaperIds. Answers must
 * be assigned before these lookups, while an unknown device or a null Document gives null rather
 * than an error. Dispose releases Document and leaves the other members as they are.
 */
using BlackBoardControl;
using BlackBoardControl.Model;
using RenleVia.Bean;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using RenleVia.Ixnetec.PendoBtap;
using TelleNia.XBjData;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 主观题
    /// </summary>
    public class ExamSubjective
    {
        /// <summary>
        /// 试卷Id
        /// </summary>
        private String _examId;

        public String ExamId
        {
            get { return this._examId; }
            set { this._examId = value; }
        }
        /// <summary>
        /// 试题Id
        /// </summary>
        private String _examPaperId;

        public String ExamPaperId
        {
            get { return this._examPaperId; }
            set { this._examPaperId = value; }
        }
        /// <summary>
        /// 主观题模板图片
        /// </summary>
        private List<ExamTemplate> _examTemplates;

        public List<ExamTemplate> ExamTemplates
        {
            get { return this._examTemplates; }
            set { this._examTemplates = value; }
        }
        /// <summary>
        /// 作答文档
        /// </summary>
        private IDocument _document;

        public IDocument Document
        {
            get { return this._document; }
            set { this._document = value; }
        }
        /// <summary>
        /// 开始答题时间
        /// </summary>
        private DateTime _starTime;

        public DateTime StarTime
        {
            get { return this._starTime; }
            set { this._starTime = value; }
        }

        /// <summary>
        /// 删除后掉线未重新添加解决
        /// </summary>
        private Dictionary<String, AnswerInfo> _answers;

        /// <summary>
        /// Keyed by device id. GetAnswerInfo reads it without a null check, so it must be assigned
        /// before any paper lookup.
        /// </summary>
        public Dictionary<String, AnswerInfo> Answers
        {
            get { return this._answers; }
            set { this._answers = value; }
        }

        /// <summary>
        /// 每个笔迹坐标集
        /// </summary>
        private Dictionary<String, PointSegment> _pointSegments;

        public Dictionary<String, PointSegment> PointSegments
        {
            get { return _pointSegments; }
            set { _pointSegments = value; }
        }

        /// <summary>
        /// 各模板(组)的考生、作答状态及考生编码
        /// </summary>
        public List<ExamStudent> ExamStudents { get; set; }
        /// <summary>
        /// EndNoteResult and StopNoteStatus rebuild ExamStatuses with one entry per student in the
        /// list they are given, so its indexes line up with that list.
        /// </summary>
        public List<ExamStatus> ExamStatuses { get; set; }
        public List<string> ExamEncrypts { get; set; }

        /// <summary>
        /// 作答结束: 每组考生的状态为考试结束
        /// </summary>
        public void EndNoteResult(List<ExamStudent> examStudents, List<ExamStatus> examStatuses)
        {
            // The result count equals examStudents.Count, so three students give three ExamFinish
            // entries. A null examStudents throws from Select.
            this.ExamStatuses = examStudents.Select(examStudent => ExamStatus.ExamFinish).ToList();
        }

        /// <summary>
        /// 停止作答: 已结束的组保持结束, 其余为未考试
        /// </summary>
        public void StopNoteStatus(List<ExamStudent> examStudents, List<ExamStatus> examStatuses)
        {
            // Index i keeps the earlier status when examStatuses has an entry at i, and otherwise
            // gets NoExam. Three students with one prior status [ExamFinish] give [ExamFinish,
            // NoExam, NoExam], and a null examStatuses gives all NoExam.
            this.ExamStatuses = examStudents.Select((examStudent, i) =>
                examStatuses != null && i < examStatuses.Count ? examStatuses[i] : ExamStatus.NoExam).ToList();
        }

        /// <summary>
        /// 获取第一个试卷第一页的图片
        /// </summary>
        /// <returns></returns>
        public Image GetFirstPaperImage(String deviceId)
        {
            IPaper paper = this.GetFirstPaper(deviceId);
            // A device without answers ends here as null, and so does a device whose paper list is
            // empty.
            return paper != null ? paper.Image : null;
        }

        /// <summary>
        /// 获取第一个试卷第一页
        /// </summary>
        /// <returns></returns>
        public IPaper GetFirstPaper(String deviceId)
        {
            List<IPaper> result = this.GetPapers(deviceId);
            // The null test covers the null that GetPapers returns for an unknown device or a
            // missing Document.
            if (result != null && result.Count > 0)
            {
                return result[0];
            }
            return null;
        }

        /// <summary>
        /// 获得试卷
        /// </summary>
        /// <returns></returns>
        public List<IPaper> GetPapers(String deviceId)
        {
            AnswerInfo answer = this.GetAnswerInfo(deviceId);
            if (answer == null || this._document == null)
                return null;
            // EndPaperIds is turned into an array for GetPapersByIds, and the first element of the
            // returned list is what GetFirstPaper uses.
            return this._document.GetPapersByIds(answer.EndPaperIds.ToArray());
        }

        /// <summary>
        /// 获得答题信息
        /// </summary>
        /// <returns></returns>
        public AnswerInfo GetAnswerInfo(String deviceId)
        {
            // ContainsKey and then the indexer look the key up twice. An unknown id returns null,
            // and a null deviceId makes Dictionary throw ArgumentNullException.
            if (this.Answers.ContainsKey(deviceId))
            {
                return this.Answers[deviceId];
            }
            return null;
        }

        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            if (this.Document != null)
            {
                // Only Document is released here; Answers, PointSegments and the template list are
                // left to the caller.
                this.Document.Dispose();
            }
        }
    }
}
