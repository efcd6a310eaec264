// Stand-in for WFC (com.ms.wfc.ui), written for this project: a container of controls over System.Windows.Forms.Panel.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Panel : Control
	{
		protected override WF.Control createPeer()
		{
			return new WF.Panel();
		}

		/// <summary>One of BorderStyle's values (NONE 0, FIXED_SINGLE 1, FIXED_3D 2).</summary>
		public virtual void setBorderStyle(int value)
		{
			((WF.Panel)getPeer()).BorderStyle = (WF.BorderStyle)value;
		}

		public virtual void setAutoScroll(bool value)
		{
			((WF.Panel)getPeer()).AutoScroll = value;
		}
	}
}
