/*
 * Loads a recorded lesson for playback. ParseRecords reads the "video.pririra" metadata from the
 * log's folder and parses the log as a JSON array. For each element it uses "protocolType" to pick
 * one private builder per kind, which produces a typed Record, and it writes the tallies into the
 * metadata. SetRecords keeps the list, derives a time offset and a playback start from the second
 * record, resets the play state and picks the audio path. OpenRecord runs the two in that order,
 * which matters because SetRecords looks for audio beside the metadata the parse loaded. Pause,
 * resume and stop only change _recordState.
 */
using LitJson;
using Syvolio.Tools;
using Newtonsoft.Json.Linq;
using RecordDrawing.Bean.Record;
using RecordDrawing.Helpers;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace RecordDrawing
{
    /// <summary>
    /// Turns the JSON event log beside a "video.pririra" metadata file into typed playback records,
    /// and keeps the playback clock and the audio path for the loaded lesson.
    /// </summary>
    public class RecordResolver
    {
        /// <summary>
        /// Record index for playback; SetRecords resets it to 0 whenever it is given two or more
        /// records.
        /// </summary>
        int _recordptr;

        /// <summary>
        /// Loaded by ParseRecords. It stays null until a metadata file is found and is not cleared
        /// when a later log has none beside it.
        /// </summary>
        PririraFile _pririraFile;
        /// <summary>
        /// Audio path chosen by SetRecords, in this order: the caller's path when given, then the
        /// metadata's AudioFileName beside "video.pririra" if that file exists, otherwise null.
        /// </summary>
        private string _audioFilePath;
        private List<RecordDrawing.Bean.Record.Record> _records;
        /// <summary>
        /// Set to INIT by SetRecords and to PAUSE, PLAYING or STOP by the three control methods.
        /// </summary>
        private RecordState _recordState;
        /// <summary>
        /// Playback clock; SetRecords sets it equal to _startTime.
        /// </summary>
        private long _currentTime;
        private int _locusMaxTime;
        /// <summary>
        /// One day before the second record's raw x-clientts value; see SetRecords.
        /// </summary>
        private long _startTime;
        /// <summary>
        /// Difference between the second record's stored Timestamp and its raw x-clientts value.
        /// </summary>
        private long _diffTime;

        /// <summary>
        /// Null until ParseRecords has read a "video.pririra" file.
        /// </summary>
        public PririraFile PririraFile
        {
            get
            {
                return _pririraFile;
            }
        }

        public long StartTime
        {
            get
            {
                return _startTime;
            }
        }

        public long CurrentTime
        {
            get
            {
                return _currentTime;
            }
        }

        public bool IsEnded()
        {
            return true;
        }

        public void PlayRecord()
        {
        }

        public void PausePlay()
        {
            _recordState = RecordState.PAUSE;
        }

        public void ResumePlay()
        {
            _recordState = RecordState.PLAYING;
        }

        public void StopPlay()
        {
            _recordState = RecordState.STOP;

        }

        public void Seek(long ticks)
        {
        }

        /// <summary>
        /// Passing null makes SetRecords fall back to the audio file named in the metadata.
        /// </summary>
        public List<Record> OpenRecord(string filepath)
        {

            return OpenRecord(filepath, null);
        }

        public List<Record> OpenRecord(string filepath, string audioFilePath)
        {

            // Parsing first also loads PririraFile, which the audio fallback in SetRecords reads.
            List<Record> list = ParseRecords(filepath);
            return SetRecords(list, audioFilePath);


        }

        /// <summary>
        /// Can also be called with a list built elsewhere. In that case, the audio fallback uses
        /// whatever metadata the last ParseRecords call left.
        /// </summary>
        public List<Record> SetRecords(List<Record> records, string audioFilePath)
        {
            _records = records;
            // Timing is taken from index 1, so at least two records are needed. With fewer,
            // _startTime and _diffTime keep their earlier values (0 on a new instance), while the
            // state and the clock below are still reset.
            if (_records != null && _records.Count > 1)
            {
                // Data is cast to JToken so that GetTimestamp can read the raw "x-clientts" of the
                // second record.
                JToken recordObject = (JToken)_records[1].Data;
                long timestamp = GetTimestamp(recordObject);
                LogHelper.Info("timestamp:" + timestamp);
                //获取视频开始播放时间
                _diffTime = _records[1].Timestamp - timestamp;
                LogHelper.Info("startRecord:" + _records[1].ToString());
                LogHelper.Info("difftime:" + _diffTime);


                // 24*60*60*1000 is 86,400,000 ms, one day. A raw value of 90,000,000 therefore
                // gives a start of 3,600,000, so records up to a day earlier than the second one
                // still fall after the start.
                _startTime = timestamp - 24 * 60 * 60 * 1000;//防止有记录在进入会议室之前
                LogHelper.Info("Playback startTime:" + _startTime);
                _currentTime = _startTime;

                // Playback restarts from the first record.
                _recordptr = 0;

            }

            // Runs for every list, including null or short ones, so each call leaves the resolver
            // in INIT.
            _recordState = RecordState.INIT;
            // Repeats the assignment inside the if, so the clock is also reset when fewer than two
            // records skip that block.
            _currentTime = _startTime;

            // An explicit path is kept as given, without an existence check.
            _audioFilePath = audioFilePath;
            if (audioFilePath == null)
            {
                // The fallback needs loaded metadata with an AudioFileName, and the file must
                // exist beside "video.pririra"; otherwise _audioFilePath stays null.
                if (this.PririraFile != null && this.PririraFile.AudioFileName != null)
                {
                    // FilePath is the full metadata path stored by ParseRecords, so its parent is
                    // the lesson folder.
                    DirectoryInfo directoryInfo = Directory.GetParent(this.PririraFile.FilePath);
                    string audioPath = Path.Combine(directoryInfo.FullName, this.PririraFile.AudioFileName);
                    if (File.Exists(audioPath))
                    {
                        _audioFilePath = audioPath;
                    }
                }
            }
            if (audioFilePath != null)
            {
                LogHelper.Info("music load finish");
            }
            return _records;
        }


        /// <summary>
        /// Centent
        /// 	Record
        /// RecordType
        /// 	UpdateUserAttributeRecordContent
        /// what
        /// 	0
        /// createTime
        /// 	1451544491555
        /// IsMicroCourse
        /// 	0
        /// sdkDataVersion
        /// 	1.7.6 ~
        /// 
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public List<Record> ParseRecords(string filepath)
        {
            List<Record> list = new List<Record>();
            LogHelper.Info("filepath:" + filepath);
            // The metadata is looked up in the log's own folder under the fixed name
            // "video.pririra".
            DirectoryInfo directoryInfo = Directory.GetParent(filepath);
            string pririraFilePath = Path.Combine(directoryInfo.FullName, "video.pririra");
            if (File.Exists(pririraFilePath))
            {
                LogHelper.Info("pririra config file path:" + pririraFilePath);
                string contents = File.ReadAllText(pririraFilePath);

                // When no metadata file is found, _pririraFile keeps whatever an earlier call
                // loaded.
                _pririraFile = JsonHelper.FromJson<PririraFile>(new JsonReader(contents));
                // Remembered so that SetRecords can resolve AudioFileName relative to the metadata
                // file.
                _pririraFile.FilePath = pririraFilePath;
            }
            // A missing log throws in the else branch, after any metadata found above has already
            // replaced _pririraFile.
            if (File.Exists(filepath))
            {
                string contents = File.ReadAllText(filepath);

                JArray records;

                // The log must be a top-level JSON array; any other text makes JArray.Parse throw.
                records = JArray.Parse(contents);
                JToken record;

                // Tallies for this parse only; they are copied to the metadata after the loop.
                int recordCount = 0;
                int shapeCount = 0;
                int styleCount = 0;
                int undoCount = 0;
                int redoCount = 0;
                int clearallCount = 0;
                int clearshapeCount = 0;
                int insertImageCount = 0;
                int updateImageCount = 0;
                int switchCount = 0;
                int borardCount = 0;
                int eraserCount = 0;
                int arrowCount = 0;
                int backgroundCount = 0;
                int deleteImageCount = 0;
                int insertTextCount = 0;
                int updateTextCount = 0;
                int deleteTextCount = 0;

                for (int i = 0; i < records.Count; i++)
                {

                    record = (JToken)records[i];

                    // A missing key yields null. Any type not listed below, null included, matches
                    // no branch, so that element adds no record and no count.
                    string recordType = (string)record["protocolType"];

                    if (recordType == "onroomattribute")
                    {

                        // Room attribute records are added but not tallied.
                        Record recordUserInfo = GetRecordUserInfo(record);
                        list.Add(recordUserInfo);

                    }
                    else if (recordType == "drawshapes" || recordType == "drawhardpen")
                    {
                        // Both freehand variants share one builder.
                        ShapeRecord recordShape = (ShapeRecord)GetRecordShape(record);

                        if (recordShape != null)
                        {
                            // msgType picks the tally: 0 counts as a shape, 1 as an eraser stroke
                            // and 2 as an arrow. Other values are still added but counted nowhere;
                            // for example, msgType 2 raises arrowCount only.
                            if (recordShape.MsgType == 0)
                            {
                                shapeCount++;
                            }
                            if (recordShape.MsgType == 1)
                            {
                                eraserCount++;
                            }
                            if (recordShape.MsgType == 2)
                            {
                                arrowCount++;
                            }
                            list.Add(recordShape);
                        }


                    }

                    else if (recordType == "switchboard" || recordType == "switchwhiteboard")
                    {
                        // Board switches and, further down, "drawfilemove" scroll records both
                        // raise switchCount.
                        Record recordBoard = GetRecordBoard(record);
                        list.Add(recordBoard);
                        switchCount++;
                    }
                    else if (recordType == "changepensize" || recordType == "changepencolor")
                    {
                        // Pen size and pen colour changes share one builder and one tally.
                        Record recordStyle = GetRecordStyle(record);
                        list.Add(recordStyle);
                        styleCount++;
                    }
                    else if (recordType == "setbackground")
                    {
                        Record recordBackground = GetRecordBackground(record);
                        list.Add(recordBackground);
                        backgroundCount++;
                    }


                    else if (recordType == "undo")
                    {
                        Record recordUndo = GetRecordUndo(record);
                        list.Add(recordUndo);
                        undoCount++;
                    }
                    else if (recordType == "redo")
                    {
                        Record recordRedo = GetRecordRedo(record);
                        list.Add(recordRedo);
                        redoCount++;
                    }
                    else if (recordType == "clearall")
                    {
                        // Clear-all and clear-selection both build a ClearRecord; only the tally
                        // tells them apart.
                        Record recordClear = GetRecordClear(record);
                        list.Add(recordClear);
                        clearallCount++;
                    }
                    else if (recordType == "clearselectshapes")
                    {
                        Record recordClear = GetRecordClear(record);
                        list.Add(recordClear);
                        clearshapeCount++;
                    }
                    else if (recordType == "drawimageshow")
                    {
                        // Inserted and updated images share GetRecordImage and differ only in
                        // which tally rises.
                        Record recordImage = GetRecordImage(record);
                        list.Add(recordImage);
                        insertImageCount++;
                    }
                    else if (recordType == "changeimagestate")
                    {
                        Record recordImage = GetRecordImage(record);
                        list.Add(recordImage);
                        updateImageCount++;
                    }
                    else if (recordType == "drawtextrecord")
                    {
                        // The builder returns null for text actions it does not recognise; those
                        // are neither added nor counted.
                        RichTextRecord recordRTR = (RichTextRecord)GetRecordRichTextRecord(record);
                        if (recordRTR != null)
                        {
                            // KMDocText records are marked new and count as inserts; KMRichText
                            // edits count as updates.
                            if (recordRTR.IsNewText)
                            {
                                insertTextCount++;
                            }
                            else
                            {
                                updateTextCount++;
                            }

                            list.Add(recordRTR);
                        }
                    }
                    else if (recordType == "deleteselectshapes")
                    {
                        // Delete-selection records that are built raise deleteTextCount.
                        Record recordDeleteObject = GetRecordDeleteObject(record);
                        if (recordDeleteObject != null)
                        {
                            list.Add(recordDeleteObject);
                            deleteTextCount++;
                        }
                    }
                    else if (recordType == "drawfilemove")
                    {
                        Record recordSwitch = GetRecordSwitch(record);
                        switchCount++;
                        list.Add(recordSwitch);
                    }
                    else if (recordType == "inserttempdoc" || recordType == "multidocspagechange" || recordType == "setvideorecoder")
                    {
                        // Document insert, page change and video-recorder records share one
                        // builder and add no tally.
                        Record recordInsertPaper = GetRecordInsertPaper(record);
                        list.Add(recordInsertPaper);
                    }
                    else if (recordType == "deletetempdoc")
                    {
                        Record recordDeletePaper = GetRecordDeletePaper(record);
                        list.Add(recordDeletePaper);
                    }
                    else if (recordType == "movetempdoc")
                    {
                        Record recordMovePaper = GetRecordMovePaper(record);
                        list.Add(recordMovePaper);
                    }
                    else if (recordType == "startrecord")
                    {
                        // Added without a tally.
                        Record recordMicroCourse = GetRecordStartMicroCourse(record);
                        list.Add(recordMicroCourse);
                    }
                }
                // Tallies are stored only when metadata has been loaded, in this call or an
                // earlier one, and they replace any counts read from its JSON.
                if (_pririraFile != null)
                {
                    _pririraFile.RecordCount = recordCount;
                    _pririraFile.ShapeCount = shapeCount;
                    _pririraFile.StyleCount = styleCount;
                    _pririraFile.UndoCount = undoCount;
                    _pririraFile.RedoCount = redoCount;
                    _pririraFile.ClearAllCount = clearallCount;
                    _pririraFile.ClearShapeCount = clearshapeCount;
                    _pririraFile.InsertImageCount = insertImageCount;
                    _pririraFile.UpdateImageCount = updateImageCount;
                    _pririraFile.SwitchCount = switchCount;
                    _pririraFile.MaxBorardNumber = borardCount;
                    _pririraFile.EraserCount = eraserCount;
                    _pririraFile.ArrowCount = arrowCount;
                    _pririraFile.BackgroundCount = backgroundCount;
                    _pririraFile.DeleteImageCount = deleteImageCount;
                    _pririraFile.InsertTextCount = insertTextCount;
                    _pririraFile.UpdateTextCount = updateTextCount;
                    _pririraFile.DeleteTextCount = deleteTextCount;
                }
            }
            else
            {
                // Raised only for a missing log; malformed content fails in JArray.Parse or in the
                // builders instead.
                throw new Exception("The filepath is not found");
            }
            return list;
        }

        /// <summary>
        /// 用户信息记录",userList是:昵称,刷新X,刷新Y,拥有共享权限 false/true,登录时间 毫秒 , 拥有共享语音 false/true
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordUserInfo(JToken token)
        {
            // Only the timing fields are kept from the room-attribute object.
            RecordUserInfo recordUserInfo = new RecordUserInfo();
            recordUserInfo.Timestamp = GetTimestamp(token);
            recordUserInfo.CreateTime = GetCreateDateTime(token);

            return recordUserInfo;
        }

        /// <summary>
        /// 形状记录,是否是橡皮 1 和 0  ,点数 , 对应 x原始比例 , 对应 y原始比例 , 颜色 #ff#ff# , 线宽 3 pt , 线The的 g s mmBorad之 参数 , 笔型 0-2 }
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordShape(JToken token)
        {
            ShapeRecord recordShape = new ShapeRecord();
            JToken shape = token["shape"];
            // msgType and geoType come from the top-level object; the stroke details come from its
            // nested "shape" object.
            recordShape.MsgType = (int)token["msgType"];
            recordShape.GeoType = (char)token["geoType"];
            JArray parr = (JArray)shape["points"];
            recordShape.Points = new PointF[parr.Count];
            for (int k = 0; k < parr.Count; k++)
            {
                // Each point is a string "x,y", and both parts are scaled by 5, so "1.2,3.4"
                // becomes (6, 17). Convert.ToDecimal uses the current culture, so the parts must
                // use its decimal separator.
                string str = (string)parr[k];
                string[] ss = str.Split(',');
                recordShape.Points[k] = new PointF((float)Convert.ToDecimal(ss[0]) * 5, (float)Convert.ToDecimal(ss[1]) * 5);
            }

            recordShape.VersionCode = 1;
            // The canvas size is stored unscaled, unlike the points.
            recordShape.WidthHeight = new SizeF((float)(decimal)token["canvasSize"]["width"], (float)(decimal)token["canvasSize"]["height"]);
            recordShape.Color = GetColor((string)shape["color"]);
            recordShape.Opacity = (int)shape["alpha"];
            // The line width is divided by 30, so a lineWidth of 90 becomes 3.
            recordShape.Width = (float)((decimal)shape["lineWidth"] / 30);
            recordShape.LineShape = (int)shape["lineShape"];
            recordShape.Author = (int)token["devType"];

            recordShape.LineForm = (int)shape["lineForm"];
            // The explicit int conversion, used by every builder here, throws when "x-clientts" is
            // missing or outside the Int32 range. GetTimestamp instead turns a missing value into
            // 0.
            recordShape.Timestamp = (int)token["x-clientts"];
            recordShape.CreateTime = GetCreateDateTime(token);
            recordShape.chessboardId = (string)token["chessboardId"];//毛笔苹果数据的画板id

            return recordShape;

        }

        /// <summary>
        ///   切换白板记录
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordBoard(JToken token)
        {
            RecordBoard recordBoard = new RecordBoard();
            // "action", "index" and "count" are converted to int, so each must be present.
            recordBoard.Action = (int)token["action"];
            recordBoard.Number = (int)token["index"];
            recordBoard.Count = (int)token["count"];
            recordBoard.VersionCode = 2;
            recordBoard.Timestamp = (int)token["x-clientts"];
            recordBoard.CreateTime = GetCreateDateTime(token);
            // Unlike the ints above, a missing "name" gives a null BoardName instead of an
            // exception.
            recordBoard.BoardName = (string)token["name"];
            return recordBoard;
        }

        /// <summary>
        /// "样式记录,画笔轻疏颜色 #ff#ff# , 透明度 , 线宽 9 , 笔型 , 樱红帽子",
        /// Circle      ="1",
        /// DottedLine  = "2",
        /// Square      = "3",
        /// Triangle    = "4",
        /// Rhombus     = "5"
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordStyle(JToken token)
        {
            StyleRecord recordStyle = new StyleRecord();
            JToken shape = token["shape"];

            // Colour, size and line style come from the top-level object. Alpha and the shape form
            // come from a nested "shape" object, which must be present.
            recordStyle.Color = GetColor((string)token["pencolor"]);
            recordStyle.Opacity = (int)shape["alpha"];
            // pensize is read as a double, then narrowed to float.
            recordStyle.Width = (float)((double)token["pensize"]);
            recordStyle.LineShape = (int)token["linestyle"];
            recordStyle.VersionCode = 6;
            recordStyle.Timestamp = (int)token["x-clientts"];
            recordStyle.CreateTime = GetCreateDateTime(token);
            recordStyle.ShapeForm = (int)shape["lineForm"];
            // ShapeForm takes shape.lineForm, while LineForm takes the top-level geoType.
            recordStyle.LineForm = (int)token["geoType"];

            return recordStyle;
        }

        /// <summary>
        /// 带参记录 ,"背景的形状",index(零开始):param1 > 0 ? param2 : 背景序列号，不含颜色值，可以索引得到bmp目录下的图片
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordBackground(JToken token)
        {
            RecordBackground recordBackground = new RecordBackground();
            recordBackground.VersionCode = 3;
            recordBackground.Timestamp = (int)token["x-clientts"];
            recordBackground.CreateTime = GetCreateDateTime(token);
            // "bk" is one-based and is stored zero-based, so bk 3 becomes Number 2.
            recordBackground.Number = (int)token["bk"] - 1;
            return recordBackground;
        }

        /// <summary>
        /// 撤销记录                 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordUndo(JToken token)
        {
            // Undo and redo records carry only their version code and timing.
            UndoRecord recordUndo = new UndoRecord();
            recordUndo.VersionCode = 9;
            recordUndo.Timestamp = (int)token["x-clientts"];
            recordUndo.CreateTime = GetCreateDateTime(token);
            return recordUndo;
        }


        /// <summary>
        /// 重做记录
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordRedo(JToken token)
        {
            RedoRecord recordRedo = new RedoRecord();
            recordRedo.VersionCode = 10;
            recordRedo.Timestamp = (int)token["x-clientts"];
            recordRedo.CreateTime = GetCreateDateTime(token);
            return recordRedo;
        }
        /// <summary>
        ///清除图片和形状记录        
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordClear(JToken token)
        {
            // Shared by clear-all and clear-selection, so both carry version code 4.
            ClearRecord recordClear = new ClearRecord();
            recordClear.VersionCode = 4;
            recordClear.Timestamp = (int)token["x-clientts"];
            recordClear.CreateTime = GetCreateDateTime(token);
            return recordClear;
        }
        /// <summary>
        /// 插入与更新共用一个解析
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordImage(JToken token)
        {
            ImageRecord recordImage = new ImageRecord();

            // Image fields come from the nested "json" object; "attr" is optional.
            JToken imgJson = token["json"];
            JToken imgAttr = token["attr"];
            recordImage.Id = (int)imgJson["imageid"];
            recordImage.VersionCode = 5;
            recordImage.Timestamp = (int)token["x-clientts"];
            recordImage.CreateTime = GetCreateDateTime(token);
            recordImage.FilePath = (string)imgJson["path"];
            // The attr object is kept as its JSON text; when absent, ImgAttr is set to an empty
            // string.
            recordImage.ImgAttr = imgAttr != null ? imgAttr.ToString():"";


            decimal x = (decimal)imgJson["x"];
            decimal y = (decimal)imgJson["y"];
            // The int cast truncates toward zero: x 12.9 becomes 12 and -3.7 becomes -3.
            recordImage.StartPoint = new Point((int)x, (int)y);
            recordImage.Opacity = (int)imgJson["alpha"];
            recordImage.Rotation = (decimal)imgJson["rotation"];
            JToken scale = imgJson["scale"];
            // IsSelect is 1 when "scale" is absent and 0 when present; the scale factors are read
            // only in the second case.
            recordImage.IsSelect = scale == null ? 1 : 0;
            if (scale != null)
            {
                recordImage.Scalex = (decimal)imgJson["scale"]["scaleX"]; //需要加上真实的
                recordImage.Scaley = (decimal)imgJson["scale"]["scaleY"];
            }

            return recordImage;

        }
        /// <summary>
        ///新文本/旧文本        
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordRichTextRecord(JToken token)
        {
            // 用于返回的记录对象
            RichTextRecord recordRichText = null;
            //iOS和android
            JToken json = token["json"];
            string thisactid = (string)json["thisactid"];
            string modify = (string)json["modify"];
            // KMRichText with modify "1" is an edit of existing text. KMDocText is new text keyed
            // by "keyid" instead of "id". Any other combination returns null.
            if ("KMRichText" == thisactid && modify == "1")
            {
                recordRichText = new RichTextRecord();
                recordRichText.VersionCode = 24;
                recordRichText.Timestamp = (int)token["x-clientts"];
                recordRichText.CreateTime = GetCreateDateTime(token);
                String id = (string)json["id"];
                recordRichText.Id = id;

                recordRichText.BorderWidth = ((decimal)json["width"]).ToString(); //边框宽度
                recordRichText.StartPoint = new Point((int)json["x"], (int)json["y"]);
                recordRichText.Text = (string)json["textcontent"];
                // The colour token is turned into text for GetColor, so it must have the "#RRGGBB"
                // form.
                recordRichText.TextColor = GetColor((string)json["color"].ToString());
                string text_alpha = (string)json["text_alpha"];

                recordRichText.Opacity = 100;
                // A missing or JSON-null text_alpha, or the text "null", leaves opacity at 100;
                // otherwise the value is read as an int.
                if (!"null".Equals(text_alpha) && text_alpha != null)
                {
                    recordRichText.Opacity = (int)(json["text_alpha"]);
                }

                recordRichText.IsNewText = false;
            }
            else if ("KMDocText" == thisactid)
            {
                recordRichText = new RichTextRecord();
                recordRichText.VersionCode = 24;
                recordRichText.Timestamp = (int)token["x-clientts"];
                recordRichText.CreateTime = GetCreateDateTime(token);
                String id = (string)json["keyid"];
                recordRichText.Id = id;
                recordRichText.BorderWidth = ((decimal)json["width"]).ToString()!=null? ((decimal)json["width"]).ToString():"0"; //边框宽度
                recordRichText.StartPoint = new Point((int)json["x"], (int)json["y"]);
                recordRichText.Text = (string)json["textcontent"];
                recordRichText.TextColor = GetColor((string)json["color"].ToString());

                string text_alpha = (string)json["text_alpha"];

                recordRichText.Opacity = 100;
                if (!"null".Equals(text_alpha) && text_alpha != null)
                {
                    recordRichText.Opacity = (int)(json["text_alpha"]);
                }

                recordRichText.IsNewText = true;
            }

            // 拷贝文本标签
            if (recordRichText != null)
            {
                // Applies to both branches; rotation is 0 when the key is absent.
                recordRichText.rotation =((object)json["rotation"])== null ? 0 : (decimal)json["rotation"];
            }

            return recordRichText;
        }
        /// <summary>
        ///滚动条        
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordSwitch(JToken token)
        {
            SwitchRecord recordSwitch = new SwitchRecord();
            recordSwitch.VersionCode = 8;
            // Scroll offsets: "tx" gives X and "ty" gives Y.
            recordSwitch.Y = (int)token["ty"];
            recordSwitch.X = (int)token["tx"];
            recordSwitch.Timestamp = (int)token["x-clientts"];
            recordSwitch.CreateTime = GetCreateDateTime(token);
            return recordSwitch;
        }
        private Record GetRecordArrow(JToken token)
        {
            ArrowRecord recordArrow = new ArrowRecord();
            recordArrow.VersionCode = 26;
            recordArrow.Timestamp = (int)token["x-clientts"];
            recordArrow.CreateTime = GetCreateDateTime(token);
            // The start point comes from param1/param2 and the end point from param5/param6.
            // param3 is the colour text and param7 the width.
            recordArrow.StartPoint = new Point((int)token["param1"], (int)token["param2"]);
            recordArrow.EndPoint = new Point((int)token["param5"], (int)token["param6"]);
            recordArrow.Color = (string)token["param3"];
            recordArrow.LineWidth = (int)token["param7"];
            // param8 is one-based, so 1 becomes ArrowId 0.
            recordArrow.ArrowId = (int)token["param8"] - 1;
            return recordArrow;
        }
        private Record GetRecordEraser(JToken token)
        {
            EraserRecord recordEraser = new EraserRecord();
            recordEraser.Timestamp = (int)token["x-clientts"];
            recordEraser.CreateTime = GetCreateDateTime(token);
            // param1 must be a JSON array that Newtonsoft's ToObject can convert into CircleShape
            // items.
            recordEraser.CircleShapeList = token["param1"].ToObject<List<CircleShape>>();
            recordEraser.StartPoint = new Point((int)token["param2"], (int)token["param3"]);
            recordEraser.EndPoint = new Point((int)token["param4"], (int)token["param5"]);
            recordEraser.PenSize = (int)token["param6"];
            return recordEraser;
        }
        /// <summary>
        /// Tempdoc (插入文档)
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordInsertPaper(JToken token)
        {
            InsertPaperRecord recordInsertPaper = new InsertPaperRecord();
            JToken json = token["json"];//插入文档json                    
            // Only the document id is taken, from json.id; Timestamp and CreateTime are left
            // unset.
            recordInsertPaper.DocId = (int)json["id"];

            return recordInsertPaper;
        }
        /// <summary>
        /// tempdoc 切换页面
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordDeletePaper(JToken token)
        {
            DeletePaperRecord recordII = new DeletePaperRecord();
            // param2 is the document id and param3 its current page.
            recordII.Id = (int)token["param2"];
            recordII.CurrentPage = (int)token["param3"];
            recordII.DocType = 0; //默认是临时文档

            return recordII;
        }
        /// <summary>
        /// 移动文档        
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordMovePaper(JToken token)
        {
            MovePaperRecord recordII = new MovePaperRecord();
            recordII.Id = (int)token["param2"];
            recordII.CurrentStep = (int)token["param3"];
            // Position and rotation are read as decimals from param4 to param7.
            recordII.X = (decimal)token["param4"];
            recordII.Y = (decimal)token["param5"];
            recordII.Z = (decimal)token["param6"];
            recordII.Rotation = (decimal)token["param7"];
            recordII.DocType = 1; //默认是云文档

            return recordII;
        }
        /// <summary>
        /// 删除某对象      
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordDeleteObject(JToken token)
        {
            DeleteObjectRecord recordDeleteObject = new DeleteObjectRecord();
            // param1 must be a JSON array; each item is converted to an object.
            recordDeleteObject.UniqueTags = token["param1"].ToObject<List<object>>();
            return recordDeleteObject;
        }
        /// <summary>
        /// 微课开始记录时间,javaScriptCallCSharp,micro_start,微课开始记录时间不用进行处理,直接为空或接着执行 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        private Record GetRecordStartMicroCourse(JToken token)
        {
            StartMicroCourseRecord recordStartMicroCourse = new StartMicroCourseRecord();
            JToken parseMsg = token;
            // The "startrecord" object supplies the canvas size, the start progress as a double
            // and the start time as an int.
            recordStartMicroCourse.WidthHeight = new Size((int)parseMsg["width"], (int)parseMsg["height"]);
            recordStartMicroCourse.StartRecordProgress = (double)parseMsg["progress"];
            recordStartMicroCourse.StartRecordTime = (int)parseMsg["time"];
            // Always marked as started.
            recordStartMicroCourse.IsStartRecord = true;
            recordStartMicroCourse.CreateTime = GetCreateDateTime(parseMsg);
            recordStartMicroCourse.Timestamp =  (int)parseMsg["x-clientts"];
            return recordStartMicroCourse;
        }

      
        /// <summary>
        /// Adds to pointCount only when spr is on the same SiteBoard as both the start shape and
        /// the previous shape. While the pen is up, the previous stroke's width first adds extra
        /// points, and then the current stroke is counted.
        /// </summary>
        private void UpdatePointCount(ref ShapeRecord startRecordShape, ref ShapeRecord prevRecordShape, ShapeRecord spr, ref bool mouseDown, ref int pointCount)
        {
            if (startRecordShape != null && startRecordShape.SiteBoard == spr.SiteBoard)
            {
                if (prevRecordShape != null && prevRecordShape.SiteBoard == spr.SiteBoard)
                {
                    if (!mouseDown)
                    {
                        //计算点数
                        if (prevRecordShape.VersionCode <= 20)
                        {//因为老版本1的宽度，与2版本的宽度偏移量相差3，所以计算时减去3.
                            // For version 20 or lower, a width above 3 adds ceil((w-3)/3). Width
                            // 10 adds 3, so together with the current stroke pointCount rises by
                            // 4. A width of 3 or less adds 1, then 1 more.
                            pointCount += (prevRecordShape.Width > 3) ? Convert.ToInt32(Math.Ceiling((prevRecordShape.Width - 3) / 3F)) : 1;
                        }
                        else
                        {
                            // Newer versions use steps of 6: width 10 adds ceil(4/6) = 1, so
                            // pointCount rises by 2 in total.
                            pointCount += (prevRecordShape.Width > 6) ? Convert.ToInt32(Math.Ceiling((prevRecordShape.Width - 6) / 6F)) : 1;
                        }
                    }
                    pointCount++;//把当前这一笔也加上
                }
            }
        }
        private DateTime GetCreateDateTime(JToken token)
        {
            // Reads the "senderime" key as a DateTime; a missing key makes the conversion throw.
            return (DateTime)token["senderime"];
        }

        private int GetTimestamp(JToken token)
        {

            // Convert.ToInt32 turns a missing "x-clientts" into 0 and throws OverflowException for
            // values beyond the Int32 range.
            return Convert.ToInt32(token["x-clientts"]);
        }

        private DateTime StrToDateTime(string date)
        {
            // Separators are normalised before parsing: "-" and "~" become "/" and "_" becomes a
            // space. A "yyyy-MM-dd_HH:mm:ss" text is thus parsed as "yyyy/MM/dd HH:mm:ss" under
            // the current culture.
            date = date.Replace("-", "/");
            date = date.Replace("_", " ");
            date = date.Replace("~", "/");
            return DateTime.Parse(date.Replace("_", " "));
        }

        private Color GetColor(string hexColor)
        {
            // Expects "#RRGGBB": the first character is dropped and three hex pairs are read, so
            // "#FF8000" gives (255, 128, 0) with full alpha. Characters after the sixth hex digit
            // are ignored, and a shorter text makes Substring throw.
            string hexValues = hexColor.Substring(1);

            string r = hexValues.Substring(0, 2);
            string g = hexValues.Substring(2, 2);
            string b = hexValues.Substring(4, 2);

            Int32 R = Convert.ToInt32(r, 16);
            Int32 G = Convert.ToInt32(g, 16);
            Int32 B = Convert.ToInt32(b, 16);
            return Color.FromArgb(R, G, B);
        }

    }
}
