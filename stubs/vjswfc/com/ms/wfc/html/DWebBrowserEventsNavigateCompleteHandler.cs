// Stand-in for WFC (com.ms.wfc.html), written for this project: the J# delegate for a DWebBrowserEventsNavigateCompleteEvent.
namespace com.ms.wfc.html
{
	public sealed class DWebBrowserEventsNavigateCompleteHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DWebBrowserEventsNavigateCompleteEvent e);

		public DWebBrowserEventsNavigateCompleteHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, DWebBrowserEventsNavigateCompleteEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
