// Stand-in for WFC (com.ms.wfc.core), written for this project: the J# delegate for a plain WFC event.
namespace com.ms.wfc.core
{
	public sealed class EventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, Event e);

		/// <summary>The J# form: binds the method named <paramref name="method"/> of <paramref name="target"/>.</summary>
		public EventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/core/Event;)V")
		{
		}

		/// <summary>The C# form, from a method group.</summary>
		public EventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, Event e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
