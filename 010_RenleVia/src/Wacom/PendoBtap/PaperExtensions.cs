using BlackBoardControl.Model;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// The answer devices' ink call on a page (Paper.WritePenInk); it takes WeiKe's SimpleInkPoint,
    /// so it is written here and not in the page model.
    /// </summary>
    public static class PaperExtensions
    {
        /// <summary>
        /// 正在书写的笔迹所在页
        /// </summary>
        private static readonly ConditionalWeakTable<Paper, object> Writing = new ConditionalWeakTable<Paper, object>();

        /// <summary>
        /// 写一个笔记点: 有笔压的点落笔或续写, 笔压为0的点抬笔
        /// </summary>
        public static void WritePenInk(this Paper paper, SimpleInkPoint point, int paperPageIndex)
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
}
