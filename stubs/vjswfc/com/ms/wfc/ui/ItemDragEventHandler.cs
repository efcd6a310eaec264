// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a ItemDragEvent: new ItemDragEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class ItemDragEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ItemDragEvent e);

		public ItemDragEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/ItemDragEvent;)V")
		{
		}

		public ItemDragEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, ItemDragEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
