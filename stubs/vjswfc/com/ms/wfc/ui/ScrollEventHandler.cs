// Stand-in for WFC (com.ms.wfc.ui), written for this project: the J# delegate for a scroll event.
namespace com.ms.wfc.ui
{
	public sealed class ScrollEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, ScrollEvent e);

		public ScrollEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, ScrollEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
