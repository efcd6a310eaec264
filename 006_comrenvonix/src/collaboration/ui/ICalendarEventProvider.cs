using com.renvonix.admin;
using com.renvonix.ui;

namespace com.renvonix.collaboration.ui
{
	/// <summary>
	/// Any code that calls ICalendarEventProviders has to be thread-safe
	/// </summary>

	public interface ICalendarEventProvider
	{
		/// <summary>
		/// The class summary asks callers to be thread-safe, so this may be called off the UI
		/// thread.
		/// </summary>
		CalendarEvent getCalendarEvent();

		/// <summary>
		/// The form that owns the provider, for parenting dialogs or routing to the UI.
		/// </summary>
		com.ms.wfc.ui.Form getProviderOwner();
	}
}
