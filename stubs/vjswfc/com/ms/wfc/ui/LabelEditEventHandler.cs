// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a LabelEditEvent: new LabelEditEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class LabelEditEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, LabelEditEvent e);

		public LabelEditEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/LabelEditEvent;)V")
		{
		}

		public LabelEditEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, LabelEditEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
