// Stand-in for WFC (com.ms.wfc.html), written for this project: the J# delegate for a CommandStateChangeEvent.
namespace com.ms.wfc.html
{
	public sealed class CommandStateChangeHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, CommandStateChangeEvent e);

		public CommandStateChangeHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/html/CommandStateChangeEvent;)V")
		{
		}

		public void invoke(object sender, CommandStateChangeEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
