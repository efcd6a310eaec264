/*
 * Gives a dialog a layout ID, a background painter, a notice when it is edited, and a localization
 * mode.
 */
namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for LocalizableDialog.
	/// </summary>
	public interface ILocalizableDialog
	{
		/// <summary>
		/// Values meant for setLocalizationMode and getLocalizationMode.
		/// </summary>
		const int LOCALIZATION_MODE_NOT_DIALOG = 0;
		const int LOCALIZATION_MODE_CUSTOM     = 1;
		const int LOCALIZATION_MODE_RESOURCE   = 2;

		int getLayout();

		int getLocalizationMode();

		void noteEdited();

		void setBackgroundPainter(com.ms.wfc.ui.PaintEventHandler handler);

		void setLayout(int layoutID);

		void setLocalizationMode(int localizationMode);
	}
}
