// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a key event.
namespace com.ms.wfc.ui
{
	public sealed class KeyEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, KeyEvent e);

		public KeyEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/KeyEvent;)V")
		{
		}

		public KeyEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, KeyEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
