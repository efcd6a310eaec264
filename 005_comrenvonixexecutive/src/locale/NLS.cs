namespace com.renvonix.executive.locale
{
	/// <summary>
	/// Shares, in percent, of the steps of a progress bar that the client starts with
	/// BusyBodyManager.start: while the user is asked to wait the workspaces are written, then the
	/// save is finished. The shares total 100.
	/// </summary>
	public class NLS
	{
		public const int PLEASE_WAIT = 95;
		public const int SAVING_ELLIPSIS = 5;
	}
}
