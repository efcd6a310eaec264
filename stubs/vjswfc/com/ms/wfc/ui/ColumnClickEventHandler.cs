// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a ColumnClickEvent: new ColumnClickEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class ColumnClickEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ColumnClickEvent e);

		public ColumnClickEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/ColumnClickEvent;)V")
		{
		}

		public ColumnClickEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, ColumnClickEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
