/*
 * Gives a localizable control an ID, a background painter and attribute flags.
 */
using System;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for LocalizedControl.
	/// </summary>
	public interface ILocalizableControl
	{
		/// <summary>
		/// The attributes are bit flags, so getAttributes may return them combined. For example,
		/// 0x03 is a container that can resize vertically.
		/// </summary>
		const int ATTRIBUTE_IS_CONTAINER         = 0x01;
		const int ATTRIBUTE_CAN_RESIZE_VERTICAL  = 0x02;
		const int ATTRIBUTE_NON_GENERIC_CONTAINER = 0x04;

		int  getAttributes();

		String getControlID();

		void setBackgroundPainter(com.ms.wfc.ui.PaintEventHandler handler);

		void setControlID(String controlID);
	}
}
