/*
 * Holds the shared state of a server device: its identity, screen area, IP and network lists, the
 * connected device and the scanned devices, plus status objects for its windows and components. It
 * also starts and stops two servers: a protocol socket server (TmServer configured through a
 * SuperSocket ServerConfig) and a self-hosted Nancy web server. ServerPort and WebServerPort must
 * be set before StartServers is called. TmServer receives this context, so the server side can
 * read and update the same state. GetTestedDeviceBySession maps a session to a device in the
 * scanned-device registry.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using RenleVia.Tm.Command;
using System.Drawing;
using SuperSocket.SocketBase.Config;
using Nancy.Bootstrapper;
using RenleVia.Tm.Server;
using Nancy.Hosting.Self;
using RenleVia.Bean;
using RenleVia.Tm.Common;
using RenleVia.Tm.WebServer;

namespace RenleVia.Tm.Bean
{
    /// <summary>
    ///  用于存储议政宝服务端设备次活动需要获取到的上下文环境,服务端的相关行为也会影响到次Context
    /// </summary>
    public class TmContext
    {
        private String _serverDeviceId;
        /// <summary>  
        ///  服务端设备屏幕区域
        /// </summary>
        private Rectangle _screenBounds;
        /// <summary>
        ///  当前可用的IP表,在寻找可用的端口中用到
        /// </summary>
        private HashSet<String> _ipAddressList;
        private List<Tuple<String, HashSet<String>>> _networkNameList;
        /// <summary>
        ///  已经被连接的设备
        /// </summary>
        private TmDevice _connectedTmDevice;
        /// <summary>
        ///  已经被测试过(扫描到)的设备
        /// </summary>
        private Dictionary<String, TmDevice> _testedTmDevices;
        private byte[] _beginMark;

        private NancyHost _appWebServer;
        private int _webServerPort;
        private bool _appServerInitialized;
        private VncServerInfo _vncServerInfo;
        private Dictionary<String, ProcessRequestCommand> _processRequestCommands;
        private ServerConfig _serverConfig;
        private int _serverPort;
        private IfbActiveStatus _ifbActiveStatus;
        private IfbZoomStatus _ifbZoomStatus;
        private IfbFocusStatus _ifbFocusStatus;
        private int _ifbProccessId;
        private int _ifbLastFocusProccessId;
        private PowerpointStatus _powerpointStatus;
        private BrowserStatus _browserStatus;
        private int _browserFeature;
        private VirtualWifiStatus _virtualWifiStatus;
        private IfbPhotoViewInfo _ifbPhotoViewInfo;
        private TmDeviceMicStatus _tmDeviceMicStatus;
        private IfsActiveStatus _ifsActiveStatus;
        private IfsInsertResourceStatus _ifsInsertResourceStatus;
        private TmControlMode _tmControlMode;
        private TmScreenAnnotationMode _tmScreenAnnotationMode;
        private TmBoardMode _tmBoardMode;
        private TmConnectPolicyType _tmConnectPolicyType;
        private AirPlayRunStatus _airPlayRunStatus;
        private AirPlayConnectStatus _airPlayConnectStatus;
        private String _mobileAppDownloadUrl;
        private List<MicroCourse> _microCourses;

        public TmContext()
        {
            // BeginMark has no setter, so it keeps the array reference taken from
            // TmConstants.BEGIN_MARK.
            _beginMark = TmConstants.BEGIN_MARK;
        }

        /// <summary>
        ///  启动协议服务器（ServerPort）和web服务器（WebServerPort），客户端测试命令默认登记
        /// </summary>
        public void StartServers()
        {
            // The default table is built only when none was assigned. A caller-supplied dictionary
            // is used as is, and DeviceTestCommand is not added to it.
            if (ProcessRequestCommands == null)
            {
                ProcessRequestCommand deviceTest = new DeviceTestCommand();
                // Commands are keyed by their own Key, so lookups by request key find the matching
                // handler.
                ProcessRequestCommands = new Dictionary<String, ProcessRequestCommand> { { deviceTest.Key, deviceTest } };
            }
            // An Ip of "Any" listens on all interfaces at ServerPort. ServerPort is 0 if it was
            // never set.
            ServerConfig = new ServerConfig { Name = TmConstants.SOCKET_DISPLAY_NAME, Ip = "Any", Port = ServerPort };
            // The server gets this context so it can reach the command table, device registry and
            // status objects stored here.
            AppServer = new TmServer(this);
            AppServer.Setup(ServerConfig);
            // Records whether the protocol server actually started. The web server below is
            // started whatever this result is.
            AppServerInitialized = AppServer.Start();

            AppWebServer = new NancyHost(new TmBootstrapper(), new Uri("http://localhost:" + WebServerPort));
            AppWebServer.Start();
        }

        /// <summary>
        ///  停止协议服务器和web服务器
        /// </summary>
        public void StopServers()
        {
            // The null checks let StopServers be called even when StartServers never ran.
            if (AppServer != null)
                AppServer.Stop();
            if (AppWebServer != null)
                AppWebServer.Stop();
            // Cleared so later readers see the protocol server as not running.
            AppServerInitialized = false;
        }

        /// <summary>
        ///  服务端设备唯一ID，可以唯一标识一个议政宝服务端设备
        /// </summary>
        public String ServerDeviceId
        {
            get;set;
        }
        /// <summary>
        /// 服务端设备屏幕区域
        /// </summary>
        public Rectangle ScreenBounds
        {
            get;set;
        }
        /// <summary>
        ///  当前可用的IP表,在寻找可用的端口中用到
        /// </summary>
        public HashSet<String> IpAddressList
        {
            get;set;
        }
        public List<Tuple<String, HashSet<String>>> NetworkNameList
        {
            get;set;
        }
        /// <summary>
        ///  已经被连接的设备
        /// </summary>
        public TmDevice ConnectedTmDevice
        {
            get;set;
        }
        public int ConnectedTmDeviceCount
        {
            // Only one connected device is tracked, so the count is 0 or 1.
            get { return ConnectedTmDevice != null ? 1 : 0; }
        }
        /// <summary>
        ///  已经被测试过(扫描到)的设备
        /// </summary>
        public Dictionary<String, TmDevice> TestedTmDevices
        {
            get;set;
        }

        /// <summary>
        ///  议政宝客户端APP请求的会话唯一标识
        /// </summary>
        public byte[] BeginMark
        {
            get { return _beginMark; }
        }

        /// <summary>
        ///  议政宝服务端设备的协议服务器
        /// </summary>
        public TmServer AppServer
        {
            get;set;
        }
        /// <summary>
        ///  议政宝服务端设备的web(http)服务器
        /// </summary>
        public NancyHost AppWebServer
        {
            get;set;
        }
        /// <summary>
        ///  议政宝服务端设备的web(http)服务器
        /// </summary>
        public int WebServerPort
        {
            // Read only by StartServers when it builds the NancyHost address.
            get;set;
        }
        /// <summary>
        /// Set from the result of AppServer.Start and cleared by StopServers.
        /// </summary>
        public bool AppServerInitialized
        {
            get;set;
        }

        public VncServerInfo VncServerInfo
        {
            get;set;
        }

        /// <summary>
        /// Maps a command key to its handler. StartServers fills it with DeviceTestCommand when it
        /// is null.
        /// </summary>
        public Dictionary<String, ProcessRequestCommand> ProcessRequestCommands
        {
            get;set;
        }

        /// <summary>
        /// Replaced with a new configuration on every StartServers call.
        /// </summary>
        public ServerConfig ServerConfig
        {
            get;set;
        }

        /// <summary>
        /// Used by StartServers as the Port of the protocol server configuration.
        /// </summary>
        public int ServerPort
        {
            get;set;
        }

        /// <summary>
        ///  记录议政宝相关窗口的状态信息
        /// </summary>
        public IfbActiveStatus IfbActiveStatus
        {
            get;set;
        }

        public IfbZoomStatus IfbZoomStatus
        {
            get;set;
        }
        // 物理屏幕当前焦点可能是其他程序，而议政宝窗口始终聚焦此处定义
        public IfbFocusStatus IfbFocusStatus
        {
            get;set;
        }

        public int IfbProccessId
        {
            get;set;
        }

        public int IfbLastFocusProccessId
        {
            get;set;
        }
        /// <summary>
        ///  记录议政宝相关组件参数信息
        /// </summary>
        public PowerpointStatus PowerpointStatus
        {
            get;set;
        }
        public BrowserStatus BrowserStatus
        {
            get;set;
        }
        public int BrowserFeature
        {
            get;set;
        }

        public VirtualWifiStatus VirtualWifiStatus
        {
            get;set;
        }
        public IfbPhotoViewInfo IfbPhotoViewInfo
        {
            get;set;
        }
        public TmDeviceMicStatus TmDeviceMicStatus
        {
            get;set;
        }
        /// <summary>
        ///  IFS活动窗口
        /// </summary>
        public IfsActiveStatus IfsActiveStatus
        {
            get;set;
        }
        public IfsInsertResourceStatus IfsInsertResourceStatus
        {
            get;set;
        }
        public TmControlMode TmControlMode
        {
            get;set;
        }
        public TmScreenAnnotationMode TmScreenAnnotationMode
        {
            get;set;
        }
        public TmBoardMode TmBoardMode
        {
            get;set;
        }
        public TmConnectPolicyType TmConnectPolicyType
        {
            get;set;
        }
        public AirPlayRunStatus AirPlayRunStatus
        {
            get;set;
        }
        public AirPlayConnectStatus AirPlayConnectStatus
        {
            get;set;
        }
        public String MobileAppDownloadUrl
        {
            get;set;
        }

        public List<MicroCourse> MicroCourses
        {
            get;set;
        }

        public TmDevice GetTestedDeviceBySession(TmSession session)
        {
            TmDevice device = null;
            // Returns null when there is no registry, when the session has no device id, or when
            // the id was never scanned.
            if (TestedTmDevices != null && session.TmDeviceId != null)
                TestedTmDevices.TryGetValue(session.TmDeviceId, out device);
            return device;
        }
    }
}
