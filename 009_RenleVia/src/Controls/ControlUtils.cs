/*
 * Sizes the second-level items of a context menu from their text. Every dropdown menu item under a
 * top-level menu item gets 30 pixels of width per character, counting only up to the first double
 * space if there is one.
 */
using System;
using System.Windows.Forms;

namespace RenleVia.Controls
{
    public class ControlUtils
    {
        /// <summary>
        /// 根据菜单文本自动设置Width
        /// </summary>
        /// <param name="contextMenuStrip"></param>
        public static void SetMenuStripItemWidthByText(ContextMenuStrip contextMenuStrip)
        {
            if (contextMenuStrip == null)
            {
                return;
            }

            // Top-level items are not resized; only their DropDownItems are.
            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                ToolStripMenuItem parentItem = item as ToolStripMenuItem;
                if (parentItem != null && parentItem.DropDownItems != null)
                {
                    foreach (ToolStripItem dropDownItem in parentItem.DropDownItems)
                    {
                        ToolStripMenuItem toolStripMenuItem = dropDownItem as ToolStripMenuItem;
                        // Separators and other items that are not menu items are skipped.
                        if (toolStripMenuItem == null)
                        {
                            continue;
                        }

                        string text = toolStripMenuItem.Text;
                        if (text == null)
                        {
                            continue;
                        }

                        // For example, "Copy  Ctrl+C" has its double space at index 4, giving a
                        // width of 120. "Paste" has none, so its width is 5 × 30 = 150.
                        int i = text.IndexOf("  ");
                        toolStripMenuItem.Width = i < 0 ? text.Length * 30 : i * 30;
                    }
                }
            }
        }
       
    }
}
