namespace RecordDrawing
{
    /// <summary>
    /// A page's entry in the slide file; ID is a number (Document.Papers sorts by it).
    /// </summary>
    public class XmlData
    {
        public string ID { get; set; }
    }
}
