// Stand-in for the helpers that drive PowerPoint, Word and the Office viewer over COM (trusted
// folders, presenter view, cloned screens). Office is a Windows host this machine lacks, so each
// call does nothing.
using System.Collections.Generic;

namespace RenleVia
{
    public static class PowerPointHelper
    {
        public static void TrustLocations(HashSet<string> locations) { }

        public static void SetHidePresenterView() { }

        public static void SetScreenModeClone() { }
    }

    public static class WordHelper
    {
        public static void TrustLocations(HashSet<string> locations) { }
    }

    public static class AppOfficeViewer
    {
        public static void SetHidePresenterView() { }

        public static void SwitchToScreenModeClone() { }
    }
}
