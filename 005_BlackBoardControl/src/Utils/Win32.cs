namespace BlackBoardControl.Utils
{
    /// <summary>
    /// Win32 structures the workbench uses (the rubber-band rectangle).
    /// </summary>
    public static class Win32
    {
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
    }
}

// Namespaces the workbench imports that hold nothing it uses.
namespace BlackBoardControl.Command { }
namespace BlackBoardControl.Model.Object.TCode { }
namespace BlackBoardControl.View.Renderer { }
