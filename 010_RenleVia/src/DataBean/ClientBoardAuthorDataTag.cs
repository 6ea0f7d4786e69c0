namespace RenleVia.DataBean
{
    /// <summary>
    /// 客户端上传的作答板数据: 笔记、学生、页码、报文及页面图片(base64 PNG, 可为空)
    /// </summary>
    public class ClientBoardAuthorDataTag
    {
        public string NoteId { get; set; }
        public string StudentId { get; set; }
        public int PageNo { get; set; }
        public string JsonData { get; set; }
        public string ImageBase64Png { get; set; }

        public ClientBoardAuthorDataTag(string noteId, string studentId, int pageNo, string jsonData)
            : this(noteId, studentId, pageNo, jsonData, null)
        {
        }

        public ClientBoardAuthorDataTag(string noteId, string studentId, int pageNo, string jsonData, string imageBase64Png)
        {
            NoteId = noteId;
            StudentId = studentId;
            PageNo = pageNo;
            JsonData = jsonData;
            ImageBase64Png = imageBase64Png;
        }
    }
}
