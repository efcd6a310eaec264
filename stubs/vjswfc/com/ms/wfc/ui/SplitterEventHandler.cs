// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a SplitterEvent: new SplitterEventHandler(target, "methodName").</summary>
	public sealed class SplitterEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, SplitterEvent e);

		public SplitterEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/SplitterEvent;)V")
		{
		}

		public void invoke(object sender, SplitterEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
