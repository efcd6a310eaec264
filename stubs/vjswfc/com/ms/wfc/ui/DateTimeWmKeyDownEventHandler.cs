// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeWmKeyDownEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeWmKeyDownEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeWmKeyDownEvent e);

		public void invoke(object sender, DateTimeWmKeyDownEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
