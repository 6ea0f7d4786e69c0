namespace Entity.Bean
{
    /// <summary>
    /// 本地电子书
    /// </summary>
    public class Book
    {
        public Book(){}

        /// <summary>
        /// 本地电子书ID
        /// </summary>
        public string LocalBookId { get; set; }

        /// <summary>
        /// 电子书标识编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 电子书名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 年级
        /// </summary>
        public string Grade { get; set; }

        /// <summary>
        /// 出版社
        /// </summary>
        public string Publisher { get; set; }

        /// <summary>
        /// 科目
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 册
        /// </summary>
        public string Volumn { get; set; }
    }
}
