// Stand-in for WFC (com.ms.wfc.data), written for this project: the J# delegate for a recordset notification.
namespace com.ms.wfc.data
{
	public sealed class RecordsetEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, RecordsetEvent e);

		public RecordsetEventHandler(object target, string method) : base(target, method, "(Ljava/lang/Object;Lcom/ms/wfc/data/RecordsetEvent;)V")
		{
		}

		public void invoke(object sender, RecordsetEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
