// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a DragEvent: new DragEventHandler(target, "methodName").</summary>
	public sealed class DragEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, DragEvent e);

		public DragEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/DragEvent;)V")
		{
		}

		public void invoke(object sender, DragEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
