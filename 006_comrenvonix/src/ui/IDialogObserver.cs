/*
 * Decides whether OK is enabled and handles OK and Cancel for a StandardDialog.
 */
namespace com.renvonix.ui
{
	public interface IDialogObserver
	{
		bool canEnableOk(StandardDialog dialog);
	
		bool processOk(StandardDialog dialog);
	
		void processCancel(StandardDialog dialog);
	}
}
