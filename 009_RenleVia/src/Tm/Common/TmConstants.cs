/*
 * Holds fixed values shared by the Tm classes. These are the four-byte mark that starts every
 * packet on the socket protocol (ClassReceiveFilterFactory passes it to each receive filter), the
 * server type name, VNC executable and service settings, the socket and web ports with their
 * display names, default pen settings for board and screen drawing, and AirPlay file names.
 */
namespace RenleVia.Tm.Common
{
    public class TmConstants
    {
        /// <summary>
        /// 包头标识字典
        /// </summary>
        public static readonly byte[] BEGIN_MARK = new byte[] { 0x8E, 0xEE, 0xEE, 0xEE };

        /// <summary>
        /// 说明服务器类型
        /// </summary>
        public static readonly string SERVER_TYPE = "tmserver";

        public static readonly string VNC_FILE_NAME = "TmVnc.exe";
        public static readonly string VNC_PASSWORD = "<vnc-password>";

        public static readonly string VNC_SERVICE_NAME = "tmvnc";
        public static readonly string VNC_SERVICE_DISPLAY_NAME = "Tm Vnc Server";
        public static readonly string VNC_SERVICE_DESCRIPTION = "Listens for, and accepts, VNC client connections.";
        /// <summary>
        /// VNC_PORT, SOCKET_PORT and WEB_PORT are three distinct fixed ports.
        /// </summary>
        public static readonly int VNC_PORT = 20742;

        public static readonly int SOCKET_PORT = 28385;
        public static readonly string SOCKET_DISPLAY_NAME = "课堂助手";

        public static readonly string MOBILE_APP_DOWNLOAD_URL = "https://download.example/mobile-app";
        public static readonly int WEB_PORT = 28112;
        public static readonly string WEB_DISPLAY_NAME = "Wasp Web Service";

        public static readonly float BOARD_DEFAULT_PEN_WIDTH = 2.0f;
        /// <summary>
        /// Both pen colors are hex strings, and the screen color differs from the board color only
        /// in its first two digits, 7F instead of FF.
        /// </summary>
        public static readonly string BOARD_DEFAULT_PEN_COLOR = "#FFFF0000";
        public static readonly string SCREEN_DEFAULT_PEN_COLOR = "#7FFF0000";
        public static readonly string NOT_ALLOW_SCROLL_WINDOW_TEXT_FLAG = "multiSceenMask;";

        public static readonly string AIR_PLAY_PATH = "AirPlay";
        public static readonly string AIR_PLAY_EXE = "AirServer.exe";
        public static readonly string AIR_PLAY_DLL = "AirserverSDK.dll";
    }
}
