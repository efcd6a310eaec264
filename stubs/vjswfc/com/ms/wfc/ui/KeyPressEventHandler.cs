// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a KeyPressEvent: new KeyPressEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class KeyPressEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, KeyPressEvent e);

		public KeyPressEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/KeyPressEvent;)V")
		{
		}

		public KeyPressEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, KeyPressEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
