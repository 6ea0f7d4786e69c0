/*
 * Holds one item's drawing and playback data as public fields with no logic: record type,
 * coordinates, size, colours, text, ordering, timing, and device and client details.
 */
using System;
using System.Drawing;

namespace RecordDrawing
{
    public class SPRecord
    {
        public RecordType tp;
        public float sx, sy, ex, ey;
        public Color color;
        public string name;
        public float height;
        public float width;
        public int zindex;
        public float rotate;
        public int pid;
        public long time;
        public String id;
        public int all;
        public Color fontColor;
        public int fontSize;
        public String tid;
        public string text;
        public float ox, oy, oheight, owidth;
        public string md5UserId;//用户id加密后
        public string deviceId;//设备id
        public string resolution;//画板分辨率
        public string deviceType;//设备类型
        public string osVersion; //操作系统版本
        public string clientVersion;//客户端版本
        public DateTime createTime;//创建用户的时间，跟第一条pagerecord的时间一致
        public int pointCount;//当前点的所有点数
        public long videoPauseTime;//视频暂停的时间长度
        public long videoStopTime; //视频停止播放的时间戳
        public long videoDurationTime;//视频的时长

        public int count;
        public int insertCount;
        /// <summary>
        /// The base call targets object, so every field keeps its default: zero, null, Color.Empty
        /// or DateTime.MinValue, until the caller sets it.
        /// </summary>
        public SPRecord() : base()
        {
        }
    }
}
