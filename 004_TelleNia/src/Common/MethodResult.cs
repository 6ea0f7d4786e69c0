using System.Runtime.CompilerServices;

#pragma warning disable 169

namespace TelleNia.Common
{
    /// <summary>
    /// I use the MethodResult class to return something from the method that may fail instead of an exceptions.
    /// So you can optionally apts. if the task was successful and get the message that would be logged as an error in case of abort the operation.
    /// </summary>
    public class MethodResult
    {
        #region Fields

        /// <summary>
        /// This is a class, so a result passed down to another method is shared, and changes made
        /// there are seen by the caller.
        /// </summary>
        private int _status;
        private string _message;
        private object _tag;
        /// <summary>
        /// Set only by the (success, status, message) constructor; otherwise success means a zero
        /// Status.
        /// </summary>
        private bool? _isSuccess;

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodResult()
        {
        }

        /// <summary>
        /// success is kept apart from status, so a result may succeed with a non-zero status code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MethodResult(bool success, int status, string message)
        {
            _isSuccess = success;
            _status = status;
            _message = message;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MethodResult Ok()
        {
            return new MethodResult();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Status of method result (check IsSuccess)
        /// </summary>
        public int Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _status; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _status = value; }
        }

        /// <summary>
        /// Optional user defined message
        /// </summary>
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _message = value; }
        }

        /// <summary>
        /// Use this property to store additional data for passing to upper result method. 
        /// </summary>
        public object Tag
        {
            // Typed as object, so value types stored here are boxed and must be cast back when
            // read.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _tag; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _tag = value; }
        }

        /// <summary>
        /// Returns a value whether the operation was successful
        /// </summary>
        public bool IsSuccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _isSuccess ?? _status == 0; }
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return (IsSuccess ? "Success" : "Failure") + " (" + Status + ")" + (string.IsNullOrEmpty(Message) ? "" : ": " + Message);
        }

        #endregion
    }
}
