// Stand-in for WFC (com.ms.wfc.app), written for this project: the J# delegate for ThreadExceptionEvent.
namespace com.ms.wfc.app
{
	public sealed class ThreadExceptionEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ThreadExceptionEvent e);

		/// <summary>The J# form: binds the method named <paramref name="method"/> of <paramref name="target"/>.</summary>
		public ThreadExceptionEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/app/ThreadExceptionEvent;)V")
		{
		}

		public void invoke(object sender, ThreadExceptionEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
