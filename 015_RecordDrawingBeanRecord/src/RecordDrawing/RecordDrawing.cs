/*
 * Declares four enumerations with no logic or shared state: one set of recording and playback
 * states, one set naming the kinds of recorded events, and two small sets for application mode and
 * file platform.
 */
namespace RecordDrawing
{
    using LitJson;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Members take implicit values from zero in declaration order, so None is 0 and StopPlay is 9,
    /// and inserting a member renumbers every member after it.
    /// </summary>
    public enum RecordState
    {
        None,
        Record,
        Created,
        Recording,
        PauseRecord,
        StopRecord,
        Play,
        Playing,
        PausePlay,
        StopPlay
    }

    /// <summary>
    /// With implicit numbering Unknown is 0 and SegmentRecord is 55, so a default-initialized value
    /// reads as Unknown, and adding a member anywhere but the end shifts later numbers.
    /// </summary>
    public enum RecordType
    {
        Unknown,
        Shape,
        Board,
        Style,
        Undo,
        Clear,
        Image,
        Switch,
        Eraser,
        Arrow,
        Info,
        Background,
        DeleteImage,
        Text,
        UpdateText,
        DeleteText,
        Redo,
        Cursor,
        VideoPause,
        VideoPlay,
        VideoStop,
        Video,
        DeleteVideo,
        InsertPaper,
        StartLesson,
        StopLesson,
        StartRoll,
        StopRoll,
        StartGrab,
        StopGrab,
        RaiseHand,
        GrabAnswer,
        StartExam,
        StartAnswer,
        Answer,
        StopAnswer,
        EndExam,
        CancelExam,
        SetPoint,
        StartMicroCourse,
        PauseMicroCourse,
        ResumeMicroCourse,
        StopMicroCourse,
        SaveMicroCourse,
        CancelMicroCourse,
        ClearAllBoard,
        ChangeUser,
        SaveScreen,
        AssignHomework,
        SetExamRightAnswer,
        DeletePaper,
        MovePaper,
        DeleteObject,
        TASnapshot,
        TAStroke,
        SegmentRecord
    }

    /// <summary>
    /// Create is 0 and is therefore the default value.
    /// </summary>
    public enum PririraAppType
    {
        Create,
        Play,
        Convert
    }

    /// <summary>
    /// Windows is 0 and so the default, iOS is 1 and Android is 2.
    /// </summary>
    public enum PririraFileType
    {
        Windows,
        iOS,
        Android
    }
}
