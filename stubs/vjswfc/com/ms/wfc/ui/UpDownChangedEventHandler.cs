// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a spinner step.
namespace com.ms.wfc.ui
{
	public sealed class UpDownChangedEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, UpDownChangedEvent e);

		public UpDownChangedEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/UpDownChangedEvent;)V")
		{
		}

		public void invoke(object sender, UpDownChangedEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
