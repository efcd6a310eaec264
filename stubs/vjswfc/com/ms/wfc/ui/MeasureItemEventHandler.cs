// Stand-in for WFC, written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>The J# delegate for a MeasureItemEvent.</summary>
	public sealed class MeasureItemEventHandler : global::com.ms.lang.MulticastDelegate
	{
		public delegate void Callback(object sender, MeasureItemEvent e);

		public void invoke(object sender, MeasureItemEvent e)
		{
			((Callback)__sysDelegate).Invoke(sender, e);
		}
	}
}
