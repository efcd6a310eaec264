// Stand-in for WFC (com.ms.wfc.html), written for this project: the new ready state of a document.
namespace com.ms.wfc.html
{
	public class ReadyStateEvent : global::com.ms.wfc.core.Event
	{
		public readonly string state;

		public ReadyStateEvent(string state)
		{
			this.state = state;
		}
	}
}
