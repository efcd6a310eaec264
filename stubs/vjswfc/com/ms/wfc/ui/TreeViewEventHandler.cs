// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a TreeViewEvent: new TreeViewEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class TreeViewEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, TreeViewEvent e);

		public TreeViewEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/TreeViewEvent;)V")
		{
		}

		public TreeViewEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, TreeViewEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
