/*
 * Holds the state of an AP pen-answering session: the attached AP hardware, the client pen devices
 * (indexed by id and grouped by author mode), per-mode pen-data send throttling, note and answer
 * flags, and the exams. Initialize resets the flags and creates ExamIdMapping, which NewExam
 * writes into. Incoming answer JSON goes through SaveData, which by configuration saves either a
 * client-uploaded page (JSON plus an optional PNG under SaveDataPath) or the strokes of external
 * devices as pages of the current exam's document. Pen events and colour changes are passed on to
 * the answer-ink and video-window singletons.
 */
using Entity.Bean;
using TelleNia.XBjData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Parameters;
using ParametersConstant;
using RecordDrawing.Manager;
using RenleVia.Bean;
using RenleVia.DataBean;
using RenleVia.Brareza;
using RenleVia.Ixnetec.PendoApV2;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TbSchoolBase.Manager;
using RenleVia.Wacom.PendoBtap;
using RenleVia.Common;
using BlackBoardControl.Model;
using System.IO;

namespace RenleVia.Ixnetec.PendoBtap {

	public class PendoAp {
		private string _mCode;
		private string _deviceId;
		private string _deviceType;
		private string _osVersion;
		private string _pririraVersion;
		private Size _exportImageSize;
		private ApDeviceType _lastApDeviceType;
		private Dictionary<string, PendoApDevice> _pendoApDevices;
		private BrarezaApDevice _brarezaApDevice;
		private PendoApV2Device _pendoApV2Device;
		private Dictionary<string, string> _clientDeviceIdApSerialPortNameMapping;
		private bool _isAllClientDeviceRealTimeMode;
		private string _subjectCode;
		private string _classId;
		private string _teacherUserId;
		private string _noteId;
		private List<PendoClientDevice> _clientDevices;
		private Dictionary<string, PendoClientDevice> _clientDeviceIdMapping;
		private Dictionary<AuthorMacMode, Dictionary<string, PendoClientDevice>> _clientDeviceModeMapping;
		private Dictionary<AuthorMacMode, long> _clientDeviceModeLastSendPenDataTimeMapping;
		private Dictionary<string, BrarezaDeviceSwitchModeInfo> _brareZaWaitConfirmSwitchModeMapping;
		private Dictionary<string, BrarezaDeviceSwitchModeInfo> _brareZaWaitSwitchModeMapping;
		private bool _isBindMacAddr;
		private bool _isStartNote;
		private DateTime _startNoteTime;
		private bool _isStartNoteResult;
		private bool _isStartAnswer;
		private bool _isEndAnswer;
		private DateTime _startAnswerTime;
		private IDictionary<string, ExamSubjective> _examIdMapping;
		private ExamSubjective _currentExam;

		/// <summary>
		/// Registers the three built-in devices DEV_A, DEV_B and DEV_C in the id mapping only, not
		/// in ClientDevices. It also gives every mode from 0 up to END an empty device group and a
		/// last-send time of 0, so IsCanSendPenData can index any of those modes, and its first
		/// send per mode is never throttled.
		/// </summary>
		public PendoAp() {
			ExportImageSize = new Size(1024, 768);
			LastApDeviceType = ApDeviceType.PendoBT20;
			PendoApDevices = new Dictionary<string, PendoApDevice>();
			ClientDeviceIdApSerialPortNameMapping = new Dictionary<string, string>();
			IsAllClientDeviceRealTimeMode = true;
			ClientDevices = new List<PendoClientDevice>();
			ClientDeviceIdMapping = new Dictionary<string, PendoClientDevice>();
			ClientDeviceIdMapping[ClientDevice.DEV_A.DeviceId] = ClientDevice.DEV_A;
			ClientDeviceIdMapping[ClientDevice.DEV_B.DeviceId] = ClientDevice.DEV_B;
			ClientDeviceIdMapping[ClientDevice.DEV_C.DeviceId] = ClientDevice.DEV_C;

			ClientDeviceModeMapping = new Dictionary<AuthorMacMode, Dictionary<string, PendoClientDevice>>();

			for ( int i = 0, length = (int)AuthorMacMode.END; i < length; ++i ) {
				ClientDeviceModeMapping[(AuthorMacMode)i] = new Dictionary<string, PendoClientDevice>();
			}

			ClientDeviceModeLastSendPenDataTimeMapping = new Dictionary<AuthorMacMode, long>();

			for ( int i = 0, length = (int)AuthorMacMode.END; i < length; ++i ) {
				ClientDeviceModeLastSendPenDataTimeMapping[(AuthorMacMode)i] = 0;
			}

			BrareZaWaitConfirmSwitchModeMapping = new Dictionary<string, BrarezaDeviceSwitchModeInfo>();
			BrareZaWaitSwitchModeMapping = new Dictionary<string, BrarezaDeviceSwitchModeInfo>();
		}

		/// <summary>
		/// Used as the page size when SaveExternDeviceData creates an exam document.
		/// </summary>
		public Size ExportImageSize { get => _exportImageSize; set => _exportImageSize = value; }

		public ApDeviceType LastApDeviceType { get => _lastApDeviceType; set => _lastApDeviceType = value; }

		/// <summary>
		/// Bt 或 WiFi
		/// </summary>
		public Dictionary<string, PendoApDevice> PendoApDevices { get => _pendoApDevices; set => _pendoApDevices = value; }

		public BrarezaApDevice BrarezaApDevice { get => _brarezaApDevice; set => _brarezaApDevice = value; }

		public PendoApV2Device PendoApV2Device { get => _pendoApV2Device; set => _pendoApV2Device = value; }

		/// <summary>
		/// 握手设置的映射
		/// </summary>
		public Dictionary<string, string> ClientDeviceIdApSerialPortNameMapping { get => _clientDeviceIdApSerialPortNameMapping; set => _clientDeviceIdApSerialPortNameMapping = value; }
		public bool IsAllClientDeviceRealTimeMode { get => _isAllClientDeviceRealTimeMode; set => _isAllClientDeviceRealTimeMode = value; }

		public string SubjectCode { get => _subjectCode; set => _subjectCode = value; }

		public string ClassId { get => _classId; set => _classId = value; }
		public string TeacherUserId { get => _teacherUserId; set => _teacherUserId = value; }
		public string NoteId { get => _noteId; set => _noteId = value; }
		public List<PendoClientDevice> ClientDevices { get => _clientDevices; set => _clientDevices = value; }
		public Dictionary<string, PendoClientDevice> ClientDeviceIdMapping { get => _clientDeviceIdMapping; set => _clientDeviceIdMapping = value; }

		/// <summary>
		/// 作答数据(报文与页面图片)的保存目录
		/// </summary>
		public string SaveDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "WeiKe", "ApUploadNote");

		public Dictionary<AuthorMacMode, Dictionary<string, PendoClientDevice>> ClientDeviceModeMapping { get => _clientDeviceModeMapping; set => _clientDeviceModeMapping = value; }

		public Dictionary<AuthorMacMode, long> ClientDeviceModeLastSendPenDataTimeMapping { get => _clientDeviceModeLastSendPenDataTimeMapping; set => _clientDeviceModeLastSendPenDataTimeMapping = value; }

		public Dictionary<string, BrarezaDeviceSwitchModeInfo> BrareZaWaitConfirmSwitchModeMapping { get => _brareZaWaitConfirmSwitchModeMapping; set => _brareZaWaitConfirmSwitchModeMapping = value; }

		public Dictionary<string, BrarezaDeviceSwitchModeInfo> BrareZaWaitSwitchModeMapping { get => _brareZaWaitSwitchModeMapping; set => _brareZaWaitSwitchModeMapping = value; }

		/// <summary>
		/// Returns null when the id is unknown. A null id makes Dictionary.ContainsKey throw.
		/// </summary>
		public PendoClientDevice FindClientDeviceByDeviceId(string deviceId) {
			PendoClientDevice clientDevice = null;

			if ( ClientDeviceIdMapping.ContainsKey(deviceId) ) {
				clientDevice = ClientDeviceIdMapping[deviceId];
			}

			return clientDevice;
		}

		/// <summary>
		/// Returns the serial port name recorded at handshake for the device, or null if there is
		/// none.
		/// </summary>
		public string FindApSerialPortNameDeviceId(string deviceId) {
			string clientDevice = ClientDeviceIdApSerialPortNameMapping.ContainsKey(deviceId) ? ClientDeviceIdApSerialPortNameMapping[deviceId] : null;

			return clientDevice;
		}

		/// <summary>
		/// 是否已经绑定过标签
		/// </summary>
		public bool IsBindMacAddr { get => _isBindMacAddr; set => _isBindMacAddr = value; }

		/// <summary>
		/// 开始做题
		/// </summary>
		public bool IsStartNote { get => _isStartNote; set => _isStartNote = value; }
		public DateTime StartNoteTime { get => _startNoteTime; set => _startNoteTime = value; }
		public bool IsStartNoteResult { get => _isStartNoteResult; set => _isStartNoteResult = value; }
		/// <summary>
		/// 开始答题
		/// </summary>
		public bool IsStartAnswer { get => _isStartAnswer; set => _isStartAnswer = value; }
		public bool IsEndAnswer { get => _isEndAnswer; set => _isEndAnswer = value; }
		public DateTime StartAnswerTime { get => _startAnswerTime; set => _startAnswerTime = value; }
		public IDictionary<string, ExamSubjective> ExamIdMapping { get => _examIdMapping; set => _examIdMapping = value; }
		public ExamSubjective CurrentExam { get => _currentExam; set => _currentExam = value; }

		/// <summary>
		/// Builds an exam with one ExamStudent per template, skipping templates that have no
		/// students. For example, template A with 3 students and template B with 0 give one
		/// ExamStudent and one encrypted entry. ToList runs the Select at once, so every Context is
		/// set to examPaperId before that student is encoded.
		/// </summary>
		public ExamSubjective NewExam(string examId, List<ExamTemplate> examTemplates, string examPaperId) {
			ExamSubjective exam = new ExamSubjective();
			exam.ExamId = examId;
			exam.ExamStudents = new List<ExamStudent>();

			foreach ( ExamTemplate examTemplate in examTemplates ) {
				List<string> studentIds = examTemplate.Students.Select(student => student.StudentId).ToList();

				if ( studentIds.Count > 0 ) {
					exam.ExamStudents.Add(new ExamStudent(examTemplate.TemplateId, examId, studentIds));
				}
			}

			exam.ExamStatuses = null;
			exam.ExamEncrypts = exam.ExamStudents.Select(examStudent => {
				examStudent.Context = examPaperId;
				return ExamEncrypt.EncodeEncrypt(examStudent);
			}).ToList();

			// ExamIdMapping starts null until Initialize creates it or a caller sets it, so one of
			// those must happen before this line. An existing exam with the same id is replaced.
			ExamIdMapping[examId] = exam;

			CurrentExam = exam;
			return CurrentExam;
		}

		/// <summary>
		/// Hands the exam's students and statuses to EndNoteResult. Unlike StopAnswer, it leaves
		/// the session flags unchanged. A null exam does nothing.
		/// </summary>
		public void EndAnswer(ExamSubjective exam) {
			if ( exam == null ) {
				return;
			}

			List<ExamStudent> examStudents = exam.ExamStudents;
			List<ExamStatus> examStatuses = exam.ExamStatuses;

			exam.EndNoteResult(examStudents, examStatuses);
		}

		/// <summary>
		/// After updating the exam's statuses, it clears all the start flags and sets IsEndAnswer,
		/// so the session reads as ended.
		/// </summary>
		public void StopAnswer(ExamSubjective exam) {
			if ( exam == null ) {
				return;
			}

			List<ExamStudent> examStudents = exam.ExamStudents;
			List<ExamStatus> examStatuses = exam.ExamStatuses;

			exam.StopNoteStatus(examStudents, examStatuses);

			IsStartNote = false;
			IsStartNoteResult = false;
			IsStartAnswer = false;
			IsEndAnswer = true;
		}

		/// <summary>
		/// A configuration value of exactly 1 keeps page images, and any other value saves without
		/// them.
		/// </summary>
		public SaveDataResult SaveData(SaveDataType saveDataType, JToken data, ExamSubjective currentExam, List<PendoClientDevice> clientDevices) {
			if ( ConfigManager.Instance.AppConfig.IsSaveImageDataToZip == 1 ) {
				return SaveDataWithImage(saveDataType, data, currentExam, clientDevices);
			} else {
				return SaveDataWithoutImage(saveDataType, data, currentExam, clientDevices);
			}
		}

		/// <summary>
		/// For the CLIENT source, it reads note, device and page from Data.receiver and blanks
		/// pen_data, so the saved JSON carries the image but no strokes. Any other source besides
		/// EXTERN_DEVICE leaves the result null. Every exception becomes an error result instead of
		/// propagating.
		/// </summary>
		public SaveDataResult SaveDataWithImage(SaveDataType saveDataType, JToken data, ExamSubjective currentExam, List<PendoClientDevice> clientDevices) {
			try {
				SaveDataResult saveDataResult = null;

				if ( GlobalConfig.Instance.DevApSaveDataSource == DevApSaveDataSource.CLIENT ) {

					string noteId = (string)data["Data"]["receiver"]["note_id"];
					string studentId = (string)data["Data"]["receiver"]["device_id"];
					int pageNo = (int)data["Data"]["receiver"]["note_page"];
					data["Data"]["receiver"]["pen_data"] = "";
					string jsonData = JsonConvert.SerializeObject(data);

					Image image;
					string imageJsonData = data["Data"]["receiver"]["image_data"].ToString();

					// image_data is either a JSON object holding base64 "data" and a "bytes" list,
					// or plain base64 JPEG text. An empty string makes the index throw, which the
					// outer catch reports.
					if ( imageJsonData[0] == '{' ) {
						JObject imageJsonObj = JsonConvert.DeserializeObject<JObject>(imageJsonData);

						string imageData = (string)imageJsonObj["data"];
						string imageBytes = (string)imageJsonObj["bytes"];
						// The "bytes" text is reduced to a comma list; for example, "[1200, 34]"
						// becomes "1200,34", and its first number, 1200, is the length of the
						// compressed image at the start of the decoded data.
						imageBytes = imageBytes.Replace("[", "").Replace("]", "").Replace(" ", "");
						string[] imageLens = imageBytes.Split(',');

						byte[] imageBytesData = Convert.FromBase64String(imageData);
						int zipImageLength = int.Parse(imageLens[0]);

						// The length must fit inside the decoded buffer, or the copy below would
						// fail. A length of 0 passes here and then fails to decode.
						if ( zipImageLength < 0 || zipImageLength > imageBytesData.Length ) {
							throw new ArgumentOutOfRangeException("bytes");
						}

						byte[] zipImageBytesData = new byte[zipImageLength];

						Buffer.BlockCopy(imageBytesData, 0, zipImageBytesData, 0, zipImageBytesData.Length);

						try {
							// The compressed prefix is read as an image through
							// DeflateMemoryStream and re-encoded as base64 PNG for saving. If this
							// fails, the exception and the raw bytes are logged and an error
							// result is returned.
							image = Image.FromStream(new DeflateMemoryStream(zipImageBytesData));
							saveDataResult = SaveClientBoardAuthorData(saveDataType, noteId, studentId, new ClientBoardAuthorDataTag(noteId, studentId, pageNo, jsonData, ImageHelper.Instance.GetBase64PNG(image)), currentExam);
						} catch ( Exception ex ) {
							LogUtils.WriteError(ex);
							LogUtils.WriteError(zipImageBytesData);

							saveDataResult = new SaveDataResult();
							saveDataResult.IsError = true;
							saveDataResult.MessageId = BoardAuthorMessageId.ERROR;
							saveDataResult.MessageText = ex.ToString();
							return saveDataResult;
						}

					} else {
						image = ImageHelper.Instance.GetImageFromBase64StringJpg(imageJsonData);
						saveDataResult = SaveClientBoardAuthorData(saveDataType, noteId, studentId, new ClientBoardAuthorDataTag(noteId, studentId, pageNo, jsonData, ImageHelper.Instance.GetBase64PNG(image)), currentExam);
					}
				} else if ( GlobalConfig.Instance.DevApSaveDataSource == DevApSaveDataSource.EXTERN_DEVICE ) {

					// Uses the first device, or DevApEmptyClientDevice.DEV when the list is empty.
					// A null list throws and is reported by the outer catch.
					PendoClientDevice clientDevice;

					if ( !clientDevices.Any() ) {
						clientDevice = DevApEmptyClientDevice.DEV;
					} else {
						clientDevice = clientDevices.First();
					}
					if ( clientDevice != null ) {
						saveDataResult = SaveExternDeviceData(saveDataType, clientDevice.DeviceId, clientDevices, clientDevice, currentExam, clientDevice.StudentId);
					}
				}

				return saveDataResult;
			} catch ( Exception ex ) {
				LogUtils.WriteError(ex);
				SaveDataResult saveDataResult = new SaveDataResult();
				saveDataResult.IsError = true;
				saveDataResult.MessageId = BoardAuthorMessageId.ERROR;
				saveDataResult.MessageText = ex.ToString();
				return saveDataResult;
			}
		}

		/// <summary>
		/// Works like SaveDataWithImage, but blanks image_data instead of pen_data, so the saved
		/// JSON keeps the strokes and no PNG is written.
		/// </summary>
		public SaveDataResult SaveDataWithoutImage(SaveDataType saveDataType, JToken data, ExamSubjective currentExam, List<PendoClientDevice> clientDevices) {
			try {
				SaveDataResult saveDataResult = null;

				if ( GlobalConfig.Instance.DevApSaveDataSource == DevApSaveDataSource.CLIENT ) {

					string noteId = (string)data["Data"]["receiver"]["note_id"];
					string studentId = (string)data["Data"]["receiver"]["device_id"];
					int pageNo = (int)data["Data"]["receiver"]["note_page"];

					data["Data"]["receiver"]["image_data"] = "";
					string jsonData = JsonConvert.SerializeObject(data);
					saveDataResult = SaveClientBoardAuthorData(saveDataType, noteId, studentId, new ClientBoardAuthorDataTag(noteId, studentId, pageNo, jsonData), currentExam);

				} else if ( GlobalConfig.Instance.DevApSaveDataSource == DevApSaveDataSource.EXTERN_DEVICE ) {
					PendoClientDevice clientDevice;

					if ( !clientDevices.Any() ) {
						clientDevice = DevApEmptyClientDevice.DEV;
					} else {
						clientDevice = clientDevices.First();
					}
					if ( clientDevice != null ) {
						saveDataResult = SaveExternDeviceData(saveDataType, clientDevice.DeviceId, clientDevices, clientDevice, currentExam, clientDevice.StudentId);
					}
				}

				return saveDataResult;
			} catch ( Exception ex ) {
				LogUtils.WriteError(ex);
				SaveDataResult saveDataResult = new SaveDataResult();
				saveDataResult.IsError = true;
				saveDataResult.MessageId = BoardAuthorMessageId.ERROR;
				saveDataResult.MessageText = ex.ToString();
				return saveDataResult;
			}
		}


		/// <summary>
		/// 保存客户端上传的作答板: 报文(JSON)及页面图片(PNG)写入保存目录
		/// </summary>
		private SaveDataResult SaveClientBoardAuthorData(SaveDataType saveDataType, string noteId, string studentId, ClientBoardAuthorDataTag tag, ExamSubjective currentExam) {
			// CreateDirectory does nothing if the folder exists. Files are named
			// note_student_page: noteId "n1", studentId "s7" and page 2 give n1_s7_2.json and
			// n1_s7_2.png, and a later save for the same triple overwrites them.
			Directory.CreateDirectory(SaveDataPath);
			string fileName = Path.Combine(SaveDataPath, noteId + "_" + studentId + "_" + tag.PageNo);
			File.WriteAllText(fileName + ".json", tag.JsonData);

			SaveDataResult saveDataResult = new SaveDataResult();
			saveDataResult.MacImageWithBgSrcs = new Dictionary<string, List<string>>();
			// The PNG path is recorded under the student id only when an image was supplied.
			if ( !string.IsNullOrEmpty(tag.ImageBase64Png) ) {
				File.WriteAllBytes(fileName + ".png", Convert.FromBase64String(tag.ImageBase64Png));
				saveDataResult.MacImageWithBgSrcs[studentId] = new List<string> { fileName + ".png" };
			}
			saveDataResult.Tag = tag;
			saveDataResult.Status = SaveDataStatus.Suc_OK_AndMergeSuc;
			return saveDataResult;
		}

		/// <summary>
		/// 保存外接设备(笔套)的作答: 每个有笔迹的设备在试卷文档中得到一页, 写入其笔迹, 作为该设备的作答;
		/// 有笔段(概念结构)的设备, 笔段中没有有效作答(粗笔迹)时不保存
		/// </summary>
		private SaveDataResult SaveExternDeviceData(SaveDataType saveDataType, string deviceId, List<PendoClientDevice> clientDevices, PendoClientDevice clientDevice, ExamSubjective currentExam, string studentId) {
			SaveDataResult saveDataResult = new SaveDataResult();
			// Without an exam there is nowhere to put pages, so this returns an error result. The
			// document, sized by ExportImageSize, and the answer map are created on first use.
			if ( currentExam == null ) {
				saveDataResult.IsError = true;
				saveDataResult.MessageId = BoardAuthorMessageId.ERROR;
				saveDataResult.MessageText = "no exam";
				return saveDataResult;
			}
			if ( currentExam.Document == null ) {
				currentExam.Document = BlackBoardControl.Model.Document.CreateDocument(ExportImageSize);
			}
			if ( currentExam.Answers == null ) {
				currentExam.Answers = new Dictionary<string, AnswerInfo>();
			}

			saveDataResult.MacImageWithBgSrcs = new Dictionary<string, List<string>>();
			foreach ( PendoClientDevice device in clientDevices ) {
				PointSegment segment = null;
				// && binds tighter than ||: a device is skipped if it has no points, or if it has
				// a segment and IsKeepAnswer rejects that segment. Skipped devices keep their
				// points for a later save.
				if ( device.PointCount == 0 || currentExam.PointSegments != null && currentExam.PointSegments.TryGetValue(device.DeviceId, out segment)
					&& !device.IsKeepAnswer(segment.StartPointIndex, segment.EndPointIndex) ) {
					continue;
				}
				// Each kept device gets its own new page holding all its points. Its answer is
				// stored under DeviceId, replacing any earlier answer for that device.
				Paper paper = (Paper)currentExam.Document.NewPaper();
				device.WriteRecords(paper, device.Points, 0, device.PointCount, device.PointRecords);

				AnswerInfo answer = new AnswerInfo();
				answer.ObjectId = device.StudentId;
				answer.Papers = new List<IPaper> { paper };
				answer.EndPaperIds.Add(paper.Id);
				currentExam.Answers[device.DeviceId] = answer;
				// Points are cleared after writing, so the next save does not write the same
				// strokes again.
				device.ClearPoints();
			}
			// Reports success even when every device was skipped.
			saveDataResult.Status = SaveDataStatus.Suc_OK_AndMergeSuc;
			return saveDataResult;
		}

		/// <summary>
		/// A student counts as called unless its type is exactly "0"; a missing type also counts as
		/// called. If a student id repeats, the last entry wins.
		/// </summary>
		public Dictionary<string, bool> GetStudentsCallInfo(JToken data) {
			JArray students = data["Data"]["student_list"] as JArray;
			Dictionary<string, bool> studentsCallInfo = new Dictionary<string, bool>();

			if ( students != null ) {
				foreach ( JToken student in students ) {
					string studentId = (string)student["student_id"];
					bool isCall = (string)student["type"] != "0";

					studentsCallInfo[studentId] = isCall;
				}
			}

			return studentsCallInfo;
		}

		/// <summary>
		/// Uses the same "not 0" rule but counts entries, so a repeated student id is counted each
		/// time; this can differ from the number of keys GetStudentsCallInfo returns.
		/// </summary>
		public int GetStudentsCallCount(JToken data) {
			JArray students = data["Data"]["student_list"] as JArray;
			int studentsCallCount = 0;

			if ( students != null ) {
				foreach ( JToken student in students ) {
					bool isCall = (string)student["type"] != "0";

					if ( isCall ) {
						studentsCallCount++;
					}
				}
			}

			return studentsCallCount;
		}

		public List<ExamTemplate> GeExamTemplates(JToken data) {

			// A missing template_list gives an empty result, but a value that is not an array
			// makes the cast throw.
			JArray templates = (JArray)data["Data"]["template_list"];

			List<ExamTemplate> examTemplates = new List<ExamTemplate>();

			if ( templates != null && templates.Count > 0 ) {

				foreach ( JToken template in templates ) {
					int templateType = (int)template["template_type"];
					string templateName;

					// Types 1, 2 and 3 are named A组, B组 and C组. Any other type is also named A组
					// but keeps its own number in TemplateType.
					switch ( templateType ) {
						case 1:
							templateName = "A组";
							break;
						case 2:
							templateName = "B组";
							break;
						case 3:
							templateName = "C组";
							break;
						default:
							templateName = "A组";
							break;
					}

					ExamTemplate examTemplate = new ExamTemplate();
					examTemplate.TemplateType = templateType;
					examTemplate.TemplateName = templateName;
					examTemplate.TemplateId = (string)template["template_id"];
					examTemplate.Students = new List<ExamStudent.Student>();
					JArray examStudents = template["student_list"] as JArray;
					if ( examStudents != null ) {
						foreach ( JToken examStudent in examStudents ) {
							ExamStudent.Student student = new ExamStudent.Student();
							student.StudentId = (string)examStudent["student_id"];
							student.StudentActivity = 0;

							examTemplate.Students.Add(student);
						}
					}

					examTemplates.Add(examTemplate);
				}
			}
			return examTemplates;
		}

		public void OnPendoApPenNewCoordinate(PendoClientDevice clientDevice, InkPoint point) {
			{
				AnswerUIInk.Instance.PenMove(clientDevice, point);
			}
		}

		/// <summary>
		/// The points go to the video pop window first and then to the answer ink for the pen-up.
		/// </summary>
		public void OnPendoApPenUp(PendoClientDevice clientDevice, List<InkPoint> points) {
			{
				PanelVideoPopWindow.Instance.SendPenData(clientDevice, points);
				AnswerUIInk.Instance.PenUp(clientDevice, points);
			}
		}

		/// <summary>
		/// Stores the colour on the device, sends it through the device's BoardAuthor if there is
		/// one, then updates the answer ink.
		/// </summary>
		public void SetMacAddrPenColor(PendoClientDevice clientDevice, Color penColor) {
			clientDevice.PenColor = penColor;

			if ( clientDevice.BoardAuthor != null ) {
				clientDevice.BoardAuthor.SendPenColor(clientDevice);
			}

			AnswerUIInk.Instance.ChangeClientDevicePenColor(clientDevice, penColor);
		}

		/// <summary>
		/// Each pass overwrites the same fields, so only the values of the AP device enumerated
		/// last remain. It then resets every session flag and replaces ExamIdMapping, dropping any
		/// exams registered earlier.
		/// </summary>
		public void Initialize() {
			PendoApDevice apDevice;
			string mc;
			byte[] mcBytes;
			byte[] versionBytes;
			byte[] deviceIdBytes;

			foreach ( string s in PendoApDevices.Keys ) {
				apDevice = PendoApDevices[s];
				mc = apDevice.Mc;
				mcBytes = apDevice.McBytes;
				versionBytes = apDevice.VersionBytes;
				deviceIdBytes = apDevice.DeviceIdBytes;

				_mCode = mc;
				_deviceType = PendoHelper.Instance.GetDeivceTypeId(mcBytes);
				_osVersion = PendoHelper.Instance.GetOSVersion(versionBytes);
				_deviceId = PendoHelper.Instance.GetDeviceId(deviceIdBytes);
				_pririraVersion = "2.3.4";
			}

			IsBindMacAddr = false;
			IsStartNote = false;
			IsStartNoteResult = false;
			IsStartAnswer = false;
			IsEndAnswer = false;
			ExamIdMapping = new Dictionary<string, ExamSubjective>();
		}

		/// <summary>
		/// Removes every device except the built-in DEV_A, DEV_B and DEV_C from both the list and
		/// the id mapping. The mode groups are left unchanged.
		/// </summary>
		public void ClearPendoApClientDevices() {
			PendoClientDevice clientDevice = null;

			for ( int i = 0, size = ClientDevices.Count; i < size; ++i ) {
				clientDevice = ClientDevices[i];

				if ( clientDevice.DeviceId == ClientDevice.DEV_A.DeviceId ) {
				} else if ( clientDevice.DeviceId == ClientDevice.DEV_B.DeviceId ) {
				} else if ( clientDevice.DeviceId == ClientDevice.DEV_C.DeviceId ) {
				} else {
					ClientDevices.RemoveAt(i);
					ClientDeviceIdMapping.Remove(clientDevice.DeviceId);
					// Stepping i and size back keeps the loop on the element that shifts into the
					// freed slot. With [DEV_A, X, Y], X is removed at index 1, Y moves to 1, and
					// it is checked on the next pass.
					i--;
					size--;
				}
			}
		}

		/// <summary>
		/// Only the bound user data is cleared; the devices themselves stay in the list.
		/// </summary>
		public void ClearPendoApBindUserInfo() {
			PendoClientDevice clientDevice = null;

			for ( int i = 0, size = ClientDevices.Count; i < size; ++i ) {
				clientDevice = ClientDevices[i];
				clientDevice.ClearBindUserInfo();
			}
		}

		/// <summary>
		/// True only when the mode has devices and at least the given interval has passed since its
		/// last send; the send time is then recorded.
		/// </summary>
		public bool IsCanSendPenData(AuthorMacMode mode, int elapsedMs) {
			if ( !ClientDeviceModeMapping.ContainsKey(mode) || ClientDeviceModeMapping[mode].Count == 0 ) {
				return false;
			}

			// Measures milliseconds from UTC ticks. A false return records nothing, so the
			// interval always counts from the last successful send. For example, with 100 ms and a
			// last send at 5000, a call at 5080 is refused and a call at 5100 passes and records
			// 5100.
			long now = DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond;

			if ( now - ClientDeviceModeLastSendPenDataTimeMapping[mode] < elapsedMs ) {
				return false;
			}

			ClientDeviceModeLastSendPenDataTimeMapping[mode] = now;
			return true;
		}
	}
}
