// Stand-in for WFC, written for this project.
namespace com.ms.wfc.core
{
	/// <summary>The J# delegate for a CancelEvent: new CancelEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class CancelEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, CancelEvent e);

		public CancelEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/core/CancelEvent;)V")
		{
		}

		public CancelEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, CancelEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
