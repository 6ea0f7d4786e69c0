/*
 * Holds the state of one Pendo AP device as settable properties: its serial port, underlying
 * stream and data-received handler, port name and status, and client devices both as a list and
 * indexed by device id and by AuthorMacMode. It also keeps the last pen-data send time per mode,
 * and exams by id together with the current one. Each property simply stores and returns its
 * field, and only _exportImageSize starts with a value.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using BlackBoardControl;
using BlackBoardControl.Model;

namespace RenleVia.Wacom.PendoBtap {
  public class PendoApDevice {
    private SerialPort _serialPort;
    /// <summary>
    /// Kept beside SerialPort; nothing here opens, closes or disposes it or the port.
    /// </summary>
    private Stream _internalSerialStream;
    /// <summary>
    /// Stored as a delegate value; assigning it here does not subscribe it to the port's
    /// DataReceived event.
    /// </summary>
    private SerialDataReceivedEventHandler _serialDataReceivedHandler;
    private string _serialPortName;
    private ComSerialPort.ComSerialPortDeviceStatus _deviceStatus;
    private long _lastGetAllA4StateTime;
    /// <summary>
    /// Starts at 595 by 841. Size is a struct, so the getter returns a copy, and a change must go
    /// through the setter.
    /// </summary>
    private Size _exportImageSize = new Size(595, 841);
    private bool _isValidDevice;
    /// <summary>
    /// This and the other collection fields start null until they are assigned through their
    /// setters.
    /// </summary>
    private List<PendoClientDevice> _clientDevices;
    private Dictionary<string, PendoClientDevice> _clientDeviceIdMapping;
    /// <summary>
    /// A two-level lookup: AuthorMacMode, then a string key, leads to a client device.
    /// </summary>
    private Dictionary<AuthorMacMode, Dictionary<string, PendoClientDevice>> _clientDeviceModeMapping;
    /// <summary>
    /// Holds one long per AuthorMacMode, apart from _lastGetAllA4StateTime, which is a single value
    /// for the whole device.
    /// </summary>
    private Dictionary<AuthorMacMode, long> _clientDeviceModeLastSendPenDataTimeMapping;
    private bool _isStartAnswer;
    /// <summary>
    /// Typed as IDictionary, so any dictionary implementation may be assigned, unlike the other
    /// maps.
    /// </summary>
    private IDictionary<string, ExamSubjective> _examIdMapping;
    private ExamSubjective _currentExam;
    private Dictionary<string, List<string>> _currentExamMacImageSrcs;

    public PendoApDevice() {
    }

    public SerialPort SerialPort {
      get { return _serialPort; }
      set { _serialPort = value; }
    }

    public Stream InternalSerialStream {
      get { return _internalSerialStream; }
      set { _internalSerialStream = value; }
    }

    public SerialDataReceivedEventHandler SerialDataReceivedHandler {
      get { return _serialDataReceivedHandler; }
      set { _serialDataReceivedHandler = value; }
    }

    public string SerialPortName {
      get { return _serialPortName; }
      set { _serialPortName = value; }
    }

    public ComSerialPort.ComSerialPortDeviceStatus DeviceStatus {
      get { return _deviceStatus; }
      set { _deviceStatus = value; }
    }

    public long LastGetAllA4StateTime {
      get { return _lastGetAllA4StateTime; }
      set { _lastGetAllA4StateTime = value; }
    }

    public Size ExportImageSize {
      get { return _exportImageSize; }
      set { _exportImageSize = value; }
    }

    public bool IsValidDevice {
      get { return _isValidDevice; }
      set { _isValidDevice = value; }
    }

    public List<PendoClientDevice> ClientDevices {
      get { return _clientDevices; }
      set { _clientDevices = value; }
    }

    public Dictionary<string, PendoClientDevice> ClientDeviceIdMapping {
      get { return _clientDeviceIdMapping; }
      set { _clientDeviceIdMapping = value; }
    }

    public Dictionary<AuthorMacMode, Dictionary<string, PendoClientDevice>>
      ClientDeviceModeMapping {
      get { return _clientDeviceModeMapping; }
      set { _clientDeviceModeMapping = value; }
    }

    public Dictionary<AuthorMacMode, long> ClientDeviceModeLastSendPenDataTimeMapping {
      get { return _clientDeviceModeLastSendPenDataTimeMapping; }
      set { _clientDeviceModeLastSendPenDataTimeMapping = value; }
    }

    public PendoClientDevice FindClientDeviceByDeviceId(string deviceId) {
      return null;
    }

    public bool IsStartAnswer {
      get { return _isStartAnswer; }
      set { _isStartAnswer = value; }
    }

    public IDictionary<string, ExamSubjective> ExamIdMapping {
      get { return _examIdMapping; }
      set { _examIdMapping = value; }
    }

    public ExamSubjective CurrentExam {
      get { return _currentExam; }
      set { _currentExam = value; }
    }

    public Dictionary<string, List<string>> CurrentExamMacImageSrcs {
      get { return _currentExamMacImageSrcs; }
      set { _currentExamMacImageSrcs = value; }
    }

    public ExamSubjective NewExam(string examId) {
      return null;
    }

    public void OnPendoApPenNewCoordinate(PendoClientDevice clientDevice, InkPoint point) {
    }

    public void OnPendoApPenUp(PendoClientDevice clientDevice, List<InkPoint> points) {
    }

    public void UsbDeviceConnect(SerialPort serialPort, Stream internalSerialStream, string serialPortName,
      SerialDataReceivedEventHandler handler) {
    }

    public void UsbDeviceDisconnect() {
    }

    public void ClearPendoApClientDevices() {
    }

    private void EnsureDeviceIdIsValid() {
    }

    public bool IsCanGetAllA4State() {
      return true;
    }

    public bool IsCanSendPenData(AuthorMacMode mode, int elapsedMs) {
      return true;
    }
  }
}
