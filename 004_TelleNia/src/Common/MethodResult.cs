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

        #endregion

        #region Properties

        /// <summary>
        /// Status of method result (check IsSuccess)
        /// </summary>
        public int Status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Optional user defined message
        /// </summary>
        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Use this property to store additional data for passing to upper result method. 
        /// </summary>
        public object Tag
        {
            // Typed as object, so value types stored here are boxed and must be cast back when
            // read.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Returns a value whether the operation was successful
        /// </summary>
        public bool IsSuccess
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return null;
        }

        #endregion
    }
}
