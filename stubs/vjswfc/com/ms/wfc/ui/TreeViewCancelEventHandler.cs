// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a TreeViewCancelEvent: new TreeViewCancelEventHandler(target, "methodName").</summary>
	public sealed class TreeViewCancelEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, TreeViewCancelEvent e);

		public TreeViewCancelEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/TreeViewCancelEvent;)V")
		{
		}

		public void invoke(object sender, TreeViewCancelEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
