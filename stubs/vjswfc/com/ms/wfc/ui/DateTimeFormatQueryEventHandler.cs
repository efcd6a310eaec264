// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeFormatQueryEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeFormatQueryEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeFormatQueryEvent e);

		public void invoke(object sender, DateTimeFormatQueryEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
