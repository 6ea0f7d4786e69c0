/*
 * Holds one answer: the id it belongs to, the pages written for it, the ids of the pages where the
 * answer ended, and an optional micro course.
 */
using BlackBoardControl.Model;
using RenleVia.Bean;
using System.Collections.Generic;

namespace RenleVia.Ixnetec.PendoBtap {
	public class AnswerInfo {
		private string _objectId;
		private List<IPaper> _papers;
		private MicroCourse _microCourse;

		/// <summary>
		/// 作答编号（试题编号）
		/// </summary>
		public string ObjectId { get => _objectId; set => _objectId = value; }
		/// <summary>
		/// PendoAp.SaveExternDeviceData fills this with one new page per device and adds that
		/// page's id to EndPaperIds. EndPaperIds starts as an empty list, so Add works without any
		/// setup.
		/// </summary>
		public List<IPaper> Papers { get => _papers; set => _papers = value; }
		/// <summary>
		/// 作答结束时的页(编号)
		/// </summary>
		public List<string> EndPaperIds { get; set; } = new List<string>();
		/// <summary>
		/// 微课
		/// </summary>
		public MicroCourse MicroCourse { get => _microCourse; set => _microCourse = value; }
	}
}
