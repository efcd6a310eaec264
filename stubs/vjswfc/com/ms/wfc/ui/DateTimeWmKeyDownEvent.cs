// Stand-in for WFC (com.ms.wfc.ui), written for this project: a key pressed in a callback field of a date-time
// picker; the handler may change time.
namespace com.ms.wfc.ui
{
	public class DateTimeWmKeyDownEvent : global::com.ms.wfc.core.Event
	{
		public readonly int virtKey;

		public readonly string format;

		public global::com.ms.wfc.app.Time time;

		public DateTimeWmKeyDownEvent(int virtKey, string format, global::com.ms.wfc.app.Time time)
		{
			this.virtKey = virtKey;
			this.format = format;
			this.time = time;
		}
	}
}
