// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a NodeLabelEditEvent: new NodeLabelEditEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class NodeLabelEditEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, NodeLabelEditEvent e);

		public NodeLabelEditEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/NodeLabelEditEvent;)V")
		{
		}

		public NodeLabelEditEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, NodeLabelEditEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
