// Stand-in for the WPS Writer ("Word"-compatible) interop types that 003 WpsUtils calls: the
// documents collection and document it gets from the COM application, and the enums it passes.
// WPS itself is a COM host this machine lacks; nothing here implements these interfaces.
namespace Word
{
    public interface Documents
    {
        int Count { get; }

        Document Open(object FileName, object Visible = null);
    }

    public interface Document
    {
        void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
            WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item,
            bool IncludeDocProps, bool KeepIRM, WdExportCreateBookmarks CreateBookmarks,
            bool DocStructureTags, bool BitmapMissingFonts, bool UseISO19005_1);

        void Close(object SaveChanges, object OriginalFormat, object RouteDocument);
    }

    public enum WdAlertLevel { wdAlertsNone = 0 }

    public enum WdExportFormat { wdExportFormatPDF = 17 }

    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }

    public enum WdExportRange { wdExportAllDocument = 0 }

    public enum WdExportItem { wdExportDocumentContent = 0 }

    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0 }
}
