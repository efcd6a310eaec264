// Stand-in for WFC (com.ms.wfc.ui), written for this project: the user typed a date into a date-time picker; the
// handler sets time to the date it means (null: no date).
namespace com.ms.wfc.ui
{
	public class DateTimeUserStringEvent : global::com.ms.wfc.core.Event
	{
		public readonly string userString;

		public global::com.ms.wfc.app.Time time;

		public DateTimeUserStringEvent(string userString, global::com.ms.wfc.app.Time time)
		{
			this.userString = userString;
			this.time = time;
		}
	}
}
