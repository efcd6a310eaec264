// Stand-in for WFC (com.ms.wfc.html), written for this project: a navigation that has completed.
namespace com.ms.wfc.html
{
	public class DWebBrowserEventsNavigateCompleteEvent : global::com.ms.wfc.core.Event
	{
		public readonly string URL;

		public DWebBrowserEventsNavigateCompleteEvent(string url)
		{
			URL = url;
		}
	}
}
