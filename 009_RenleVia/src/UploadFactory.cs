/*
 * Uploads the locus held in UploadService.Instance.UploadLoucs on one background thread, through
 * the single instance returned by Instance. StartUploadLocalLocus starts a thread that runs
 * DoUploadLocalLocus and then hands its result to UploadLocalLocusComplete. StopUploadLocalLocus
 * only raises _cancelUploadFlag. DoUploadLocalLocus turns the result of LocalUploadApi.DoUpload
 * into an ApiResponseType and stores it with UploadLocusStat. UploadLocalLocusComplete tries an
 * unfinished locus once more, clears _uploadDataThread and reports to TestEventChanged
 * subscribers.
 */
using System;
using System.Threading;
using Entity.History;
using TelleNia.Common;
using SourceData;
using Util;
using RenleVia.Event;

namespace RenleVia
{
  public class UploadFactory
  {
    private static readonly object locker = new object();
    private UploadFactory() { }
    /// <summary>
    /// Cleared by StartUploadLocalLocus and set by StopUploadLocalLocus. DoUploadLocalLocus reads
    /// it after DoUpload returns and, when it is set, marks the locus Cancel.
    /// </summary>
    private bool _cancelUploadFlag;
    private Thread _uploadDataThread;
    private EventHandler testEvent;

    public event EventHandler TestEventChanged
    {
      add { testEvent += value; }
      remove { testEvent -= value; }
    }
    /// <summary>
    /// The first use of Instance runs Nest's static initializer, which builds the only
    /// UploadFactory; the private constructor keeps other code from making more.
    /// </summary>
    public static UploadFactory Instance { get { return Nest.Instance; } }
    private class Nest
    {
      // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
      static Nest() { }
      private Nest() { }
      private static UploadFactory _instance = new UploadFactory();
      public static UploadFactory Instance { get { return _instance; } }
    }

    public void StartUploadLocalLocus() {
      LargeLog4Net.Debug("开始上传本地笔记");
      // The flag is cleared before the running-thread check, so a call made while an upload is
      // running still wipes a pending cancel.
      _cancelUploadFlag = false;
      // Only one upload thread at a time; UploadLocalLocusComplete resets _uploadDataThread to
      // null when the thread's upload is done.
      if (_uploadDataThread != null) {
        return;
      }

      _uploadDataThread = new Thread(new ParameterizedThreadStart(obj => UploadLocalLocusComplete(obj, DoUploadLocalLocus(obj))));
      _uploadDataThread.IsBackground = true;
      // This locus reaches UploadLocalLocusComplete as obj, while DoUploadLocalLocus reads
      // UploadLoucs again itself; it may be null.
      _uploadDataThread.Start(UploadService.Instance.UploadLoucs);
    }

    /// <summary>
    /// Does not stop the thread: the raised flag reaches the locus state only when
    /// DoUploadLocalLocus checks it after DoUpload returns.
    /// </summary>
    public void StopUploadLocalLocus() {
      _cancelUploadFlag = true;
      if (UploadService.Instance.UploadLoucs != null) {
        var locus = UploadService.Instance.UploadLoucs;
        var uploadId = locus.LocusId+"";
        
        LargeLog4Net.Error("StopUploadLocalLocus:我要终止上传API 的locusId="+ uploadId);
        
      }
    }

    private ResponseResult DoUploadLocalLocus(object obj) {
      var data = UploadService.Instance.UploadLoucs;
      var uploadId = data == null ? "" : data.LocusId + "";
      // Returns null and saves nothing when there is no locus or it has already finished.
      if (data == null || data.ApiResponseType == ApiResponseType.Finish) {
        var t = data == null;
        var msg = "DoUploadLocalLocus data is null：" + t;
        if (!t)
          msg += ";and APIResponseType is " + data.ApiResponseType;
        
        LargeLog4Net.Debug(msg);
        return null;
      }

      // The bool is passed by value, so the api gets the flag as it is at this moment.
      var localUploadApi = new LocalUploadApi(data, _cancelUploadFlag);
      var lastPer = 0;
      long lastUpdataTicks = 0;
      localUploadApi.ProcessEvent = (total, uploaded) => {
      };

      var responseResult = localUploadApi.DoUpload();
      LargeLog4Net.Error("DoUploadLocalLocus=   _cancelUploadFlag:"+ _cancelUploadFlag+ "   responseResult:"+ Json.ToJson(responseResult));
      // Cancel is checked before success. With AceCloudUploadMaxRetryCount 3, a failure at
      // RetryCount 3 gives StopHttpRequest, while one at RetryCount 1 gives Retry and raises
      // RetryCount to 2.
      if (responseResult != null) {
        if (_cancelUploadFlag) {
          data.ApiResponseType = ApiResponseType.Cancel;
        }
        else if (responseResult.ResultType == ResultType.Success) {
          data.ApiResponseType = ApiResponseType.Finish;

        }
        else if (data.RetryCount >= DraftDAL.Instance.AceCloudUploadMaxRetryCount) {
          data.ApiResponseType = ApiResponseType.StopHttpRequest;
        }
        else {
          // Below the limit the locus is marked Retry, RetryCount is increased and the
          // caller is told to wait AceCloudUploadRetryInterval minutes.
          data.ApiResponseType = ApiResponseType.Retry;
          data.RetryCount = data.RetryCount + 1;
          var wait = DraftDAL.Instance.AceCloudUploadRetryInterval;
          responseResult.ResultData = new WaitData(uploadId,wait);
          responseResult.ErrorMsg = "Upload.Retry :"+ wait + " minute.";
          responseResult.ResultType = ResultType.Error;
        }

        UploadService.Instance.UploadLocusStat(data);
      }
      else {
        // With no result, the locus state is stored only on cancel; otherwise it stays as it was.
        if (_cancelUploadFlag) {
          data.ApiResponseType = ApiResponseType.Cancel;
          UploadService.Instance.UploadLocusStat(data);
        }
      }

      return responseResult;
    }

    private void UploadLocalLocusComplete(object obj, ResponseResult responseResult) {
      LargeLog4Net.Info("UploadLocalLocusComplete =" + (responseResult == null ? null : responseResult.Detail));
      var data = (LocusCloudDraftEntity)obj;
      // An upload that did not finish is tried once more at once.
      if (data != null && data.ApiResponseType != ApiResponseType.Finish) {
        LargeLog4Net.Error("responseResult = " + Json.ToJson(responseResult));
        // If the second call returns null, as it does when the locus is gone or finished, the
        // first result is kept.
        responseResult = DoUploadLocalLocus(obj) ?? responseResult;
      }

      // Clearing the thread field lets a later StartUploadLocalLocus create a new thread.
      _uploadDataThread = null;
      if (testEvent != null) {
        Exception error = null;
        // A missing locus, a missing result or a non-success becomes an error whose message is
        // ErrorMsg, or fixed text when there is no result.
        if (data == null || responseResult == null || responseResult.ResultType != ResultType.Success)
          error = new Exception(responseResult == null ? "DoUploadLocalLocus data is null" : responseResult.ErrorMsg);
        testEvent(this, new RecordUploadCompleteEventArgs(new RecordUploadFile { File = data == null ? null : System.IO.Path.GetFileName(data.FileName), Error = error }));
      }
    }
  }
}
