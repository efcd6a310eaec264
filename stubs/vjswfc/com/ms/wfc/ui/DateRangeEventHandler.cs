// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateRangeEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateRangeEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateRangeEvent e);

		public void invoke(object sender, DateRangeEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
