namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for IStandardPage.
	/// </summary>
	public interface IStandardPage
	{
		/// <summary>
		/// Displays the page.
		/// </summary>
		void showPage();
	}
}
