/*
 * Holds one exam's id, document, start time and answers as settable properties. Answers maps a
 * string key to a list of IPaper and stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using BlackBoardControl.Model;

namespace RenleVia.Wacom.PendoBtap {
  public class ExamSubjective {
    private string _examId;
    private IDocument _document;
    private DateTime _starTime;
    private Dictionary<string, List<IPaper>> _answers;

    public ExamSubjective() {
    }

    public string ExamId {
      get { return _examId; }
      set { _examId = value; }
    }

    public IDocument Document {
      get { return _document; }
      set { _document = value; }
    }

    /// <summary>
    /// Defaults to DateTime.MinValue until it is set.
    /// </summary>
    public DateTime StarTime {
      get { return _starTime; }
      set { _starTime = value; }
    }

    public Dictionary<string, List<IPaper>> Answers {
      get { return _answers; }
      set { _answers = value; }
    }

    public Image GetFirstPaperImage(string deviceId) {
      return null;
    }

    public IPaper GetFirstPaper(string deviceId) {
      return null;
    }

    public List<IPaper> GetPapers(string deviceId) {
      return null;
    }

    public void Dispose() {
    }
  }
}
