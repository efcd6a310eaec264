/*
 * Extends IAdapter with what a list shows for an item, namely its font, icons and text color, and
 * with actions run on click or selection.
 */
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for ListAdapter.
	/// </summary>
	public interface IListAdapter : IAdapter
	{
		Font getFont();

		int getIconIndex();

		int getSelectedIconIndex();

		int getStateIconIndex();

		Color getTextColor();

		bool isMultiSelectable();

		void executeOnClick();

		void executeOnSelected();
	}
}
