using com.renvonix.ui;

namespace com.renvonix.app
{
	/// <summary>
	/// Summary description for ITrayIconHost.
	/// </summary>
	public interface ITrayIconHost
	{
		/// <summary>
		/// Replaces the command adapters behind the tray icon's application menu.
		/// </summary>
		void setApplicationMenuCommandAdapters(MenuCommandAdapter[] commandAdapters);    }
}
