// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC group box (a captioned frame around controls) over a System.Windows.Forms.GroupBox.</summary>
	public class GroupBox : Control
	{
		protected override WF.Control createPeer() => new WF.GroupBox();
	}
}
