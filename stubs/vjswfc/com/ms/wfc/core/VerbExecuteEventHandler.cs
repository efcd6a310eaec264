// Stand-in for WFC (com.ms.wfc.core), written for this project: the J# delegate for a designer verb.
namespace com.ms.wfc.core
{
	public sealed class VerbExecuteEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, VerbExecuteEvent e);

		public VerbExecuteEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/core/VerbExecuteEvent;)V")
		{
		}

		public void invoke(object sender, VerbExecuteEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
