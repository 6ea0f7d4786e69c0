/*
 * Keeps one process-wide WebSocket client link: it opens with automatic pings, registers as "dtt"
 * once open, and opens again a minute after a close it did not start. Incoming JSON is routed by
 * its "type" and "action" fields to handlers that read fields from a JToken and call the device
 * helper singletons. Outgoing messages start as a data dictionary in one of the Response methods.
 * The ResponseToWebSocket overloads wrap that dictionary in a type/action/from/to envelope, and
 * BuildMessageBody stamps it with messageId and messageDt before it is sent under its own send
 * lock. `locker` serializes opening, closing and the reconnect decision, and `_isProcessWebSocket`
 * marks a close as deliberate.
 */
using RenleVia.Bean;
using System;
using System.Collections.Generic;
using System.Configuration;
using WebSocket4Net;
using TelleNia;
using SuperSocket.ClientEngine;
using System.Threading;
using Newtonsoft.Json.Linq;
using BlackBoardControl.Core;
using Locales;
using Newtonsoft.Json;
using WacomDeviceHelper;
using ToaToiDeviceHelper;
using GciDeviceHelper;
using MediaHelper;
using BlackBoardControl.Model;
using System.Timers;
using Lessons.Model;
using Parameters;
using RenleVia.Wacom.PendoBtap;
using Wasp.Util;

namespace RenleVia
{
    /// <summary>
    /// 与全屏易的WebSocket交互
    /// </summary>
    internal class WebSocketHelper
    {
        /// <summary>
        /// 锁
        /// </summary>
        public static readonly Object locker = new object();

        /// <summary>
        /// 往WEB端发送数据的锁
        /// </summary>
        private static readonly Object lockerSendWebSocket = new Object();

        // Singleton
        class Nest
        {
            /// <summary>
            /// An explicit static constructor stops the C# compiler from marking Nest as
            /// beforefieldinit, so _instance is created on the first access to Nest and not at some
            /// earlier point the runtime chooses.
            /// </summary>
            static Nest()
            {

            }
            private Nest() { }

            /// <summary>
            /// The runtime runs this static initializer once and thread-safely, so every caller of
            /// Instance shares this one object without any explicit locking.
            /// </summary>
            private static WebSocketHelper _instance = new WebSocketHelper();

            /// <summary>
            /// 实例化WebSocketHelper
            /// </summary>
            public static WebSocketHelper Instance
            {
                get { return _instance; }
            }
        }


        /// <summary>
        /// 记录注册WebSocket的来源(dtb为大班;dtt为小班)
        /// </summary>
        private String _registerWebSocketFrom;

        /// <summary>
        /// WebSocket客户端
        /// </summary>
        private WebSocket _webSocket = null;

        /// <summary>
        /// 是否正在处理WebSocket关闭动作
        /// </summary>
        private bool _isProcessWebSocket;

        /// <summary>
        /// websocketid序列(避免出现同一时刻产生的websocketid有重复情形)
        /// </summary>
        private int _websocketIdSequence;


        #region Property

        /// <summary>
        /// 实例化WebSocketHelper
        /// </summary>
        public static WebSocketHelper Instance
        {
            // Forwards to the nested holder, so the helper is built the first time Instance is
            // read.
            get { return Nest.Instance; }
        }

        #endregion


        /// <summary>
        /// 是否可以发送Web端
        /// </summary>
        /// <returns></returns>
        public bool CanSendToWebsocket()
        {
            // Returns true as soon as OpenWebSocket has assigned a socket, even while it is still
            // connecting. SendToWebSocket separately waits for the Open state before sending.
            return this._webSocket != null;
        }

        #region Websocket

        /// <summary>
        /// 打开websocket
        /// </summary>
        public void OpenWebSocket(String url)
        {
            // Takes the same lock as CloseWebSocket and websocket_Closed, so an open cannot
            // interleave with a close or with a reconnect decision.
            lock (locker)
            {
                try
                {
                    // Each call creates and assigns a new instance. Detaching handlers from an
                    // instance and closing it happen only in CloseWebSocket.
                    _webSocket = new WebSocket(url);
                    // WebSocket4Net counts this interval in seconds. With EnableAutoSendPing set,
                    // the library pings every 3 seconds while the link is open, independent of the
                    // "ping" response handled in ParseWebSocketMessage.
                    _webSocket.AutoSendPingInterval = 3;
                    _webSocket.EnableAutoSendPing = true;
                    // Handlers are attached before Open, so the Opened event that triggers
                    // registration cannot be missed.
                    _webSocket.Opened += new EventHandler(websocket_Opened);
                    _webSocket.Closed += new EventHandler(websocket_Closed);
                    _webSocket.Error += new EventHandler<ErrorEventArgs>(websocket_Error);
                    _webSocket.MessageReceived += new EventHandler<MessageReceivedEventArgs>(websocket_MessageReceived);
                    // The outcome of the connection attempt arrives through the handlers attached
                    // above, not through this call.
                    _webSocket.Open();
                }
                catch (Exception e)
                {
                }
            }
        }

        /// <summary>
        /// 关闭websocket
        /// </summary>
        public void CloseWebSocket()
        {
            // The lock is held for the whole close, including both sleeps. A websocket_Closed call
            // waiting on the lock then finds either the flag or a replaced socket and returns.
            lock (locker)
            {
                _isProcessWebSocket = true;
                // Deregistration is sent while the socket is still assigned and open, because
                // SendToWebSocket needs an Open socket. The one-second sleep gives that message
                // time to leave before Close.
                app_onPageUnload();
                Thread.Sleep(1000);
                if (this._webSocket != null)
                {
                    // Removing a newly built delegate works because delegate equality compares
                    // target and method, so the handlers attached in OpenWebSocket are really
                    // detached here.
                    _webSocket.Opened -= new EventHandler(websocket_Opened);
                    _webSocket.Closed -= new EventHandler(websocket_Closed);
                    _webSocket.Error -= new EventHandler<ErrorEventArgs>(websocket_Error);
                    _webSocket.MessageReceived -= new EventHandler<MessageReceivedEventArgs>(websocket_MessageReceived);
                    // A connecting or open socket is closed; either way the handler-less
                    // instance is dropped, so CanSendToWebsocket returns false after a close.
                    if (_webSocket.State == WebSocketState.Connecting || _webSocket.State == WebSocketState.Open)
                    {
                        _webSocket.Close();
                        Thread.Sleep(100);
                        LogHelper.Info("WebSocket关闭成功........................", false);
                    }
                    _webSocket = null;

                }
                // Cleared before the lock is released, so a later close of a new socket triggers a
                // reconnect as usual.
                _isProcessWebSocket = false;
            }
        }

        /// <summary>
        /// Called from CloseWebSocket and HandleLogout. It only sends the deregister message and
        /// leaves the socket as it is.
        /// </summary>
        private void app_onPageUnload()
        {
            // 注销WebSocket
            DeregisterWebSocket();
        }

        /// <summary>
        /// 当websocket建立
        /// </summary>
        private void websocket_Opened(object sender, EventArgs e)
        {
            // 设备端(dtt)注册
            _registerWebSocketFrom = "dtt";
            // Runs on every successful open, including each reconnect, so the server receives a
            // fresh registration each time. The from field is the "dtt" just set.
            RegisterWebSocket();
        }

        /// <summary>
        /// 当websocket报错
        /// </summary>
        private void websocket_Error(object sender, ErrorEventArgs e)
        {
            // Errors are only logged. No reconnect starts here; that happens only in
            // websocket_Closed.
            LogHelper.Info("WebSocket报错........................", false);
        }

        /// <summary>
        /// 当websocket关闭
        /// </summary>
        private void websocket_Closed(object sender, EventArgs e)
        {
            // This handler runs on the library's thread and keeps `locker` through the one-minute
            // wait, so OpenWebSocket and CloseWebSocket callers block until it returns.
            lock (locker)
            {
                // A close we started ourselves skips the reconnect: while CloseWebSocket runs, or
                // of a socket that it has already dropped (this handler waited for the lock).
                if (_isProcessWebSocket || sender != _webSocket)
                    return;

                // 一分钟
                Thread.Sleep(60 * 1000);

                // The configured URL (key WebSocketUrl), the one the link was opened with.
                String url = Session.WSUrl;
                // The reopen runs on a new background thread, which does not keep the process
                // alive. Because OpenWebSocket needs `locker`, the new connection starts only
                // after this handler returns and releases it.
                new Thread(new ParameterizedThreadStart(o => this.OpenWebSocket(o as String))) { IsBackground = true, Name = GetType().Name }.Start(url);
                // Logged when the thread starts, before the new connection has been made.
                LogHelper.Info("WebSocket重连成功........................", false);
            }
        }

        /// <summary>
        /// 当websocket接收到数据(dotnet)
        /// </summary>
        private void websocket_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            String recievedMessage = e.Message;
            LogHelper.Info("接收到消息【" + recievedMessage + "】", true);
            // A message that cannot be handled is logged and dropped; thrown on the socket's
            // receive thread it would end the program.
            try
            {
                this.ParseWebSocketMessage(recievedMessage);
            }
            catch (Exception ex)
            {
                LogHelper.Info("无法处理消息【" + recievedMessage + "】" + ex.Message, false);
            }
        }

        /// <summary>
        /// 解析WebSocket报文
        /// </summary>
        /// <param name="recievedMessage"></param>
        private void ParseWebSocketMessage(String recievedMessage)
        {
            // A missing "from" or "data" reads as empty; a message that is not JSON, or has no
            // type or action, aborts parsing (the caller logs it).
            Dictionary<String, Object> recievemessage = JSONHelper.ToJsonObject(recievedMessage);
            String type = recievemessage["type"] != null ? (String)recievemessage["type"] : "";
            String action = recievemessage["action"] != null ? (String)recievemessage["action"] : "";

            // Only "request" and "response" are handled. Any other type, including the empty
            // string produced from a null value, is ignored without a log.
            if (type.Equals("request"))
            {
                String from = recievemessage.ContainsKey("from") && recievemessage["from"] != null ? (String)recievemessage["from"] : "";
                // A request without data reaches the handlers as null. Their first data[...]
                // lookup then throws, and the caller logs the message.
                JToken data = recievemessage.ContainsKey("data") ? recievemessage["data"] as JToken : null;
                if (action.Equals("setMacAddrModeReq"))
                {
                    LogHelper.Info("手动切换笔套模式", false);
                    string mac = data["mac"].ToString();
                    // The mode token's text is handed to Json.NET, so the value must be something
                    // Json.NET can turn into AuthorMacMode.
                    AuthorMacMode mode = JsonConvert.DeserializeObject<AuthorMacMode>(data["mode"].ToString());
                    HandleSetMacAddrModeReq(mac, mode);
                }
                else if (action.Equals("setMacAddrMonitorNumReq"))
                {
                    LogHelper.Info("手动切换监听人数", false);
                    string mac = data["mac"].ToString();
                    // ToString on a JValue gives the raw value without quotes, so both 5 and "5"
                    // in the message deserialize to 5.
                    int num = JsonConvert.DeserializeObject<int>(data["num"].ToString());
                    HandleSetMacAddrMonitorNumReq(mac, num);
                }
                else if (action.Equals("bindMacAddrReq"))
                {
                    // Unlike the neighbouring actions, binding writes no log line before it runs.
                    HandleBindMacAddrReq(data);
                }                             
                else if (action.Equals("switchModeReq"))
                {
                    LogHelper.Info("收到切换模式的请求", false);
                    HandleSwitchModeReq(data);
                }              
                else if (action.Equals("sendMessageReq"))
                {
                    LogHelper.Info("发送卡片消息", false);
                    HandleSendCardMessageeReq(data);
                }
            }
            else if (type.Equals("response"))
            {
                String from = recievemessage.ContainsKey("from") && recievemessage["from"] != null ? (String)recievemessage["from"] : "";
                JToken data = recievemessage.ContainsKey("data") ? recievemessage["data"] as JToken : null;
                // The server's answer to registerWebSocketReq is accepted with no further action.
                if (action.Equals("registerWebSocketRsp"))
                {
                }
                else if (action.Equals("ping"))
                {
                    // A ping from the server is only logged. The library's own automatic pings are
                    // separate.
                    LogHelper.Info("收到心跳监听", false);
                }
            }
        }

        //== 处理web端命令
        public void ResponseOnOpenApResult(int status, string message, int apCount, ApDeviceType apDeviceType)
        {
            // Each Response method builds only the data part. The three-argument
            // ResponseToWebSocket adds from "dttdtb" and to "dtb".
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("apCount", apCount);
            data.Add("apDeviceType", apDeviceType);
            ResponseToWebSocket("response", "openApRsp", data);
        }
        public void ResponseOnDeleteAllBindMacAddrResult(int status, string message)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            ResponseToWebSocket("response", "deleteAllBindMacAddrRsp", data);
        }      
        /// <summary>
        /// The MAC-to-mode dictionary is nested as it is and serialized by JSONHelper together with
        /// the envelope.
        /// </summary>
        public void ResponseSetMacAddrModeResult(int status, string message, Dictionary<string, AuthorMacMode> macModes)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("macModes", macModes);
            ResponseToWebSocket("response", "setMacAddrModeRsp", data);
        }
        public void ResponseOnReceiveMacAddrState(int status, string message, Dictionary<string, PendoClientDeviceState> macStates)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("macStates", macStates);
            // Uses envelope type "receive", not "response", with a MAC-keyed dictionary of
            // PendoClientDeviceState values.
            ResponseToWebSocket("receive", "macAddrStateRec", data);
        }
        public void ResponseOnMacAddrSummary(int status, string message, List<PendoClientDevice> clientDevices)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("clientDevices", clientDevices);
            // Sent with type "send". Each device in the list is serialized whole by JSONHelper.
            ResponseToWebSocket("send", "macAddrSummary", data);
        }


        /// <summary>
        /// 开始作答
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void ResponseOnStartNoteResult(int status, string message)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            ResponseToWebSocket("response", "startNoteRsp", data);
        }

        /// <summary>
        /// 结束作答
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void ResponseOnEndNoteResult(int status, string message)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            ResponseToWebSocket("response", "endNoteRsp", data);
        }

        /// <summary>
        /// 暂停回答
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void ResponseOnStartAnswerResult(int status, string message)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            ResponseToWebSocket("response", "startAnswerRsp", data);
        }

        /// <summary>
        /// 提交语音
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void ResponseOnStopAnswerResult(int status, string message, string msgId,
                        SaveDataResult saveDataResult)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("saveDataResult", saveDataResult);
            ResponseToWebSocket("response", "stopAnswerRsp", data);
        }


        /// <summary>
        /// 接收指定蓝牙MAC地址发送笔迹
        /// </summary>
        /// <param name="status"></param>
        /// <param name="message"></param>
        public void ResponseOnReceiveMacAddrPenData(int status, string message, string mac, int type, object penData)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("mac", mac);
            data.Add("type", type);
            data.Add("penData", penData);
            // penData goes out unchanged, so its JSON shape is whatever the caller built.
            ResponseToWebSocket("receive", "macAddrPenDataRec", data);
        }

        /// <summary>
        /// 课件生成后通知TA服务
        /// </summary>
        /// <param name="zipFullFileName"></param>
        public void ResponseXClassFromDtbToTa(string zipFullFileName, bool isDelete)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("zipFullFileName", zipFullFileName);
            data.Add("docs", true);
            data.Add("isDelete", isDelete);
            // The second argument is the action. Traced through ResponseToWebSocketFromDtbToTa,
            // this sends type "request", action "response", from "dtbdtt" and an empty to.
            ResponseToWebSocketFromDtbToTa("response", data);
        }

        /// <summary>
        /// 试卷生成后通知TA服务进行作答或导图
        /// </summary>
        /// <param name="zipFullFileName"></param>
        public void ResponseExamPaperToDtb(string zipFullFileName, bool isDelete, string examPaperId)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("zipFullFileName", zipFullFileName);
            data.Add("isDelete", isDelete);
            data.Add("examPaperId", examPaperId);
            // The envelope is type "rollcall" with action "examCreateTime", from "dttdtb" and to
            // "dtb".
            ResponseToWebSocket("rollcall", "examCreateTime", data);
        }

        /// <summary>
        /// 小班课结束后，将课件回传给DTB
        /// </summary>
        /// <param name="zipFullFileName"></param>
        /// <param name="classFileName">课件文件名称：通常为：subjectCode-classId-teacherUserId-beginTime-endTime.file</param>
        public void ResponseNoteResult(string zipFullFileName, string subjectCode, string classId, string teacherUserId, bool finished, string noteId)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("subjectCode", subjectCode);
            data.Add("classId", classId);
            data.Add("teacherUserId", teacherUserId);
            data.Add("fileName", zipFullFileName);
            data.Add("finished", finished);
            data.Add("noteId", noteId);
            // fileName holds the full zip path passed in, not just a file name.
            ResponseToWebSocket("response", "noteResult", data);
        }

        /// <summary>
        /// 切换模式结果
        /// 
        /// 点名专用-如果为0则意味着切换失败--实际切换结果以transSwitchMode为准
        /// 旧版本为00或01--后续废弃
        /// </summary>
        /// <param name="isSuccess"></param>
        public void ResponseSwitchModeResult(int status, string message, string deviceId, int mode)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("status", status);
            data.Add("message", message);
            data.Add("deviceId", deviceId);
            data.Add("mode", mode);
            ResponseToWebSocket("response", "switchModeRsp", data);
        }

        /// <summary>
        /// 发送卡片消息
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="answer"></param>
        /// <param name="mode"></param>
        /// <param name="volume"></param>
        /// <param name="number"></param>
        public void ResponseCardAnswer(string deviceId, string answer, int mode, int volume, int number)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("deviceId", deviceId);
            data.Add("answer", answer);
            data.Add("mode", mode);
            data.Add("volume", volume);
            data.Add("number", number);
            // When called from HandleSendCardMessageeReq, answer is the whole incoming card object
            // serialized as JSON text.
            ResponseToWebSocket("send", "cardMessage", data);
        }

        /// <summary>
        /// 发送卡片绑定消息
        /// </summary>
        /// <param name="deviceId"></param>
        public void ResponseCardBind(string deviceId)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("deviceId", deviceId);
            // The bind message reuses the cardMessage action with fixed mode, volume and number
            // values and no answer field.
            data.Add("mode", 4);
            data.Add("volume", 4);
            data.Add("number", 44);
            ResponseToWebSocket("send", "cardMessage", data);
        }
        
        /// <summary>
        /// 发送蓝牙播放消息
        /// </summary>
        /// <param name="fn"></param>
        /// <param name="answer"></param>
        public void ResponseMacAddrButton(string mac, string fn, string answer)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("mac", mac);
            data.Add("fn", fn);
            data.Add("answer", answer);
            ResponseToWebSocket("send", "macAddrButton", data);
        }

        #region Handle Websocket Message

        private void HandleSetMacAddrModeReq(string mac, AuthorMacMode mode)
        {
            // Forwards the request to ClientDeviceHelper. No response message is sent from here.
            ClientDeviceHelper.Instance.SetMacAddrMode(mac, mode);
        }

        private void HandleSetMacAddrMonitorNumReq(string mac, int num)
        {
            // The MAC only gates the call: BeginMonitorAdmin receives num alone, and an unknown
            // MAC turns the request into a silent no-op.
            PendoClientDevice clientDevice = ClientDeviceHelper.Instance.GetClientDevice(mac);
            if (clientDevice != null)
            {
                ClientDeviceHelper.Instance.BeginMonitorAdmin(num);
            }
        }

        private void HandleBindMacAddrReq(JToken data)
        {
            // int.Parse throws on a missing or non-numeric deviceNo, and the message is then
            // dropped by the caller's catch.
            int deviceNo = int.Parse(data["deviceNo"].ToString());
            string mac = data["mac"].ToString();
            string userId = data["userId"].ToString();
            string userName = data["userName"].ToString();
            ClientDeviceHelper.Instance.BindMacAddr(deviceNo, mac, userId, userName);
        }

        private void HandleSwitchModeReq(JToken data)
        {
            // The mode value picks the branch: 4 starts BtapDeviceHelper initialisation, 412 draws
            // points, and 413 captures. The 4 check stands apart from the 412/413 chain.
            int status = Int32.Parse(data["mode"].ToString());
            String deviceId = data["deviceId"].ToString();
            if (4 == status)
            {
                BtapDeviceHelper.Instance.InitProcess(deviceId);
            }
            if (412 == status)
            {
                // Parsing the token's text accepts drawingCard either as a nested JSON object or
                // as a string that contains JSON.
                JObject drawingCard = JObject.Parse(data["drawingCard"].ToString());
                int Cmd = Int32.Parse(drawingCard["Cmd"].ToString());
                // Only Cmd 0 is handled; any other Cmd does nothing.
                if (0 == Cmd)
                {
                    // If "points" is missing or is not an array, the cast gives null and the
                    // foreach throws.
                    JArray points = drawingCard.GetValue("points") as JArray;
                                        
                    foreach (JToken pp in points)
                    {
                        double x = Convert.ToDouble(pp["X"].ToString());
                        double y = Convert.ToDouble(pp["Y"].ToString());
                        int status1 = Int32.Parse(pp["Status"].ToString());
                        // Points are written only when the message's deviceId equals this
                        // machine's local device id after trimming. The comparison is
                        // case-sensitive.
                        if (deviceId.Trim().Equals(AppSettingsHelper.Instance.LocalDevice.DeviceId.Trim()))
                        {
                            // The (int) casts truncate toward zero, so X 12.9 is written as 12. A
                            // teacher client writes to CurrentPaper and a student client to
                            // StandPaper.
                            if (GciPadController.Model != null && GciPadController.Model.CurrentPaper != null && AppSettingsHelper.Instance.IsTeacherClient())
                                GciPadController.Model.CurrentPaper.WritePenInkForXYMNotRenew(0, SourceDateTime.TimestampMillis(), (int)x, (int)y, status1, 0);
                            if (GciPadController.Model != null && GciPadController.Model.StandPaper != null && AppSettingsHelper.Instance.IsStudentClient())
                                GciPadController.Model.StandPaper.WritePenInkForXYMNotRenew(0, SourceDateTime.TimestampMillis(), (int)x, (int)y, status1, 0);
                        }
                    }
                }
            }
            //口令提交试卷
            else if (413 == status)
            {
                long timestamp = long.Parse(data["timestamp"].ToString());
                if (AppSettingsHelper.Instance.IsOnLine())
                {
                    // The long timestamp is cast to uint, which keeps only its low 32 bits. The
                    // capture runs only while the app reports itself online.
                    CaptureHelper.CaptureForm(0, (uint)timestamp);
                }
            }
        }

        private void HandleSendCardMessageeReq(JToken data)
        {
            int status = Int32.Parse(data["mode"].ToString());
            JObject jo = data["cardMessage"] as JObject;
            // deviceId falls back to topDeviceId when it is empty or whitespace. A missing
            // deviceId key makes the indexer return null, and ToString then throws.
            string deviceId = !string.IsNullOrWhiteSpace(jo["deviceId"].ToString()) ?
                jo["deviceId"].ToString() : jo["topDeviceId"].ToString();
            string student = jo["student"].ToString();
            int answerArray = Int32.Parse(jo["answerArray"].ToString());
            int answerIndex = Int32.Parse(jo["answerIndex"].ToString());
            int indexOfRound = Int32.Parse(jo["indexOfRound"].ToString());
            long timestamp = Int64.Parse(jo["timestamp"].ToString());
            // Optional fields fall back to defaults when absent: caseState 0, rThickness 1,
            // rDirection 1, and the rest 0 or empty. A field that is present but non-numeric still
            // throws and drops the message.
            int caseState = JSONHelper.IsExist(jo, "caseState") ? Int32.Parse(jo["caseState"].ToString()) : 0;
            int rThickness = JSONHelper.IsExist(jo, "rThickness") ? Int32.Parse(jo["rThickness"].ToString()) : 1;
            int rDirection = JSONHelper.IsExist(jo, "rDirection") ? Int32.Parse(jo["rDirection"].ToString()) : 1;
            int rNumber = JSONHelper.IsExist(jo, "rNumber") ? Int32.Parse(jo["rNumber"].ToString()) : 0;
            int rKeyStyle = JSONHelper.IsExist(jo, "rKeyStyle") ? Int32.Parse(jo["rKeyStyle"].ToString()) : 0;

            // Mode 2 is split by answerIndex: mode 2 with answerIndex 1 gives 21, mode 2 with
            // answerIndex 3 gives 20, and every other mode passes through unchanged.
            status = status == 2 ? (answerIndex == 1 ? 21 : 20) : status;

            //口令包卡原答案
            int presetAnswer = JSONHelper.IsExist(jo, "presetAnswer") ? Int32.Parse(jo["presetAnswer"].ToString()) : 0;

            int height = JSONHelper.IsExist(jo, "height") ? Int32.Parse(jo["height"].ToString()) : 0;

            int time = JSONHelper.IsExist(jo, "time") ? Int32.Parse(jo["time"].ToString()) : 0;
            long wordsBeginTime = JSONHelper.IsExist(jo, "wordsBeginTime") ? Int64.Parse(jo["wordsBeginTime"].ToString()) : 0;
            long wordsEndTime = JSONHelper.IsExist(jo, "wordsEndTime") ? Int64.Parse(jo["wordsEndTime"].ToString()) : 0;
            String content = JSONHelper.IsExist(jo, "content") ? jo["content"].ToString() : "";
            String examPaperId = JSONHelper.IsExist(jo, "examPaperId") ? jo["examPaperId"].ToString() : "";
            int cardType = JSONHelper.IsExist(jo, "cardType") ? Int32.Parse(jo["cardType"].ToString()) : 0;
            int groupResult = JSONHelper.IsExist(jo, "majority") ? Int32.Parse(jo["majority"].ToString()) : 0;

            // Forwards the card's JSON text, not the parsed values, under the card AP device's id.
            // This throws if CardApDevice is null.
            ResponseCardAnswer(GciPadController.Model.CardApDevice.DeviceId, jo.ToString(), status, 0x88, 0x99);
        }

        private void HandleLogout()
        {
            // Sends deregistration and exits the app without detaching handlers or closing the
            // socket. HandleExitReq goes through the full CloseWebSocket instead.
            app_onPageUnload();
            Thread.Sleep(1000);
            App.CurrentApp.Exit();
        }

        public void HandleExitReq()
        {
            // Instance is this same singleton, so this is a full close under `locker` before the
            // exit.
            WebSocketHelper.Instance.CloseWebSocket();
            Thread.Sleep(1000);
            App.CurrentApp.Exit();
        }

        private void HandleDtbExitReq(int pid)
        {
            WebSocketHelper.Instance.CloseWebSocket();
            Thread.Sleep(1000);
            App.CurrentApp.Exit();
        }
        #endregion
        
        /// <summary>
        /// 资源释放
        /// </summary>
        public void DisposeResource()
        {
            #region Websocket

            // Closes without detaching handlers, taking `locker` or setting _isProcessWebSocket.
            // websocket_Closed therefore sees an unexpected close of the current socket and
            // schedules a reconnect a minute later.
            if (this._webSocket != null)
            {
                this._webSocket.Close();
            }
            #endregion
        }
        #endregion

        #region Send Websocket Message

        /// <summary>
        /// 给WEB端一个响应信息(来自大班互动端的信息)
        /// </summary>
        private void ResponseToWebSocketFromDtbToTa(String action, Dictionary<String, Object> data)
        {
            // Envelope: type "request", from "dtbdtt", and an empty to.
            ResponseToWebSocket("request", action, "dtbdtt", "", data);
        }

        /// <summary>
        /// taTaoHe公共服务调用代码(dtb和dtt公用taTaoHe公共服务)
        /// </summary>
        /// <param name="action"></param>
        /// <param name="data"></param>
        private void ResponseToWebSocketToTaHprose(String action, Dictionary<String, Object> data)
        {
            // Envelope: type "request", from "dttta", and to "ta".
            ResponseToWebSocket("request", action, "dttta", "ta", data);
        }

        /// <summary>
        /// 给WEB端一个响应信息(dtb公共服务代码调用逻辑)
        /// </summary>
        private void ResponseToWebSocket(String action, Dictionary<String, Object> data)
        {
            // Two-argument form: type is fixed to "request" with the default "dttdtb" to "dtb"
            // route.
            ResponseToWebSocket("request", action, "dttdtb", "dtb", data);
        }

        /// <summary>
        /// 给WEB端一个响应信息(前端调用逻辑)
        /// </summary>
        private void ResponseToWebSocket(String type, String action, Dictionary<String, Object> data)
        {
            // Three-argument form: the caller chooses the type, and the route stays "dttdtb" to
            // "dtb".
            ResponseToWebSocket(type, action, "dttdtb", "dtb", data);
        }

        /// <summary>
        /// 给WEB端一个响应信息(前端调用逻辑)
        /// </summary>
        private void ResponseToWebSocket(String type, String action, String from, Dictionary<String, Object> data)
        {
            // Four-argument form: the caller chooses the sender, and the target stays "dtb".
            ResponseToWebSocket(type, action, from, "dtb", data);
        }

        /// <summary>
        /// 给WEB端一个响应信息(前端调用逻辑)
        /// </summary>
        private void ResponseToWebSocket(String type, String action, String from, String to, Dictionary<String, Object> data)
        {
            // Every outgoing message has these five keys. BuildMessageBody adds messageId and
            // messageDt before serializing.
            Dictionary<String, Object> message = new Dictionary<String, Object>();
            message.Add("type", type);
            message.Add("action", action);
            message.Add("from", from);
            message.Add("to", to);
            message.Add("data", data);
            SendToWebSocket(message);
        }



        /// <summary>
        /// 设备端注册WebSocket
        /// 告知与TAServer的WebSocket连接
        /// </summary>
        private void RegisterWebSocket()
        {
            // taTao整合水平搞的太差--为了实现设备端流程才这样写的
            Dictionary<String, object> data = new Dictionary<String, object>();
            // Resolves to the four-argument overload: type "request", from the "dtt" set in
            // websocket_Opened, to "dtb", with an empty data object.
            ResponseToWebSocket("request", "registerWebSocketReq", _registerWebSocketFrom, data);
        }


        /// <summary>
        /// 设备端注销WebSocket
        /// 告知与TAServer和DTBServer的WebSocket连接会在此刻断开
        /// </summary>
        private void DeregisterWebSocket()
        {
            // taTao整合水平搞的太差--为了实现设备端流程才这样写的
            Dictionary<String, object> data = new Dictionary<String, object>();
            // Only a "dtb" registration uses the "dtbdtt" route with an empty target. A "dtt"
            // registration sends from "dtt" to "dtb". If no registration has happened yet, from is
            // null.
            if (("dtb").Equals(_registerWebSocketFrom))
                ResponseToWebSocket("request", "deregisterWebSocketReq", "dtbdtt", "", data);
            else
                ResponseToWebSocket("request", "deregisterWebSocketReq", _registerWebSocketFrom, data);
        }


        /// <summary>
        /// 给WebSocket发送一个消息
        /// </summary>
        /// <param name="messageBody"></param>
        private void SendToWebSocket(Dictionary<String, Object> messageBody)
        {
            // 加锁防止如下异常出现
            // System.InvalidOperationException: StartSend() was called but the websocket connection is not in open state
            lock (lockerSendWebSocket)
            {
                // The null check runs once. With no socket, the message is only logged, and
                // building the log text still uses up a sequence number.
                if (this._webSocket != null)
                {
                    try
                    {
                        // Waits for the Open state up to 5 times, 10 ms apart, so about 50 ms at
                        // most. If the socket is still not open, the message is dropped without a
                        // log.
                        int waitCount = 5;
                        while (waitCount-- > 0)
                        {
                            if (this._webSocket != null && this._webSocket.State == WebSocketState.Open)
                            {
                                // BuildMessageBody adds keys to the dictionary. It runs once per
                                // call because of the break; a second call on the same dictionary
                                // would throw on the duplicate Add.
                                string log = BuildMessageBody(messageBody);
                                this._webSocket.Send(log);
                                break;
                            }
                            Thread.Sleep(10);
                        }
                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    LogHelper.Info("无法发送消息【" + BuildMessageBody(messageBody) + "】", true);
                }
            }
        }


        /// <summary>
        /// 构造回写数据的字母串
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private string BuildMessageBody(Dictionary<String, object> message)
        {
            // messageId(MAC+timestamp)
            message.Add("messageId", BtapDeviceHelper.Instance.LocalDevice.DeviceId + GenerateWebsocketId() + DateTime.Now.Ticks);
            // The messageId above is plain text made of the local device id, then the sequence
            // number, then the current ticks. For example, device id "A", sequence 7 and ticks 123
            // give "A7123".
            message.Add("messageDt", SourceDateTime.TimestampMillis());
            string log = JSONHelper.ToJSONString(message);
            return log;
        }

        /// <summary>
        /// 生成WebsocketId序列
        /// </summary>
        /// <returns></returns>
        private int GenerateWebsocketId()
        {
            // The post-increment compares the old value. From 0 the returned values run 1, 2, up
            // to 100000, and the next call resets to 0. It is reached only under
            // lockerSendWebSocket, so increments do not race.
            if (_websocketIdSequence++ > 99999)
                _websocketIdSequence = 0;
            return _websocketIdSequence;
        }
        #endregion
    }
}
