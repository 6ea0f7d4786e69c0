using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using BlackBoardControl.Model.Object;
using BlackBoardControl.View;
using BlackBoardControl.History;

namespace BlackBoardControl.Model
{
    /// <summary>
    /// 定义文档（黑板）接口
    /// </summary>
    public interface IDocument : IDisposable
    {
        /// <summary>
        /// Recorded drawing file kept with the document; setting it replaces the one held by the
        /// document.
        /// </summary>
        RecordDrawing.PririraFile PririraFile { get; set; }
        /// <summary>
        /// Whole-document background bitmap, separate from the per-paper BackColor and
        /// BackImageName.
        /// </summary>
        System.Drawing.Bitmap BackgroundImage { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        string FileName { get; }
        /// <summary>
        /// 背景图片文件名
        /// </summary>
        string BackImageName { get; set; }
        /// <summary>
        /// 纸张(黑板)大小
        /// </summary>
        Size PaperSize { get; }
        /// <summary>
        /// 所有纸张(黑板)
        /// </summary>
        List<IPaper> Papers { get; }
        /// <summary>
        /// 所有纸张(黑板)
        /// </summary>
        List<IPaper> PapersInternal { get; }

        /// <summary>
        /// 添加纸张(黑板)
        /// </summary>
        /// <returns>创建的纸张(黑板)</returns>
        IPaper NewPaper();
        /// <summary>
        /// 插入纸张(黑板)
        /// </summary>
        /// <param name="argIdx">纸张(黑板)索引</param>
        /// <returns>创建的纸张(黑板)</returns>
        IPaper InsertPaper(int argIdx);
        /// <summary>
        /// 删除纸张(黑板)
        /// </summary>
        /// <param name="argIdx">纸张(黑板)索引</param>
        void DeletePaper(int argIdx);
        /// <summary>
        /// 复制纸张(黑板)
        /// </summary>
        /// <param name="argIdx">纸张(黑板)索引</param>
        void CopyPaper(int argIdx);
        /// <summary>
        /// 剪切纸张(黑板)
        /// </summary>
        /// <param name="argIdx">纸张(黑板)索引</param>
        void CutPaper(int argIdx);
        /// <summary>
        /// 粘贴纸张(黑板)
        /// </summary>
        /// <param name="argIdx">纸张(黑板)索引</param>
        void PastePaper(int argIdx);
        /// <summary>
        /// 移动纸张(黑板)的位置
        /// </summary>
        /// <param name="argSrcIdx">纸张(黑板)索引</param>
        /// <param name="argDstIdx">纸张(黑板)索引</param>
        void MovePaper(int argSrcIdx, int argDstIdx);
        /// <summary>
        /// 按给定编号的顺序取页, 不存在的编号跳过
        /// </summary>
        /// <param name="paperIds">纸张(黑板)编号</param>
        List<IPaper> GetPapersByIds(string[] paperIds);
    }
}
