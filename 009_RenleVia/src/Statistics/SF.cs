/*
 * Records usage statistics events. The static Send methods pass to the one shared instance, which
 * looks up a module name for the event id and adds the current user id and the optional object
 * fields. ResponseToWebSocket then serializes an action-and-data object to JSON and writes it as a
 * warning log line. The static locker keeps each send's build-serialize-log step whole when calls
 * arrive from several threads, and the event id constants are the values callers pass in.
 */
using Entity;
using TelleNia.Common;
using RenleVia.Bean;
using System.Collections.Generic;

namespace RenleVia.Statistics
{
    /// <summary>
    ///     PC统计埋点类
    /// </summary>
    public class SF
    {
        /// <summary>
        ///     工具箱
        /// </summary>
        public const string EVENT_ID_BOARD_BUTTON = "16011111";

        /// <summary>
        ///     截屏
        /// </summary>
        public const string EVENT_ID_SCREEN_CAPTURE_BUTTON = "16011112";

        /// <summary>
        ///     画板
        /// </summary>
        public const string EVENT_ID_IMAGE_BOARD_BUTTON = "16011113";

        /// <summary>
        ///     聚光灯
        /// </summary>
        public const string EVENT_ID_SPOTLIGHT_BUTTON = "16011114";

        /// <summary>
        ///     快捷控制
        /// </summary>
        public const string EVENT_ID_DTB_BUTTON = "16011131";

        /// <summary>
        ///     切换屏幕
        /// </summary>
        public const string EVENT_ID_SWITCH_WINDOW_BUTTON = "16011132";

        /// <summary>
        ///     静态锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        ///     统计事件ID对应模块
        /// </summary>
        private readonly Dictionary<string, string> _eventModuleMapping = new Dictionary<string, string>
            {
                {"183010100", "TOOLBAR"},
                {"1301", "TOOLBAR"},
                {"1302", "TOOLBAR"},
                {"1303", "TOOLBAR"},
                {"1304", "TOOLBAR"},
                {"1305", "TOOLBAR"},
                {"1306", "TOOLBAR"},
                {"1307", "TOOLBAR"},
                {"1308", "TOOLBAR"},
                {"1309", "TOOLBAR"},
                {"130b", "TOOLBAR"},
                {"130c", "TOOLBAR"},
                {"130d", "TOOLBAR"},
                {"1310", "TOOLBAR"},
                {"1311", "TOOLBAR"},
                {"1312", "TOOLBAR"},
                {"1315", "TOOLBAR"},
                {"1314", "TOOLBAR"},
                {"1316", "TOOLBAR"},
                {"1317", "TOOLBAR"},
                {"1318", "TOOLBAR"},
                {"1320", "TOOLBAR"},
                {"1322", "TOOLBAR"},
                {"1323", "TOOLBAR"},
                {"1324", "TOOLBAR"},
                {"1325", "TOOLBAR"},
                {"1326", "TOOLBAR"},
                {"1327", "TOOLBAR"},
                {"1328", "TOOLBAR"},
                {"1329", "TOOLBAR"},
                {"132a", "TOOLBAR"},
                {"132b", "TOOLBAR"},
                {"132c", "TOOLBAR"},
                {"132d", "TOOLBAR"},
                {"132e", "TOOLBAR"},
                {"1331", "TOOLBAR"},
                {"1330", "TOOLBAR"},
                {"1332", "TOOLBAR"},
                {"1333", "TOOLBAR"},
                {"1334", "TOOLBAR"},
                {"20012a08", "TOOLBAR"},
                {"20012a09", "TOOLBAR"},
                {"20012c06", "TOOLBAR"},
                {"20012c07", "TOOLBAR"},
                {"20012c08", "TOOLBAR"},
                {"20012c09", "TOOLBAR"},
                {"20012c0a", "TOOLBAR"},
                {"20012c0b", "TOOLBAR"},
                {"20012c0c", "TOOLBAR"},
                {"20012c10", "TOOLBAR"},
                {"20012c11", "TOOLBAR"},
                {"20012c12", "TOOLBAR"},
                {"20012c15", "TOOLBAR"},
                {"20012c16", "TOOLBAR"},
                {"20012c17", "TOOLBAR"},
                {"20013309", "TOOLBAR"},
                {"2001330a", "TOOLBAR"},
            };

        /// <summary>
        ///     构造函数
        /// </summary>
        private SF()
        {
        }

        /// <summary>
        ///     外部使用
        /// </summary>
        public static SF Instance => Nest.Instance;

        /// <summary>
        /// 封装发送当前登录人员，班级，题目类型
        /// </summary>
        /// <param name="eventId">必传 事件ID</param>
        public static void Send(string eventId)
        {
            // The short form sends null for object id, object type, extensions and input data.
            Instance.SendInternal(eventId);
        }

        /// <param name="eventId">必传 事件ID</param>
        /// <param name="objectId">可传 对象ID</param>
        /// <param name="objectType">可传 对象类型</param>
        /// <param name="extensions">可传 事件描述</param>
        /// <param name="inputData">可传 操作信息</param>
        public static void Send(string eventId, string objectId, string objectType, string extensions,
            string inputData)
        {
            // The full form passes all four optional strings through unchanged; any of them may be
            // null and is then logged as null.
            Instance.SendInternal(eventId, objectId, objectType, extensions, inputData);
        }

        /// <summary>
        ///     当前登录的用户
        /// </summary>
        private User CurrentLoginUser => default(User);

        /// <summary>
        ///     当前登录用户的userId加密后的值
        /// </summary>
        private string CurrentLoginMd5UserId => default(string);

        /// <summary>
        /// 封装发送当前登录人员，班级，题目类型
        /// </summary>
        /// <param name="eventId">必传 事件ID</param>
        private void SendInternal(string eventId)
        {
            // Both forms share one path, so module lookup and logging happen in a single place.
            SendInternal(eventId, null, null, null, null);
        }

        /// <param name="eventId">必传 事件ID</param>
        /// <param name="objectId">可传 对象ID</param>
        /// <param name="objectType">可传 对象类型</param>
        /// <param name="extensions">可传 事件描述</param>
        /// <param name="inputData">可传 操作信息</param>
        private void SendInternal(string eventId, string objectId, string objectType, string extensions, string inputData)
        {
            string module;
            // TryGetValue leaves module null on a miss, and keys match case exactly: 1301 maps to
            // TOOLBAR, while 16011111, the value of EVENT_ID_BOARD_BUTTON, is not in the map and
            // goes out with a null module, as would 130B in capitals.
            _eventModuleMapping.TryGetValue(eventId, out module);
            // The map lookup stays outside the lock because the dictionary is only read here; the
            // lock covers building and logging the record.
            lock (locker)
            {
                // userId comes from CurrentLoginMd5UserId, which returns default(string), that is
                // null, so each record carries a null user id.
                ResponseToWebSocket("statistics", new Dictionary<string, object>
                {
                    {"eventId", eventId}, {"module", module}, {"userId", CurrentLoginMd5UserId},
                    {"objectId", objectId}, {"objectType", objectType}, {"extensions", extensions}, {"inputData", inputData}
                });
            }
        }

        /// <summary>
        /// The statistics event as a JSON reply line, written to the app's log until a WebSocket
        /// link takes it.
        /// </summary>
        private void ResponseToWebSocket(string action, Dictionary<string, object> data)
        {
            // Newtonsoft writes null values as JSON null by default, so a short Send of event 1301
            // logs
            // {"action":"statistics","data":{"eventId":"1301","module":"TOOLBAR","userId":null,"objectId":null,...}}
            // through the warn logger.
            LogUtil.GetWarnLogger().Warn(Newtonsoft.Json.JsonConvert.SerializeObject(new Dictionary<string, object> { {"action", action}, {"data", data} }));
        }

        /// <summary>
        ///     私有内部类，实现精确的延迟加载
        /// </summary>
        private class Nest
        {
            /// <summary>
            ///     静态对象
            /// </summary>
            private static SF _instance = new SF();

            /// <summary>
            ///     构造函数
            /// </summary>
            private Nest()
            {
            }

            /// <summary>
            ///     返回 SF实例，产生唯一实例
            /// </summary>
            public static SF Instance => _instance;
        }

    }
}
