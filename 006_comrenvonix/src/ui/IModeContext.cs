namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for ModeContext.
	/// </summary>
	public interface IModeContext
	{
		/// <summary>
		/// Ends the mode.
		/// </summary>
		void finish();
	}
}
