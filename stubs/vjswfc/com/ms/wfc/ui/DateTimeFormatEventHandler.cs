// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeFormatEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeFormatEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeFormatEvent e);

		public void invoke(object sender, DateTimeFormatEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
