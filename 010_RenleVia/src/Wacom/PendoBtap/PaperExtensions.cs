using BlackBoardControl.Model;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// The page calls of the answer devices (Paper.WritePenInk, GetLastPaperPageIndex,
    /// IDocument.GetPapersByIds, IPaper.Image), made from the page model's own calls until the model
    /// carries them; a member of the same name on the model takes precedence.
    /// </summary>
    public static class PaperExtensions
    {
        /// <summary>
        /// 正在书写的笔迹所在页
        /// </summary>
        private static readonly ConditionalWeakTable<Paper, object> Writing = new ConditionalWeakTable<Paper, object>();

        extension(Paper paper)
        {
            /// <summary>
            /// 客户端设备笔迹所写的页(文档中的序号)
            /// </summary>
            public int GetLastPaperPageIndex(string clientId)
            {
                return paper.Owner == null ? 0 : paper.Owner.Papers.IndexOf(paper);
            }

            /// <summary>
            /// 写一个笔记点: 有笔压的点落笔或续写, 笔压为0的点抬笔
            /// </summary>
            public void WritePenInk(SimpleInkPoint point, int paperPageIndex)
            {
                Paper page = paper;
                if (paperPageIndex >= 0 && paper.Owner != null && paperPageIndex < paper.Owner.Papers.Count)
                    page = paper.Owner.Papers[paperPageIndex] as Paper ?? paper;
                object writing;
                bool isWriting = Writing.TryGetValue(page, out writing);
                if (point.Force > 0)
                {
                    if (isWriting)
                        page.ModifyNewObject(point.Point, null);
                    else
                    {
                        page.BeginNewObject(ObjectType.WatercolorPen, point.Point, null, Color.Black, 2f);
                        Writing.Add(page, point.ClientId ?? "");
                    }
                }
                else if (isWriting)
                {
                    page.EndNewObject(point.Point, null);
                    Writing.Remove(page);
                }
            }
        }

        extension(IPaper paper)
        {
            /// <summary>
            /// 页面图片
            /// </summary>
            public Image Image => paper.CaptureEntireRegion();
        }

        extension(IDocument document)
        {
            /// <summary>
            /// 按给定编号的顺序取页, 不存在的编号跳过
            /// </summary>
            public List<IPaper> GetPapersByIds(string[] paperIds)
            {
                return paperIds.Select(id => document.Papers.FirstOrDefault(p => p.Id == id)).Where(p => p != null).ToList();
            }
        }
    }
}
