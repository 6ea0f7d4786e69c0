using System.Collections.Generic;

namespace RenleVia
{
    /// <summary>
    /// A record list file (JSON) of the RecordList folder: the courseware's title and its files.
    /// </summary>
    public class RecordListToJsonFormat
    {
        public string Title { get; set; }

        public List<string> Files { get; set; }
    }
}
