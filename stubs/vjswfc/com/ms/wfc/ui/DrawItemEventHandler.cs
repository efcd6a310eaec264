// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a DrawItemEvent: new DrawItemEventHandler(target, "methodName").</summary>
	public sealed class DrawItemEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DrawItemEvent e);

		public DrawItemEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/DrawItemEvent;)V")
		{
		}

		public void invoke(object sender, DrawItemEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
