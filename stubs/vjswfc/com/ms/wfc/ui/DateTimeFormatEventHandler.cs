// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeFormatEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeFormatEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeFormatEvent e);

		public DateTimeFormatEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/DateTimeFormatEvent;)V")
		{
		}

		public DateTimeFormatEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, DateTimeFormatEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
