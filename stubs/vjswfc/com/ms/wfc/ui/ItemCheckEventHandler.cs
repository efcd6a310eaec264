// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a ItemCheckEvent: new ItemCheckEventHandler(target, "methodName").</summary>
	public sealed class ItemCheckEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ItemCheckEvent e);

		public ItemCheckEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/ItemCheckEvent;)V")
		{
		}

		public void invoke(object sender, ItemCheckEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
