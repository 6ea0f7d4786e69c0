/*
 * Holds an ordered list of pages that all share one fixed paper size, with every document starting
 * with exactly one page. When a PririraFile is attached, NewPaper and InsertPaper add each new
 * page's XmlData to that file's Slide collection, and DeletePaper removes it. Copy and cut store a
 * clone in a static slot shared by all documents, and paste puts a further clone into an existing
 * index. Papers returns a filtered, sorted copy of the pages, while PapersInternal exposes the
 * live list that all the index-based methods work on.
 */
namespace BlackBoardControl.Model
{
    using BlackBoardControl;
    using RecordDrawing;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    [Serializable]
    public class Document : IDocument, IDisposable
    {
        private PririraFile m_pririraFile;
        private Bitmap m_backgroundImage;
        private string m_backImageName;
        private string m_fileName;
        private List<IPaper> m_papers = new List<IPaper>();
        private Size m_paperSize;
        /// <summary>
        /// Static, so a page copied in one document can be pasted into another; it holds the clone
        /// made at copy or cut time.
        /// </summary>
        private static IPaper s_clipboard;

        protected Document(Size argPaperSize)
        {
            this.m_paperSize = argPaperSize;
            this.m_papers.Add(BlackBoardControl.Model.Paper.CreatePaper(this, null, argPaperSize));
        }

        protected Document(Size argPaperSize, PririraFile argPririraFile)
        {
            this.m_pririraFile = argPririraFile;
            this.m_paperSize = argPaperSize;
            this.m_papers.Add(BlackBoardControl.Model.Paper.CreatePaper(this, argPririraFile.Slide, argPaperSize));
        }

        public static IDocument CreateDocument(Size argPaperSize)
        {
            return new Document(argPaperSize);
        }

        public static IDocument CreateDocument(Size argPaperSize, PririraFile argPririraFile)
        {
            return new Document(argPaperSize, argPririraFile);
        }

        /// <summary>
        /// An index out of range throws from the list indexer before the clipboard changes.
        /// </summary>
        public void CopyPaper(int argIdx)
        {
            s_clipboard = (IPaper)this.m_papers[argIdx].Clone();
        }

        /// <summary>
        /// The clipboard keeps a copy of the page, since DeletePaper disposes the page itself; a
        /// fresh page then takes its place at the same index.
        /// </summary>
        public void CutPaper(int argIdx)
        {
            s_clipboard = (IPaper)this.m_papers[argIdx].Clone();
            // Inserting first keeps the count at two or more, so DeletePaper does not append an
            // extra page. With [A,B] and index 0, the list goes to [A,N,B] and then to [N,B].
            this.InsertPaper(argIdx + 1);
            this.DeletePaper(argIdx);
        }

        /// <summary>
        /// When one page or fewer remains, a blank page is appended first so the list never ends up
        /// empty. argIdx still addresses the original page, because NewPaper adds at the end. The
        /// page's XmlData leaves the file's slides before the page is disposed.
        /// </summary>
        public void DeletePaper(int argIdx)
        {
            if (this.m_papers.Count <= 1)
            {
                this.NewPaper();
            }
            IPaper paper = this.m_papers[argIdx];
            if (this.m_pririraFile != null)
            {
                this.m_pririraFile.Slide.Remove(paper.XmlData);
            }
            paper.Dispose();
            this.m_papers.RemoveAt(argIdx);
        }

        /// <summary>
        /// Disposes every page and the background image, sets the page list to null so the document
        /// is not usable afterwards, and forces a garbage collection. Any exception along the way
        /// is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.m_papers != null)
                {
                    foreach (IPaper paper in this.m_papers)
                    {
                        paper.Dispose();
                    }
                    this.m_papers = null;
                }
                if (this.m_backgroundImage != null)
                {
                    this.m_backgroundImage.Dispose();
                    this.m_backgroundImage = null;
                }
                GC.Collect();
            }
            catch
            {
            }
        }

        /// <summary>
        /// argDstIdx is read after the removal, so moving index 0 to 2 in [A,B,C] yields [B,C,A].
        /// </summary>
        public void MovePaper(int argSrcIdx, int argDstIdx)
        {
            IPaper item = this.m_papers[argSrcIdx];
            this.m_papers.RemoveAt(argSrcIdx);
            this.m_papers.Insert(argDstIdx, item);
        }

        /// <summary>
        /// Results follow the order of paperIds. Ids with no matching page are skipped, and a
        /// repeated id returns the same page twice.
        /// </summary>
        public List<IPaper> GetPapersByIds(string[] paperIds)
        {
            return paperIds.Select(id => this.m_papers.FirstOrDefault(p => p.Id == id)).Where(p => p != null).ToList();
        }

        /// <summary>
        /// Does nothing when nothing has been copied yet. Each paste clones the clipboard again, so
        /// one copy can be pasted many times, and the clone's owner is set to this document. The
        /// cast assumes the clone is a concrete Paper. The clone overwrites the page at argIdx
        /// rather than being inserted.
        /// </summary>
        public void PastePaper(int argIdx)
        {
            if (s_clipboard != null)
            {
                IPaper item = (IPaper)s_clipboard.Clone();
                ((BlackBoardControl.Model.Paper)item).Owner = this;
                this.m_papers[argIdx] = item;
            }
        }

        /// <summary>
        /// New pages take the document's fixed paper size and are appended at the end of the live
        /// list.
        /// </summary>
        public IPaper NewPaper()
        {
            IPaper paper = BlackBoardControl.Model.Paper.CreatePaper(this, null, this.m_paperSize);
            if (this.m_pririraFile != null)
            {
                this.m_pririraFile.Slide.Add(paper.XmlData);
            }
            this.m_papers.Add(paper);
            return paper;
        }

        public IPaper InsertPaper(int argIdx)
        {
            IPaper paper = BlackBoardControl.Model.Paper.CreatePaper(this, null, this.m_paperSize);
            if (this.m_pririraFile != null)
            {
                this.m_pririraFile.Slide.Add(paper.XmlData);
            }
            this.m_papers.Insert(argIdx, paper);
            return paper;
        }

        public Bitmap BackgroundImage
        {
            get
            {
                return this.m_backgroundImage;
            }
            set
            {
                this.m_backgroundImage = value;
            }
        }

        public string BackImageName
        {
            get
            {
                return this.m_backImageName;
            }
            set
            {
                this.m_backImageName = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.m_fileName;
            }
        }

        /// <summary>
        /// Builds a new list on each call, skips pages without XmlData, and sorts by ID parsed as
        /// an integer, so "10" follows "9". An ID that is not an integer makes the getter throw,
        /// and changing the returned list does not change the document.
        /// </summary>
        public System.Collections.Generic.List<IPaper> Papers
        {
            get
            {
                return (from p in this.m_papers
                    where (p != null) && (p.XmlData != null)
                    orderby int.Parse(p.XmlData.ID)
                    select p).ToList<IPaper>();
            }
        }

        /// <summary>
        /// The live list in the order it was built. The index arguments of the other methods refer
        /// to this order, not to the order of Papers.
        /// </summary>
        public System.Collections.Generic.List<IPaper> PapersInternal
        {
            get
            {
                return this.m_papers;
            }
        }

        public Size PaperSize
        {
            get
            {
                return this.m_paperSize;
            }
        }

        public PririraFile PririraFile
        {
            get
            {
                return this.m_pririraFile;
            }
            set
            {
                this.m_pririraFile = value;
            }
        }
    }
}
