// Stand-in for WFC (com.ms.wfc.html), written for this project: the J# delegate for a DWebBrowserEventsBeforeNavigateEvent.
namespace com.ms.wfc.html
{
	public sealed class DWebBrowserEventsBeforeNavigateHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DWebBrowserEventsBeforeNavigateEvent e);

		public DWebBrowserEventsBeforeNavigateHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/html/DWebBrowserEventsBeforeNavigateEvent;)V")
		{
		}

		public DWebBrowserEventsBeforeNavigateHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, DWebBrowserEventsBeforeNavigateEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
