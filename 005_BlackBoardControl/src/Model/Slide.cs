using System.Collections.Generic;
using System.Runtime.CompilerServices;
using RecordDrawing;

namespace BlackBoardControl.Model
{
    /// <summary>
    /// The page entries of a slide file, one XmlData per page, in the order they were added.
    /// </summary>
    public class Slide : List<XmlData>
    {
    }

    /// <summary>
    /// PririraFile (RecordDrawing) holds no slide list itself; each file's Slide is kept here.
    /// </summary>
    public static class PririraFileSlide
    {
        private static readonly ConditionalWeakTable<PririraFile, Slide> s_slides = new ConditionalWeakTable<PririraFile, Slide>();

        extension(PririraFile argPririraFile)
        {
            public Slide Slide
            {
                get { return s_slides.GetValue(argPririraFile, f => new Slide()); }
            }
        }
    }
}
