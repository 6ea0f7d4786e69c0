using System.Collections.Generic;
using System.Drawing;

namespace Entity.Bean {
    /// <summary>
    /// Where a trace and its pages are stored. Every member may be null; nothing here creates the
    /// dictionaries.
    /// </summary>
    public class LocusInfo {
        /// <summary>
        ///     傳送給後端的RequestTracePointParameter
        /// </summary>
        public string RequestParam { get; set; }
        /// <summary>
        ///     所有軌跡檔案的路徑，修改為非必須
        /// </summary>
        public string LocusFullFileName { get; set; }
        /// <summary>
        ///     RequestTracePointReceiver的filename
        /// </summary>
        public string PenDataFullFileName { get; set; }
        /// <summary>
        ///     key : page number start from 0 (本機)
        ///     item1 : back ground image (本機)
        ///     item2 : exist in local
        /// </summary>
        public Dictionary<int, System.Tuple<Image, bool>> BackgroundImages { get; set; }
        /// <summary>
        ///     key : page number start from 0 (本機)
        ///     item1 : glyph file name (本機)
        ///     item2 : background file name  (本機)
        ///     item3 : glyph file name (server) 
        /// </summary>
        public Dictionary<int, System.Tuple<List<string>, List<string>, List<string>>> PageImages { get; set; }

        public override string ToString() {
            return string.Format("RequestParam = {0}, LocusFullFileName = {1}, PenDataFullFileName = {2}", RequestParam,
                LocusFullFileName, PenDataFullFileName);
        }
    }
}
