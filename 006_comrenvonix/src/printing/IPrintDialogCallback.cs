namespace com.renvonix.printing
{
	/// <summary>
	/// Callback that PrintDialogEx hands to the print dialog (PRINTDLGEX.lpCallback): told when the
	/// dialog is ready and when the printer selection changes.
	/// </summary>
	public interface IPrintDialogCallback
	{
		void InitDone();

		void SelectionChange();
	}
}
