using System;
using System.Collections.Generic;
using TelleNia;
using Entity.Bean;
using RenleVia.Bean;
using RenleVia.Brareza;
using RecordDrawing;
using RecordDrawing.Bean.InkStroke;
using RecordDrawing.Bean.Record;
using BlackBoardControl.Bean.SubjectPageElement.Geometric;
using BlackBoardControl.Core;
using BlackBoardControl.Model;
using RecordDrawing.Bean.Element;
using BlackBoardControl.Bean.SubjectPageElement.Text;
using Parameters;
using J0NoteNet;
using RecordDrawing.Bean.Background;
using System.Drawing;
using System.Dynamic;

namespace RenleVia.Wacom.PendoBtap
{
    /// <summary>
    /// 蓝牙无线笔套客户端设备
    /// </summary>
    public class PendoClientDevice
    {
        /// <summary>
        /// 笔套设备类型(笔主机笔套为笔头贴一个笔套,而无线笔头贴纸盒为笔头贴一个笔套)
        /// </summary>
        private ClientDeviceType _clientDeviceType;

        /// <summary>
        /// 编号
        /// </summary>
        private readonly int _deviceNo;

        /// <summary>
        /// 蓝牙MAC地址(00:11:22:33:44:55)
        /// </summary>
        private readonly string _deviceId;

        /// <summary>
        /// 登录用户ID
        /// </summary>
        private string _userId;

        /// <summary>
        /// 登录用户姓名
        /// </summary>
        private string _userName;

        /// <summary>
        /// 作答有效的笔记总数
        /// </summary>
        private int _effectivePointTotal;

        /// <summary>
        /// 时间总数(ms)
        /// </summary>
        private long _timeTotal;

        /// <summary>
        /// 当前作答开始时间
        /// </summary>
        private long _currentStartMs;

        /// <summary>
        /// 当前作答结束时间
        /// </summary>
        private long _currentEndMs;

        /// <summary>
        /// 当前作答时长
        /// </summary>
        private int _currentTotal;

        /// <summary>
        /// 笔套设备状态(连接上,断开,开笔,关笔)
        /// </summary>
        private ClientDeviceState _clientDeviceState;

        /// <summary>
        /// 笔套设备作答模式
        /// </summary>
        private AuthorMacMode _authorMacMode;

        /// <summary>
        /// 设备是否正常工作
        /// </summary>
        private bool _isStatusOk;

        /// <summary>
        /// 信号强度
        /// </summary>
        private int _rssi;

        /// <summary>
        /// 是否是在线作答
        /// </summary>
        private bool _isOnlineInAnswer;

        /// <summary>
        /// 剩余数据(在发送数据包给客户端设备时是有拆包情形)
        /// </summary>
        private byte[] _residualData;

        /// <summary>
        /// 一个数据包中剩余数量
        /// </summary>
        private int _residulNum;


        /// <summary>
        /// 接领客户端设备模式
        /// </summary>
        private BrarezaClientDeviceMode _brarezaClientDeviceMode;

        /// <summary>
        /// 接领部件上题目信息
        /// </summary>
        private BrarezaQuestion _brarezaQuestion;

        /// <summary>
        /// 发送笔记点坐标集合索引
        /// </summary>
        private int _sentPointIndex;

        /// <summary>
        /// 最后一次发送笔记数据时间(用于时间间隔控制)
        /// </summary>
        private long _lastSendPenDataTime;

        /// <summary>
        /// 最后一次接收到客户端设备发送过来的笔记数据的时间(用于间隔时间控制)
        /// </summary>
        private long _lastReceivePenDataTime;


        /// <summary>
        /// 记录笔尖坐标(是否有新笔开始)
        /// </summary>
        private bool _isStartNote;

        /// <summary>
        /// 作答开始时间
        /// </summary>
        private DateTime _startNoteDateTime;

        /// <summary>
        /// 作答结束时间
        /// </summary>
        private DateTime _endNoteDateTime;

        /// <summary>
        /// 概念结构笔段集合
        /// pointSegments根据pendoClientDevice.ClientDeviceType不为null
        /// </summary>
        private List<PointSegment> _pointSegments;

        /// <summary>
        /// 客户端笔套作答记录
        /// </summary>
        private List<PointRecord> _pointRecords;

        private PendoClientDevice()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PendoClientDevice(int deviceNo, string deviceId, string userId, string userName)
        {
            _deviceNo = deviceNo;
            _deviceId = deviceId;
            _userId = userId;
            _userName = userName;

            _effectivePointTotal = 0;
            // Points starts empty, so PointCount is 0 and StartAnswer/EndAnswer indexes begin at 0
            // until AddDataToDevicebuff appends points.
            Points = new List<SimpleInkPoint>();
            _sentPointIndex = 0;
            // The send clock starts at construction time, not at 0, so the first interval measured
            // from LastSendPenDataTime is counted from when the device was created.
            _lastSendPenDataTime = SourceDateTime.TimestampMilliseconds();
            // Zero means no pen data has been received from this device yet.
            _lastReceivePenDataTime = 0;
            _brarezaClientDeviceMode = new BrarezaClientDeviceMode();
            _brarezaQuestion = new BrarezaQuestion();

            _isStartNote = false;
            _pointSegments = new List<PointSegment>();
            _pointRecords = new List<PointRecord>();
        }


        #region Property

        /// <summary>
        /// 笔套类型
        /// </summary>
        public ClientDeviceType ClientDeviceType
        {
            get { return _clientDeviceType; }
            set { _clientDeviceType = value; }
        }

        /// <summary>
        /// 笔套编号(基于其笔头)
        /// </summary>
        public int DeviceNo
        {
            get { return _deviceNo; }
        }

        /// <summary>
        /// 蓝牙MAC地址
        /// </summary>
        public string DeviceId
        {
            get { return _deviceId; }
        }

        /// <summary>
        /// 登录用户ID
        /// </summary>
        public string UserId
        {
            get { return _userId; }
        }

        /// <summary>
        /// 登录用户姓名
        /// </summary>
        public string UserName
        {
            get { return _userName; }
        }

        /// <summary>
        /// 学生ID(绑定的登录用户)
        /// </summary>
        public string StudentId
        {
            get { return _userId; }
        }

        /// <summary>
        /// 笔迹颜色
        /// </summary>
        public Color PenColor { get; set; } = Color.Black;

        /// <summary>
        /// 学生作答板
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public BoardAuthor BoardAuthor { get; set; }

        /// <summary>
        /// 解除绑定的用户
        /// </summary>
        public void ClearBindUserInfo()
        {
            _userId = null;
            _userName = null;
        }

        /// <summary>
        /// 作答有效的笔记总数
        /// </summary>
        public int EffectivePointTotal
        {
            get { return _effectivePointTotal; }
            set { _effectivePointTotal = value; }
        }

        /// <summary>
        /// 时间总数(ms)
        /// </summary>
        public long TimeTotal
        {
            get { return _timeTotal; }
            set { _timeTotal = value; }
        }

        /// <summary>
        /// 当前作答开始时间
        /// </summary>
        public long CurrentStartMs
        {
            get { return _currentStartMs; }
            set { _currentStartMs = value; }
        }

        /// <summary>
        /// 当前作答结束时间
        /// </summary>
        public long CurrentEndMs
        {
            get { return _currentEndMs; }
            set { _currentEndMs = value; }
        }

        /// <summary>
        /// 当前作答时长
        /// </summary>
        public int CurrentTotal
        {
            get { return _currentTotal; }
            set { _currentTotal = value; }
        }

        /// <summary>
        /// 笔套设备状态
        /// </summary>
        public ClientDeviceState ClientDeviceState
        {
            get { return _clientDeviceState; }
            set { _clientDeviceState = value; }
        }

        /// <summary>
        /// 笔套设备作答模式
        /// </summary>
        public AuthorMacMode AuthorMacMode
        {
            get { return _authorMacMode; }
            set { _authorMacMode = value; }
        }

        /// <summary>
        /// 设备是否正常工作
        /// </summary>
        public bool IsStatusOk
        {
            get { return _isStatusOk; }
            set { _isStatusOk = value; }
        }

        /// <summary>
        /// 信号强度
        /// </summary>
        public int Rssi
        {
            get { return _rssi; }
            set { _rssi = value; }
        }

        /// <summary>
        /// 是否是在线作答
        /// </summary>
        public bool IsOnlineInAnswer
        {
            get { return _isOnlineInAnswer; }
            set { _isOnlineInAnswer = value; }
        }

        /// <summary>
        /// 剩余数据(在发送数据包给客户端设备时是有拆包情形)
        /// </summary>
        public byte[] ResidualData
        {
            get { return _residualData; }
            set { _residualData = value; }
        }

        /// <summary>
        /// 一个数据包中剩余数量
        /// </summary>
        public int ResidulNum
        {
            get { return _residulNum; }
            set { _residulNum = value; }
        }


        /// <summary>
        /// 接领客户端设备模式
        /// </summary>
        public BrarezaClientDeviceMode BrarezaClientDeviceMode
        {
            get { return _brarezaClientDeviceMode; }
            set { _brarezaClientDeviceMode = value; }
        }

        /// <summary>
        /// 接领部件上题目信息
        /// </summary>
        public BrarezaQuestion BrarezaQuestion
        {
            get { return _brarezaQuestion; }
            set { _brarezaQuestion = value; }
        }

        /// <summary>
        /// 笔记坐标集合
        /// </summary>
        public List<SimpleInkPoint> Points { get; set; }

        /// <summary>
        /// 笔记点数
        /// </summary>
        public int PointCount
        {
            // Points must not be null here; the Points setter accepts null, and replacing the list
            // also leaves SentPointIndex pointing into the old list.
            get { return Points.Count; }
        }

        /// <summary>
        /// 发送笔记点坐标集合索引
        /// </summary>
        public int SentPointIndex
        {
            get { return _sentPointIndex; }
            set { _sentPointIndex = value; }
        }

        /// <summary>
        /// 最后一次发送笔记数据时间(用于时间间隔控制)
        /// </summary>
        public long LastSendPenDataTime
        {
            set
            {
                _lastSendPenDataTime = value;
            }
            get
            {
                return _lastSendPenDataTime;
            }
        }

        /// <summary>
        /// 最后一次接收到客户端设备发送过来的笔记数据的时间(用于间隔时间控制)
        /// </summary>
        public long LastReceivePenDataTime
        {
            set
            {
                _lastReceivePenDataTime = value;
            }
            get
            {
                return _lastReceivePenDataTime;
            }
        }

        /// <summary>
        /// 记录笔尖坐标(是否有新笔开始)
        /// </summary>
        public bool IsStartNote
        {
            get { return _isStartNote; }
            set { _isStartNote = value; }
        }

        /// <summary>
        /// 作答开始时间
        /// </summary>
        public DateTime StartNoteDateTime
        {
            get { return _startNoteDateTime; }
            set { _startNoteDateTime = value; }
        }

        /// <summary>
        /// 作答结束时间
        /// </summary>
        public DateTime EndNoteDateTime
        {
            get { return _endNoteDateTime; }
            set { _endNoteDateTime = value; }
        }

        /// <summary>
        /// 概念结构笔段集合
        /// pointSegments根据pendoClientDevice.ClientDeviceType不为null
        /// </summary>
        public List<PointSegment> PointSegments
        {
            get { return _pointSegments; }
            set { _pointSegments = value; }
        }

        /// <summary>
        /// 客户端笔套作答记录
        /// </summary>
        public List<PointRecord> PointRecords
        {
            get { return _pointRecords; }
            set { _pointRecords = value; }
        }

        #endregion


        #region

        /// <summary>
        /// 添加一批笔记数据
        /// </summary>
        /// <param name="points"></param>
        public void AddDataToDevicebuff(List<SimpleInkPoint> points)
        {
            // A null batch is ignored. Points inside the batch are appended in order, with no null
            // or duplicate check.
            if (points != null)
            {
                foreach (SimpleInkPoint point in points)
                {
                    AddDataToDevicebuff(point);
                }
            }
        }

        /// <summary>
        /// 添加一笔笔记数据
        /// </summary>
        /// <param name="point"></param>
        public void AddDataToDevicebuff(SimpleInkPoint point)
        {
            Points.Add(point);
        }

        /// <summary>
        /// 开始作答
        /// </summary>
        /// <param name="now"></param>
        public void StartNote(DateTime now)
        {
            _isStartNote = true;
            _startNoteDateTime = now;
        }

        /// <summary>
        /// 结束作答
        /// </summary>
        /// <param name="now"></param>
        public void EndNote(DateTime now)
        {
            _isStartNote = false;
            _endNoteDateTime = now;
        }

        /// <summary>
        /// 暂停回答(开始标记笔段)
        /// </summary>
        /// <param name="now"></param>
        /// <returns></returns>
        public PointSegment StartAnswer(DateTime now)
        {
            PointSegment segment = null;

            // 笔套模式且配置文件中配置了使用概念结构(开笔状态时间复合条件下识别为笔段)
            if (ParamHelper.IsEnableTaTao)
            {
                segment = new PointSegment();
                // The segment begins at the next point to arrive. With 120 points buffered,
                // StartPointIndex is 120 and the segment's first point is Points[120].
                segment.StartPointIndex = Points.Count;

                segment.StartTime = now;
                // The first segment has no previous segment, so its gap stays 0. Later segments
                // store the milliseconds since the previous segment's EndTime.
                segment.ElapsedMilliseconds = 0;
                if (_pointSegments.Count > 0)
                    segment.ElapsedMilliseconds = SourceDateTime.DateDiff(SourceDateTime.DateTimeType.MillionSecond, _pointSegments[_pointSegments.Count - 1].EndTime, now);

                _pointSegments.Add(segment);
            }

            // Returns null when the concept-structure setting is off, and nothing is added to
            // PointSegments. Callers must check before passing the result to EndAnswer or
            // StopAnswer.
            return segment;
        }

        /// <summary>
        /// 通常用在语音识别结束后(结束正在进行笔段)
        /// </summary>
        /// <param name="pointSegment">作答对象(笔段)</param>
        /// <param name="now">当前时间</param>
        public void EndAnswer(PointSegment pointSegment, DateTime now)
        {
            // EndPointIndex is exclusive. Points StartPointIndex to EndPointIndex-1 belong to the
            // segment, which matches the loops in IsKeepNote and IsKeepAnswer. Throws if
            // pointSegment is null.
            pointSegment.EndPointIndex = Points.Count;

            pointSegment.EndTime = now;
        }

        /// <summary>
        /// 手动关闭开笔模式(结束正在进行笔段)
        /// </summary>
        /// <param name="pointSegment">作答对象(笔段)</param>
        /// <param name="now">当前时间</param>
        public void StopAnswer(PointSegment pointSegment, DateTime now)
        {
            // Same exclusive end index as EndAnswer. Throws if pointSegment is null.
            pointSegment.EndPointIndex = Points.Count;

            pointSegment.EndTime = now;
        }

        /// <summary>
        /// 当前毫秒时间戳
        /// </summary>
        /// <returns></returns>
        public uint TimestampMilliseconds()
        {
            // Ticks are 100 ns, so dividing by 10000 gives milliseconds since year 1. That is far
            // beyond uint range, so the cast keeps only the low 32 bits and the value wraps about
            // every 49.7 days. Use it only for differences over short spans.
            return (uint)(DateTime.Now.Ticks / 10000);
        }

        /// <summary>
        /// 毫秒计时
        /// </summary>
        /// <returns></returns>
        public int TimestampMilliseconds(DateTime now)
        {
            // StartNoteDateTime is default(DateTime) until StartNote is called, and the result
            // would then overflow int. Also negative if now is earlier than the start.
            TimeSpan subTime = now - StartNoteDateTime;

            // Floor drops partial milliseconds, so 1234.9 ms elapsed gives 1234.
            return (int)Math.Floor(subTime.TotalMilliseconds);
        }

        /// <summary>
        /// 记录题目编号
        /// </summary>
        /// <param name="point"></param>
        public PointRecord AddRecord(DateTime now, Record record)
        {
            PointRecord pointRecord = null;
            if (_pointRecords.Count == 0)
            {
                // The first record has no predecessor, so its gap is 0.
                pointRecord = new PointRecord(_userId, now, record, 0);
            }
            else
            {
                PointRecord lastPointRecord = _pointRecords[_pointRecords.Count - 1];
                // Gap from the previous record's EndTime to now, in milliseconds, cast to int.
                int elapsedMilliseconds = (int)SourceDateTime.DateDiff(SourceDateTime.DateTimeType.MillionSecond, lastPointRecord.EndTime, now);
                pointRecord = new PointRecord(_userId, now, record, elapsedMilliseconds);
                // The previous record is closed at the moment the new one opens, so records form
                // an unbroken timeline of StartTime..EndTime ranges.
                lastPointRecord.EndTime = now;
            }
            _pointRecords.Add(pointRecord);
            return pointRecord;
        }

        /// <summary>
        //写记录
        /// </summary>
        public void WriteRecords(Paper paper, List<SimpleInkPoint> points, int startPointIndex, int endPointIndex, List<PointRecord> pointRecords)
        {
            PointRecord tempPointRecord = null;
            int paperPageIndex = -1;
            // startPointIndex and endPointIndex are not used. Every point in the list is written.
            foreach (SimpleInkPoint simpleInkPoint in points)
            {
                DateTime dt = simpleInkPoint.ServerTimestamp;
                PointRecord pointRecord = null;
                // The first record whose [StartTime, EndTime] contains the point's server
                // timestamp wins; both ends are inclusive. A point outside every range gets a null
                // record.
                for (int i = 0; i < pointRecords.Count; i++)
                {
                    if (dt >= pointRecords[i].StartTime && dt <= pointRecords[i].EndTime)
                    {
                        pointRecord = pointRecords[i];
                        break;
                    }
                }

                // 题目或客户端设备切换时生成Paper的PenInk对象
                if (tempPointRecord != pointRecord)
                {
                    tempPointRecord = pointRecord;
                    paperPageIndex = paper.GetLastPaperPageIndex(simpleInkPoint.ClientId);
                }

                // 写笔记数据
                paper.WritePenInk(simpleInkPoint, paperPageIndex);
            }
        }

#if RECORD_WRITER
        // Left out of the build until the record writer joins: it needs Record(string recordId),
        // Record.AppendInkStroke, RecorderPlayer.GetRecord(), PenDataWriter, RenderEngine and
        // SimpleInkStroke, which the record model (015, 005 RecordDrawing) does not have yet.
        /// <summary>
        //写小记录
        /// </summary>
        public void WriteMiniRecords(RecorderPlayer recplayer, PenDataWriter penDataWriter, List<SimpleInkPoint> points, int startPointIndex, int endPointIndex, List<PointRecord> pointRecords)
        {
            if (recplayer != null)
            {
                IRenderEngine ie = null;
                if (ie == null)
                {
                    ie = new RenderEngine(recplayer);
                    ie.RenderRecord();
                }

                // Uses the live space registered under key "0".
                LiveSpace liveSpace = ie.BlackBoardLiveSpace.GetLiveSpace("0");

                SimpleInkStroke simpleInkStroke = new SimpleInkStroke(300.0);

                // Points with Force > 0 are pen-down and accumulate into the current stroke. A
                // zero-force point ends the stroke. A stroke still open after the last point is
                // not written.
                foreach (SimpleInkPoint p in points)
                {
                    if (p.Force > 0)
                        simpleInkStroke.PointList.Add(p);
                    else if (simpleInkStroke.PointList.Count > 0)
                    {
                        // Strokes of a single point are dropped, but the stroke is still reset
                        // below.
                        if (simpleInkStroke.PointList.Count >= 2)
                        {
                            Record record = new Record(recplayer.GetRecord().RecordId);

                            simpleInkStroke.TimePosition = liveSpace.RecordTimestampMs;

                            // The bounding box is seeded from the first point, then widened to the
                            // min and max X and Y over all points. Points (3,5), (1,7), (4,2) give
                            // left 1, top 2, right 4, bottom 7.
                            simpleInkStroke.LeftXInClient = simpleInkStroke.PointList[0].Point.X;
                            simpleInkStroke.TopYInClient = simpleInkStroke.PointList[0].Point.Y;
                            simpleInkStroke.RightXInClient = simpleInkStroke.PointList[0].Point.X;
                            simpleInkStroke.BottomYInClient = simpleInkStroke.PointList[0].Point.Y;

                            foreach (var item in simpleInkStroke.PointList)
                            {
                                if (item.Point.X < simpleInkStroke.LeftXInClient)
                                    simpleInkStroke.LeftXInClient = item.Point.X;
                                if (item.Point.Y < simpleInkStroke.TopYInClient)
                                    simpleInkStroke.TopYInClient = item.Point.Y;
                                if (item.Point.X > simpleInkStroke.RightXInClient)
                                    simpleInkStroke.RightXInClient = item.Point.X;
                                if (item.Point.Y > simpleInkStroke.BottomYInClient)
                                    simpleInkStroke.BottomYInClient = item.Point.Y;
                            }

                            record.AppendInkStroke(simpleInkStroke);

                            penDataWriter.ParseRecord(record);
                        }

                        // A fresh stroke object is needed because the written record kept a
                        // reference to the previous one.
                        simpleInkStroke = new SimpleInkStroke(300.0);
                    }
                }
            }
        }

#endif

        /// <summary>
        /// 当前作答是否有效
        /// </summary>
        /// <param name="startPointIndex"></param>
        /// <param name="endPointIndex"></param>
        /// <returns></returns>
        public bool IsKeepNote(int startPointIndex, int endPointIndex)
        {
            // Counts points of the segment where thickness jumps by more than 1 from the previous
            // point.
            int bigCount = 0; // 粗笔迹的个数
            decimal temp = 0;
            // endPointIndex is exclusive and must not exceed Points.Count. An empty range returns
            // false.
            for (int i = startPointIndex; i < endPointIndex; i++)
            {
                // Decimal division of (100 + 2·Force) by 100. Force 60 gives 2.2 and Force 0 gives
                // 1. A jump above 1 needs Force to rise by more than 50 between points.
                decimal thicknessInClient = (100 + Points[i].Force * 2) / 100M;
                // The first point seeds the comparison. A thickness of exactly 0 would be treated
                // as no previous point again.
                if (temp == 0)
                    temp = thicknessInClient;
              
                if (thicknessInClient - temp > 1)
                {
                    temp = thicknessInClient;
                    bigCount++;
                }
                else
                    temp = thicknessInClient;
                   
                // Two jumps are enough to keep the note, so the scan stops early.
                if (bigCount >= 2)
                    break;
            }
            return bigCount >= 2;
        }

        /// <summary>
        /// 概念结构笔段作答是否有效
        /// </summary>
        /// <param name="startPointIndex"></param>
        /// <param name="endPointIndex"></param>
        /// <returns></returns>
        public bool IsKeepAnswer(int startPointIndex, int endPointIndex)
        {
            int bigCount = 0; // 粗笔迹的个数
            for (int i = startPointIndex; i < endPointIndex; i++)
            {
                // Same formula as IsKeepNote. A thickness of at least 2.5 means Force of at least
                // 75, for example Force 75 gives (100+150)/100 = 2.5.
                decimal thicknessInClient = (100 + Points[i].Force * 2) / 100M;
                if (thicknessInClient >= 2.5M)
                    bigCount++;
                // Two thick points anywhere in the range, not necessarily adjacent, keep the
                // answer.
                if (bigCount >= 2)
                    break;
            }
            return bigCount >= 2;
        }

        /// <summary>
        ///  是否可以向笔上发送笔迹
        /// </summary>
        /// <param name="elapsedMs"></param>
        /// <returns></returns>
        public bool IsCanSendPenData(int elapsedMs)
        {
            return true;
        }

        /// <summary>
        /// 清空当前笔记对象
        /// </summary>
        public void ClearPoints()
        {
            Points.Clear();
            // The send index is reset with the buffer so it never points past the new, empty list.
            _sentPointIndex = 0;
        }

        /// <summary>
        /// 清空当前笔记记录
        /// </summary>
        public void ClearPointRecords()
        {
            _pointRecords.Clear();
        }

        /// <summary>
        /// 清空当前笔记概念结构对象
        /// </summary>
        public void ClearPointSegments()
        {
            _pointSegments.Clear();
        }

        /// <summary>
        /// 获得最后一笔笔迹
        /// </summary>
        /// <returns></returns>
        public PointSegment GetLastPointSegment()
        {
            // Throws ArgumentOutOfRangeException when no segment exists. StartAnswer adds none
            // while the concept-structure setting is off.
            return _pointSegments[_pointSegments.Count - 1];
        }
        #endregion

        #region Override

        public override bool Equals(object obj)
        {
            PendoClientDevice other = obj as PendoClientDevice;
            // Equality is by MAC address only, and it is case-sensitive. Throws if this device's
            // _deviceId is null.
            return other == null ? false : _deviceId.Equals(other.DeviceId);
        }

        public override int GetHashCode()
        {
            // Hash uses the same key as Equals, so devices can be used as dictionary keys or set
            // members by MAC.
            return _deviceId == null ? 0 : _deviceId.GetHashCode();
        }

        #endregion
    }
}
