// Stand-in for WFC (com.ms.wfc.ui), written for this project: a date-time picker asks for the text of a callback
// field of its format; the handler sets display.
namespace com.ms.wfc.ui
{
	public class DateTimeFormatEvent : global::com.ms.wfc.core.Event
	{
		public readonly string format;

		public readonly global::com.ms.wfc.app.Time time;

		public string display;

		public DateTimeFormatEvent(string format, global::com.ms.wfc.app.Time time, string display)
		{
			this.format = format;
			this.time = time;
			this.display = display;
		}
	}
}
