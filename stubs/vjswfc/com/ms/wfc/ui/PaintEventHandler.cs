// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a PaintEvent: new PaintEventHandler(target, "methodName") or a C# method group.</summary>
	public sealed class PaintEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, PaintEvent e);

		public PaintEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/ui/PaintEvent;)V")
		{
		}

		public PaintEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, PaintEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
