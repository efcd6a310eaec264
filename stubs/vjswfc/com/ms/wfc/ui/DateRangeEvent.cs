// Stand-in for WFC (com.ms.wfc.ui), written for this project: the range of dates chosen in a month calendar.
namespace com.ms.wfc.ui
{
	public class DateRangeEvent : global::com.ms.wfc.core.Event
	{
		public readonly global::com.ms.wfc.app.Time start;

		public readonly global::com.ms.wfc.app.Time end;
	}
}
