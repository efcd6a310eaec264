// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC tab page (a panel shown by a TabControl) over a System.Windows.Forms.TabPage.</summary>
	public class TabPage : Control
	{
		public TabPage()
		{
		}

		public TabPage(string text) => setText(text);

		protected override WF.Control createPeer() => new WF.TabPage();

		public virtual int getImageIndex() => ((WF.TabPage)getPeer()).ImageIndex;

		public virtual void setImageIndex(int value) => ((WF.TabPage)getPeer()).ImageIndex = value;

		public virtual void setToolTipText(string value) => ((WF.TabPage)getPeer()).ToolTipText = value;

		public virtual void setAutoScroll(bool value) => ((WF.TabPage)getPeer()).AutoScroll = value;
	}
}
