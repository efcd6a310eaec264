// Stand-in for WFC (com.ms.wfc.html), written for this project: the J# delegate for a DocumentReadyEvent.
namespace com.ms.wfc.html
{
	public sealed class DocumentReadyEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DocumentReadyEvent e);

		public DocumentReadyEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/html/DocumentReadyEvent;)V")
		{
		}

		public void invoke(object sender, DocumentReadyEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
