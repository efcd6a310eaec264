// Stand-in for WFC (com.ms.wfc.core), written for this project: the base of every WFC event.
namespace com.ms.wfc.core
{
	public class Event
	{
		public static readonly Event EMPTY = new Event();

		/// <summary>More about the event, set by the source (an HTML event carries a DhEventInfo).</summary>
		public object extendedInfo;

		public Event()
		{
		}

		/// <summary>J#'s Object.clone(), which event classes override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
	}
}
