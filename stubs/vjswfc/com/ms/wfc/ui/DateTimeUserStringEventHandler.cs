// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a DateTimeUserStringEvent.
namespace com.ms.wfc.ui
{
	public sealed class DateTimeUserStringEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DateTimeUserStringEvent e);

		public DateTimeUserStringEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/DateTimeUserStringEvent;)V")
		{
		}

		public DateTimeUserStringEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, DateTimeUserStringEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
