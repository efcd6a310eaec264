// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeUserStringEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeUserStringEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeUserStringEvent e);

		public void invoke(object sender, DateTimeUserStringEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
