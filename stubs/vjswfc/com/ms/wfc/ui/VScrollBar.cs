// Stand-in for WFC (com.ms.wfc.ui), written for this project: a vertical scroll bar.
namespace com.ms.wfc.ui
{
	public class VScrollBar : ScrollBar
	{
		protected override System.Windows.Forms.Control createPeer()
		{
			return new System.Windows.Forms.VScrollBar();
		}

		public new class ClassInfo : ScrollBar.ClassInfo
		{
		}
	}
}
