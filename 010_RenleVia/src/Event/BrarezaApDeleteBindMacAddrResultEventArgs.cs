namespace RenleVia.Event
{
	// BrarezaApDeleteBindMacAddrResultEventArgs
	public class BrarezaApDeleteBindMacAddrResultEventArgs : System.EventArgs
	{
		private int _status;
		private string _message;
		public BrarezaApDeleteBindMacAddrResultEventArgs(int status, string message) { Status = status; Message = message; }
		/// <summary>
		/// Protected so only subclasses can build an empty instance. The protected setters keep
		/// values fixed for event consumers once constructed.
		/// </summary>
		protected BrarezaApDeleteBindMacAddrResultEventArgs() {}
		public int Status {get;protected set;}
		public string Message {get;protected set;}
	}
}
