/*
 * Adds Cancel enablement, Apply enablement and Apply handling to IDialogObserver.
 */
namespace com.renvonix.ui
{
	public interface IExtendedDialogObserver : IDialogObserver
	{
		bool canEnableCancel(StandardDialog dialog);

		bool canEnableApply(StandardDialog dialog);

		bool processApply(StandardDialog dialog);
	}
}
