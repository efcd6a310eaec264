// Stand-in for WFC, written for this project.
namespace com.ms.wfc.core
{
	/// <summary>An event whose handler may cancel what is about to happen.</summary>
	public class CancelEvent : Event
	{
		public bool cancel;

		public CancelEvent() { }

		public CancelEvent(bool cancel) => this.cancel = cancel;
	}
}
