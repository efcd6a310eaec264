/*
 * Adds Apply enablement and Apply handling for a StandardDialog to IDialogObserver.
 */
namespace com.renvonix.ui
{
	public interface IDialogObserverExtended : IDialogObserver
	{
		bool canEnableApply(StandardDialog dialog);
	
		bool processApply(StandardDialog dialog);
	}
}
