// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a LayoutEvent: new LayoutEventHandler(target, "methodName").</summary>
	public sealed class LayoutEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, LayoutEvent e);

		public LayoutEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/LayoutEvent;)V")
		{
		}

		public void invoke(object sender, LayoutEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
