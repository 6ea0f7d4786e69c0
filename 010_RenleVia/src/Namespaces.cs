// Namespaces that the answer-device files import and that hold nothing they use.
namespace RecordDrawing.Bean.InkStroke { }
namespace RecordDrawing.Bean.Element { }
namespace RecordDrawing.Bean.Background { }
namespace BlackBoardControl.Core { }
namespace BlackBoardControl.Bean.SubjectPageElement.Geometric { }
namespace BlackBoardControl.Bean.SubjectPageElement.Text { }
namespace RenleVia.Tcp { }
namespace RecordDrawing.Manager { }
namespace RenleVia.Config { }
namespace RenleVia.Utility { }
namespace RenleVia.Core.Util { }
