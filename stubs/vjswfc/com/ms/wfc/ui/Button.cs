// Stand-in for WFC (com.ms.wfc.ui), written for this project: a push button over System.Windows.Forms.Button.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class Button : Control, IButtonControl
	{
		protected override WF.Control createPeer()
		{
			return new WF.Button();
		}

		/// <summary>The dialog result that clicking the button gives its form (one of DialogResult's values).</summary>
		public virtual void setDialogResult(int value)
		{
			((WF.Button)getPeer()).DialogResult = (WF.DialogResult)value;
		}

		public virtual int getDialogResult()
		{
			return (int)((WF.Button)getPeer()).DialogResult;
		}

		public virtual void performClick()
		{
			((WF.Button)getPeer()).PerformClick();
		}

		/// <summary>Draws the button as its form's default (accept) button or not.</summary>
		public virtual void notifyDefault(bool value)
		{
			((WF.Button)getPeer()).NotifyDefault(value);
		}
	}
}
