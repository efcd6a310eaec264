// Stand-in for WFC (com.ms.wfc.ui), written for this project: a horizontal scroll bar.
namespace com.ms.wfc.ui
{
	public class HScrollBar : ScrollBar
	{
		protected override System.Windows.Forms.Control createPeer()
		{
			return new System.Windows.Forms.HScrollBar();
		}

		public new class ClassInfo : ScrollBar.ClassInfo
		{
		}
	}
}
