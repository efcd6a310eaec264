/*
 * Builds menus from name/value data: a canvas popup menu from items, popup connectors from
 * NameValuePair arrays, and arrays of MenuCommandAdapter.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.ui
{
	/// <summary>
	/// Summary description for MenuBuilder.
	/// </summary>
	public interface IMenuBuilder
	{
		PopupMenu   buildCanvasPopupMenu(Object[] menuItems);

		PopupMenu.Connector[]       buildConnectors(NameValuePair[] pairs);
	
		MenuCommandAdapter[]  buildMenus(Object[] nameValuePairs);
	}
}
