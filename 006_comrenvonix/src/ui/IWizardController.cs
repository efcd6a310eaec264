namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for WizardController.
	/// </summary>
	public interface IWizardController
	{
        /// <summary>
        /// Navigation callbacks for the wizard buttons.
        /// </summary>
        void onNext();
        void onBack();
        void onCancel();
        void onFinish();
	}
}
