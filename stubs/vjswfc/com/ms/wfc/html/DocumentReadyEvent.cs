// Stand-in for WFC (com.ms.wfc.html), written for this project: the event of an HTML page that has loaded.
namespace com.ms.wfc.html
{
	public class DocumentReadyEvent : global::com.ms.wfc.core.Event
	{
	}
}
