// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	/// <summary>A WFC user control (a control made of other controls) over a System.Windows.Forms.UserControl.</summary>
	public class UserControl : Control
	{
		protected override WF.Control createPeer() => new WF.UserControl();

		public virtual void setAutoScroll(bool value) => ((WF.ScrollableControl)getPeer()).AutoScroll = value;

		public virtual bool getAutoScroll() => ((WF.ScrollableControl)getPeer()).AutoScroll;

		public virtual Control getActiveControl() => Control.fromPeer(((WF.ContainerControl)getPeer()).ActiveControl);

		public virtual void setActiveControl(Control value) => ((WF.ContainerControl)getPeer()).ActiveControl = value == null ? null : value.getPeer();

		public virtual void setBorderStyle(int value) => ((WF.UserControl)getPeer()).BorderStyle = (WF.BorderStyle)value;
	}
}
