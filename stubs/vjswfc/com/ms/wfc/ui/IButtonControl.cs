// Stand-in for WFC (com.ms.wfc.ui), written for this project.
namespace com.ms.wfc.ui
{
	/// <summary>A control that can be a form's accept or cancel button.</summary>
	public interface IButtonControl
	{
		void notifyDefault(bool value);

		void performClick();
	}
}
