/*
 * Holds the metadata of one recorded lesson, together with per-kind event tallies. The metadata
 * covers file names, device details, board size, and the drawing and audio lengths.
 * RecordResolver.ParseRecords creates the instance from the "video.pririra" JSON text. After
 * walking the event log, it writes its tallies into the count properties, replacing whatever the
 * metadata supplied. Duration combines the two length properties, and the two static helpers turn
 * loosely typed values into integers. Apart from Version, Duration and Slide, every property is a
 * plain get/set wrapper over its private field.
 */
using LitJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace RecordDrawing
{
	/// <summary>
	/// Metadata read from "video.pririra", plus event counts that RecordResolver fills in after
	/// parsing the log.
	/// </summary>
	public class PririraFile
	{
		PririraFileType _pririraFileType;
		PririraAppType _pririraAppType;
		string _LocusFileName;
		string _AudioFileName;
		long _VideoStopTime;
		long _VideoDurationTime;
		//MD5加密过的用户ID
		string _Md5UserId;
		//设备ID
		string _DeviceId;
		//设备分辨率
		string _Resolution;
		//设备类型
		string _DeviceType;
		//操作系统版本
		string _OsVersion;
		string _ClientVersion;
		//TSHO文件数据结构版本
		int _Version;
		//创建时间
		DateTime _CreateTime;
		//白板宽度
		int _Width;
		//白板高度
		int _Height;
		//白板绘制总时长
		long _LocusDuration;
		//音频的总时长
		long _AduioDuration;

		//记录条数
		int _RecordCount;
		//形状记录条数
		int _ShapeCount;
		//样式记录条数
		int _StyleCount;
		//撤销记录条数
		int _UndoCount;
		//重做记录条数
		int _RedoCount;
		//清除全部记录条条数
		int _ClearAllCount;
		//清除形状记录条数
		int _ClearShapeCount;
		//插入图片记录条数
		int _InsertImageCount;
		//替换图片记录条数
		int _UpdateImageCount;
		//切换白板次数
		int _SwitchCount;
		//白板数量
		int _MaxBorardNumber;
		//使用橡皮擦的次数
		int _EraserCount;
		//使用箭头的次数
		int _ArrowCount;
		//更改背景的次数
		int _BackgroundCount;
		//删除指定图片的记录条数
		int _DeleteImageCount;
		//插入文本的次数
		int _InsertTextCount;
		//修改文本的次数
		int _UpdateTextCount;
		//删除文本的次数
		int _DeleteTextCount;
		//白板页面的条目(每页一个XmlData)
		Slide _Slide = new Slide();

		public PririraFileType PririraFileType {
			get {
				return _pririraFileType;
			}
			set {
				_pririraFileType = value;
			}
		}

		public PririraAppType PririraAppType {
			get {
				return _pririraAppType;
			}
			set {
				_pririraAppType = value;
			}
		}

		public string LocusFileName {
			get {
				return _LocusFileName;
			}
			set {
				_LocusFileName = value;
			}
		}

		public string AudioFileName {
			get {
				return _AudioFileName;
			}
			set {
				_AudioFileName = value;
			}
		}

		public long VideoStopTime {
			get {
				return _VideoStopTime;
			}
			set {
				_VideoStopTime = value;
			}
		}

		public long VideoDurationTime {
			get {
				return _VideoDurationTime;
			}
			set {
				_VideoDurationTime = value;
			}
		}

		public string Md5UserId {
			get {
				return _Md5UserId;
			}
			set {
				_Md5UserId = value;
			}
		}

		public string DeviceId {
			get {
				return _DeviceId;
			}
			set {
				_DeviceId = value;
			}
		}

		public string Resolution {
			get {
				return _Resolution;
			}
			set {
				_Resolution = value;
			}
		}

		public string DeviceType {
			get {
				return _DeviceType;
			}
			set {
				_DeviceType = value;
			}
		}

		public string OsVersion {
			get {
				return _OsVersion;
			}
			set {
				_OsVersion = value;
			}
		}

		public string ClientVersion {
			get {
				return _ClientVersion;
			}
			set {
				_ClientVersion = value;
			}
		}

		public int Version {
			get {
				return 1;
			}
		}

		public DateTime CreateTime {
			get {
				return _CreateTime;
			}
			set {
				_CreateTime = value;
			}
		}

		public int Width {
			get {
				return _Width;
			}
			set {
				_Width = value;
			}
		}

		public int Height {
			get {
				return _Height;
			}
			set {
				_Height = value;
			}
		}

		/// <summary>
		/// Length of the whole lesson, taken as the larger of the drawing length and the audio
		/// length, so it covers whichever track runs longer.
		/// </summary>
		public long Duration {
			get {
				// Example: LocusDuration 5000 and AudioDuration 7200 give 7200. When both are
				// equal, the comparison is false and AudioDuration is returned, which is the same
				// number.
				return LocusDuration > AudioDuration ? LocusDuration : AudioDuration;
			}
		}

		public long LocusDuration {
			get {
				return _LocusDuration;
			}
			set {
				_LocusDuration = value;
			}
		}

		public long AudioDuration {
			get {
				return _AduioDuration;
			}
			set {
				_AduioDuration = value;
			}
		}

		/// <summary>
		/// Written by RecordResolver.ParseRecords from its local tally after the log loop. Like the
		/// other count properties, it keeps its deserialized or default value until a log has been
		/// parsed.
		/// </summary>
		public int RecordCount {
			get {
				return _RecordCount;
			}
			set {
				_RecordCount = value;
			}
		}

		public int ShapeCount {
			get {
				return _ShapeCount;
			}
			set {
				_ShapeCount = value;
			}
		}

		public int StyleCount {
			get {
				return _StyleCount;
			}
			set {
				_StyleCount = value;
			}
		}

		public int UndoCount {
			get {
				return _UndoCount;
			}
			set {
				_UndoCount = value;
			}
		}

		public int RedoCount {
			get {
				return _RedoCount;
			}
			set {
				_RedoCount = value;
			}
		}

		public int ClearAllCount {
			get {
				return _ClearAllCount;
			}
			set {
				_ClearAllCount = value;
			}
		}

		public int ClearShapeCount {
			get {
				return _ClearShapeCount;
			}
			set {
				_ClearShapeCount = value;
			}
		}

		public int InsertImageCount {
			get {
				return _InsertImageCount;
			}
			set {
				_InsertImageCount = value;
			}
		}

		public int UpdateImageCount {
			get {
				return _UpdateImageCount;
			}
			set {
				_UpdateImageCount = value;
			}
		}

		public int SwitchCount {
			get {
				return _SwitchCount;
			}
			set {
				_SwitchCount = value;
			}
		}

		public int MaxBorardNumber {
			get {
				return _MaxBorardNumber;
			}
			set {
				_MaxBorardNumber = value;
			}
		}

		public int EraserCount {
			get {
				return _EraserCount;
			}
			set {
				_EraserCount = value;
			}
		}

		public int ArrowCount {
			get {
				return _ArrowCount;
			}
			set {
				_ArrowCount = value;
			}
		}

		public int BackgroundCount {
			get {
				return _BackgroundCount;
			}
			set {
				_BackgroundCount = value;
			}
		}

		public int DeleteImageCount {
			get {
				return _DeleteImageCount;
			}
			set {
				_DeleteImageCount = value;
			}
		}

		public int InsertTextCount {
			get {
				return _InsertTextCount;
			}
			set {
				_InsertTextCount = value;
			}
		}

		public int UpdateTextCount {
			get {
				return _UpdateTextCount;
			}
			set {
				_UpdateTextCount = value;
			}
		}

		public int DeleteTextCount {
			get {
				return _DeleteTextCount;
			}
			set {
				_DeleteTextCount = value;
			}
		}

		/// <summary>
		/// Created together with the object and exposed without a setter, so callers work on this
		/// one instance instead of replacing it.
		/// </summary>
		public Slide Slide {
			get {
				return _Slide;
			}
		}

		/// <summary>
		/// Returns defValue when the text form of strValue does not parse as a decimal. A null
		/// strValue throws. Values are rounded to the nearest even number, so 2.5 gives 2.
		/// </summary>
		public static int StrToInt (object strValue, int defValue)
		{
			// Starts from the fallback, so any text that decimal.TryParse rejects, such as "abc",
			// returns defValue unchanged.
			int value = defValue;
			// The ToString text is checked first, so the conversion below only runs on values that
			// already parse as a decimal under the current culture.
			if (IsNumber (strValue.ToString ())) {
				// Convert.ToDecimal converts the original object again. A numeric text outside the
				// Int32 range, such as "3000000000", passes IsNumber but makes Convert.ToInt32
				// throw OverflowException.
				value = Convert.ToInt32 (Convert.ToDecimal (strValue));
			}
			return value;
		}
        

		/// <summary>
		/// Wraps decimal.TryParse with its default number style and the current culture. Signs,
		/// surrounding whitespace, group separators and a decimal point are accepted, but exponent
		/// forms such as "1e3" are not. A null string returns false instead of throwing.
		/// </summary>
		public static bool IsNumber (string strNumber)
		{
			decimal ret;
			// The parsed value is discarded; only the success flag is returned.
			return decimal.TryParse (strNumber, out ret);
		}
	}
}
