// Stand-in for WFC (com.ms.wfc.html), written for this project: the J# delegate for a ReadyStateEvent.
namespace com.ms.wfc.html
{
	public sealed class ReadyStateEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ReadyStateEvent e);

		public ReadyStateEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/html/ReadyStateEvent;)V")
		{
		}

		public ReadyStateEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, ReadyStateEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
