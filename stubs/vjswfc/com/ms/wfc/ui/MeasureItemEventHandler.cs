// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a MeasureItemEvent: new MeasureItemEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class MeasureItemEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, MeasureItemEvent e);

		public MeasureItemEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/MeasureItemEvent;)V")
		{
		}

		public MeasureItemEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, MeasureItemEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
