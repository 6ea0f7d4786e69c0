/*
 * EventArgs types for results and notifications from the AP side: stopping answering, setting a
 * MAC address mode, client status changes, and start and end of note taking for both Pendo and
 * Brareza APs. Every type follows one pattern: the public constructor stores every field, a
 * protected parameterless constructor and protected setters are open only to subclasses, and
 * Status and Message are carried unchanged. What particular status codes mean is not defined in
 * these types.
 */
using System;
using System.Runtime.CompilerServices;
using RenleVia.Wacom.PendoBtap;

namespace RenleVia.Event
{
    #region 离线激光答题 - AP 专属

    /// <summary>
    /// Result of asking the AP to stop answering, as a status code plus message text.
    /// </summary>
    public class BrarezaApStopAnswerResultEventArgs : EventArgs
    {
        int status;
        string message;

        /// <summary>
        /// Protected, so handlers normally receive instances built with the two-argument
        /// constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrarezaApStopAnswerResultEventArgs() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApStopAnswerResultEventArgs(int status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }

    /// <summary>
    /// Result of setting an authorization mode for a MAC address. It carries the address and mode
    /// along with the status, so a handler can match the result to the request it belongs to.
    /// </summary>
    public class BrarezaApSetMacAddrModeResultEventArgs : EventArgs
    {
        string macAddr;
        /// <summary>
        /// Echoes the mode the result is about. The value is stored as passed, not looked up.
        /// </summary>
        AuthorMacMode authorMacMode;
        int status;
        string message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrarezaApSetMacAddrModeResultEventArgs() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApSetMacAddrModeResultEventArgs(string macAddr, AuthorMacMode authorMacMode, int status, string message)
        {
            this.macAddr = macAddr;
            this.authorMacMode = authorMacMode;
            this.status = status;
            this.message = message;
        }

        public string MacAddr { [MethodImpl(MethodImplOptions.NoInlining)] get { return macAddr; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { macAddr = value; } }
        public AuthorMacMode AuthorMacMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return authorMacMode; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { authorMacMode = value; } }
        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }

    /// <summary>
    /// Same three fields as PendoClientDeviceStatusChangedEventArgs, but a separate type with no
    /// shared base beyond EventArgs. A handler typed for one does not receive the other.
    /// </summary>
    public class BrarezaClientDeviceStatusChangedEventArgs : EventArgs
    {
        string macAddr;
        ClientDeviceState clientDeviceState;
        /// <summary>
        /// Stored as passed. Any unit or sign convention comes from whoever raises the event.
        /// </summary>
        int rssi;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrarezaClientDeviceStatusChangedEventArgs() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaClientDeviceStatusChangedEventArgs(string macAddr, ClientDeviceState clientDeviceState, int rssi)
        {
            this.macAddr = macAddr;
            this.clientDeviceState = clientDeviceState;
            this.rssi = rssi;
        }

        public string MacAddr { [MethodImpl(MethodImplOptions.NoInlining)] get { return macAddr; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { macAddr = value; } }
        public ClientDeviceState ClientDeviceState { [MethodImpl(MethodImplOptions.NoInlining)] get { return clientDeviceState; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { clientDeviceState = value; } }
        public int Rssi { [MethodImpl(MethodImplOptions.NoInlining)] get { return rssi; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { rssi = value; } }
    }

    /// <summary>
    /// Start-note result from the Pendo AP. Pendo and Brareza start and end results are distinct
    /// types with identical fields, so each handler is bound to one AP kind.
    /// </summary>
    public class PendoApStartNoteResultEventArgs : EventArgs
    {
        int status;
        string message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PendoApStartNoteResultEventArgs() { }
        /// <summary>
        /// Status and message are stored as given, and either may be null or any integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PendoApStartNoteResultEventArgs(int status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }

    /// <summary>
    /// End-note result from the Pendo AP. It is a separate type from the start result, so the two
    /// events cannot share a typed handler.
    /// </summary>
    public class PendoApEndNoteResultEventArgs : EventArgs
    {
        int status;
        string message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected PendoApEndNoteResultEventArgs() { }
        /// <summary>
        /// Both values are set only here. Afterwards they can change only through the protected
        /// setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PendoApEndNoteResultEventArgs(int status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }

    /// <summary>
    /// Start-note result from the Brareza AP. It is kept apart from the Pendo type even though the
    /// fields match.
    /// </summary>
    public class BrarezaApStartNoteResultEventArgs : EventArgs
    {
        int status;
        string message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrarezaApStartNoteResultEventArgs() { }
        /// <summary>
        /// The two-argument constructor matches the Pendo start type, so code built for one AP kind
        /// must change its type name to handle the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApStartNoteResultEventArgs(int status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }
    /// <summary>
    /// End-note result from the Brareza AP.
    /// </summary>
    public class BrarezaApEndNoteResultEventArgs : EventArgs
    {
        int status;
        string message;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BrarezaApEndNoteResultEventArgs() { }
        /// <summary>
        /// Pairs with BrarezaApStartNoteResultEventArgs, with the same fields and the same
        /// construction rules.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrarezaApEndNoteResultEventArgs(int status, string message)
        {
            this.status = status;
            this.message = message;
        }

        public int Status { [MethodImpl(MethodImplOptions.NoInlining)] get { return status; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { status = value; } }
        public string Message { [MethodImpl(MethodImplOptions.NoInlining)] get { return message; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { message = value; } }
    }
    #endregion
}
