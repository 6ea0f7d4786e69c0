// Stand-in for the WPS Presentation ("PowerPoint"-compatible) interop types that 003 WppUtils
// calls: the presentations collection and presentation it gets from the COM application, and the
// enums it passes. WPS itself is a COM host this machine lacks; nothing here implements these.
namespace PowerPoint
{
    public interface Presentations
    {
        int Count { get; }

        Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow);
    }

    public interface Presentation
    {
        void ExportAsFixedFormat(string Path, PpFixedFormatType FixedFormatType, PpFixedFormatIntent Intent,
            MsoTriState FrameSlides, PpPrintHandoutOrder HandoutOrder, PpPrintOutputType OutputType,
            MsoTriState PrintHiddenSlides, PrintRange PrintRange, PpPrintRangeType RangeType, string SlideShowName,
            bool IncludeDocProperties, bool KeepIRMSettings, bool DocStructureTags, bool BitmapMissingFonts,
            bool UseISO19005_1, object ExternalExporter);

        void Close();
    }

    public interface PrintRange
    {
    }

    public enum MsoTriState { msoFalse = 0, msoTrue = -1 }

    public enum MsoAutomationSecurity { msoAutomationSecurityForceDisable = 3 }

    public enum PpAlertLevel { ppAlertsNone = 1 }

    public enum PpFixedFormatType { ppFixedFormatTypePDF = 2 }

    public enum PpFixedFormatIntent { ppFixedFormatIntentScreen = 1 }

    public enum PpPrintHandoutOrder { ppPrintHandoutVerticalFirst = 1 }

    public enum PpPrintOutputType { ppPrintOutputSlides = 1 }

    public enum PpPrintRangeType { ppPrintAll = 1 }
}
