// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a MouseEvent: new MouseEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class MouseEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, MouseEvent e);

		public MouseEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/MouseEvent;)V")
		{
		}

		public MouseEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, MouseEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
