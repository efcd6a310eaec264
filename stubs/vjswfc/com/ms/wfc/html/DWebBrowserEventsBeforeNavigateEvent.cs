// Stand-in for WFC (com.ms.wfc.html), written for this project: a navigation about to start; a handler cancels it
// by setting Cancel[0].
namespace com.ms.wfc.html
{
	public class DWebBrowserEventsBeforeNavigateEvent : global::com.ms.wfc.core.Event
	{
		public readonly string URL;

		public readonly bool[] Cancel = new bool[1];

		public DWebBrowserEventsBeforeNavigateEvent(string url)
		{
			URL = url;
		}
	}
}
