// Stand-in for WFC (com.ms.wfc.ui), written for this project: a date-time picker asks how much room a callback
// field of its format needs; the handler sets maxSize.
namespace com.ms.wfc.ui
{
	public class DateTimeFormatQueryEvent : global::com.ms.wfc.core.Event
	{
		public readonly string format;

		public Point maxSize;

		public DateTimeFormatQueryEvent(string format, Point maxSize)
		{
			this.format = format;
			this.maxSize = maxSize;
		}
	}
}
