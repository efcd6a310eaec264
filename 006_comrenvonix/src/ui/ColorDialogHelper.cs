/*
 * Stores the custom colours of a ColorDialog in the user profile under "Custom Colors" and
 * restores them later. Both methods need an initialized ClientContext with a profile.
 */
using com.ms.wfc.ui;
using com.renvonix.utils;
using com.renvonix.client;

namespace com.renvonix.ui {
	public class ColorDialogHelper {
		public static void saveCustomColors(ColorDialog colorDialog) {
			Profile p = ClientContext.getSingleton().getUserProfile();
			int[] customColors = colorDialog.getCustomColors();
			p.setValue("Custom Colors",customColors);
		}

		public static void setCustomColors(ColorDialog colorDialog) {
			Profile p = ClientContext.getSingleton().getUserProfile();
			// A missing or empty stored array leaves the dialog's own custom colours unchanged.
			int[] customColors = (int[]) p.getValue("Custom Colors");
			if (customColors != null && customColors.Length > 0) {
				colorDialog.setCustomColors(customColors);
			}
		}
	}
}
