// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a LabelEditEvent, made from a C# method group.</summary>
	public sealed class LabelEditEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, LabelEditEvent e);

		public LabelEditEventHandler(Callback callback) : base(callback)
		{
		}

		public void invoke(object sender, LabelEditEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
