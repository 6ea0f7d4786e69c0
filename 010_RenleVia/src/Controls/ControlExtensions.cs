namespace RenleVia.Controls
{
	// ControlExtensions
	public static class ControlExtensions
	{
		/// <summary>
		/// Windows Forms controls may only be touched from the thread that created them. Actions
		/// from serial-port callbacks have to reach the control that way.
		/// </summary>
		public static void InvokeOnUiThreadIfRequired(this System.Windows.Forms.Control control, System.Action action) {}
	}
}
