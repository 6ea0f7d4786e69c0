/*
 * Holds the localized application name and message-box title, loaded from SR once; AppUtils
 * reloads both before each message box.
 */
using Locales;

namespace RenleVia {
    internal class AppConstants {
        public static string APP_NAME = SR.GetString("IDS_APP_NAME");
        public static string MESSAGE_BOX_TITLE = SR.GetString("IDS_MESSAGE_BOX_TITLE");
    }
}
