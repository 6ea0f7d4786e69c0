using System;

namespace RenleVia.Event
{
    /// <summary>
    /// FrmMain.RecordUploadComplete: an upload of a record has ended.
    /// </summary>
    public class RecordUploadCompleteEventArgs : EventArgs
    {
        public RecordUploadCompleteEventArgs(RecordUploadFile uploadFile)
        {
            this.uploadFile = uploadFile;
        }

        public RecordUploadFile uploadFile { get; private set; }
    }

    /// <summary>
    /// The uploaded record: its file, whether it came from the socket link, and the error (null
    /// when it was uploaded).
    /// </summary>
    public class RecordUploadFile
    {
        public bool IsSocketRecord { get; set; }

        public Exception Error { get; set; }

        public string File { get; set; }
    }
}
